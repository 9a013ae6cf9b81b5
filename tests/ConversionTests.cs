/*
 * Checks TypeConverter's conversions from native strings, SecureString and raw bytes to managed
 * values. It also checks the copy and destroy helpers of the native string and vector buffers.
 * Each test builds its native values in place, converts them, and destroys what it built.
 */
using System;
using System.Security;
using Draco;
using Xunit;

// Native strings, secure strings and byte buffers become managed values.
public class ConversionTests
{
    [Fact]
    public unsafe void NativeStringComesBackAsTheSameText()
    {
        unistring text;
        Module1.ConstructUnistring(&text, "Grüße, world");

        // Non-ASCII characters survive the round trip unchanged.
        Assert.Equal("Grüße, world", TypeConverter.ConvertFromUnistring(&text));
        unistring.Destroy(&text);
    }

    [Fact]
    public unsafe void StringWithoutCharactersGivesNull()
    {
        unistring text = default(unistring);

        // A default string, with no characters, converts to null rather than to an empty string.
        Assert.Null(TypeConverter.ConvertFromUnistring(&text));
    }

    [Fact]
    public void SecureStringIsReadAndNullIsRefused()
    {
        SecureString secure = new SecureString();
        foreach (char c in "pin 1234")
        {
            secure.AppendChar(c);
        }

        Assert.Equal("pin 1234", TypeConverter.ConvertFromSecureString(secure));
        // The framework refuses null with ArgumentNullException, Mono with NullReferenceException.
        Exception refused = Record.Exception(() => TypeConverter.ConvertFromSecureString(null));
        Assert.True(refused is ArgumentNullException || refused is NullReferenceException);
    }

    [Fact]
    public unsafe void ByteBufferIsCopiedAndZeroLengthGivesAnEmptyArray()
    {
        byte* native = stackalloc byte[] { 1, 2, 250 };

        byte[] copy = TypeConverter.ConvertFromByte(native, 3);
        // Changing the source after the call leaves the array alone, so the result is a copy and
        // not a view.
        native[0] = 9;

        Assert.Equal(new byte[] { 1, 2, 250 }, copy);
        // A zero length gives an empty array, not null.
        Assert.Empty(TypeConverter.ConvertFromByte(native, 0));
    }

    [Fact]
    public unsafe void StringCopiesOutliveTheirSourceAndDestroyEmpties()
    {
        unistring source, copy;
        Module1.ConstructUnistring(&source, "native");
        std.NativeStringBuffer bufferCopy;

        unistring.CopyFrom(&copy, &source);
        // The unistring is read as a NativeStringBuffer, and later back again, through pointer
        // casts.
        std.NativeStringBuffer.CopyFrom(&bufferCopy, (std.NativeStringBuffer*)&source);
        unistring.Destroy(&source);

        // After Destroy the source reads as null, while both copies keep their own text.
        Assert.Null(TypeConverter.ConvertFromUnistring(&source));
        Assert.Equal("native", TypeConverter.ConvertFromUnistring(&copy));
        Assert.Equal("native", TypeConverter.ConvertFromUnistring((unistring*)&bufferCopy));
        std.NativeStringBuffer.Destroy(&bufferCopy);
        Assert.Null(TypeConverter.ConvertFromUnistring((unistring*)&bufferCopy));
        unistring.Destroy(&copy);
    }

    [Fact]
    public unsafe void VectorCopyHoldsItsOwnStrings()
    {
        unistring* items = Module1.AllocUnistringArray(null, 2);
        Module1.ConstructUnistring(items, "one");
        Module1.ConstructUnistring(items + 1, "two");
        // Each vector is three pointers: the first element, then the end of the elements and the
        // end of the space, both set just past two strings.
        std.NativeVectorBuffer source, copy;
        ((unistring**)&source)[0] = items;
        ((unistring**)&source)[1] = ((unistring**)&source)[2] = items + 2;

        std.NativeVectorBuffer.CopyFrom(&copy, &source);
        // items is released only through this Destroy, which must null the source's first pointer;
        // the copy then still reads two strings of its own.
        std.NativeVectorBuffer.Destroy(&source);

        unistring* copied = ((unistring**)&copy)[0];
        Assert.True(((unistring**)&source)[0] == null);
        Assert.Equal(2, (int)(((unistring**)&copy)[1] - copied));
        Assert.Equal("one", TypeConverter.ConvertFromUnistring(copied));
        Assert.Equal("two", TypeConverter.ConvertFromUnistring(copied + 1));
        std.NativeVectorBuffer.Destroy(&copy);
    }
}
