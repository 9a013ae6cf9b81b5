/*
 * Converts native strings, secure strings and raw byte buffers into managed values. Each method
 * copies the data, so the returned string or array no longer depends on the native memory.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// TypeConverter is used to convert between unmanaged and managed BCL types.
/// </summary>
internal class TypeConverter
{
	/// <summary>
	/// Converts an unmanaged Draco::unistring to a Unicode string.
	/// </summary>
	/// <param name="compilerString"> Pointer to the unistring.
	/// </param>
	/// <returns> A .NET string object with the same data as the Draco::unistring.
	/// </returns>
	unsafe public static string ConvertFromUnistring(Draco.unistring* compilerString)
	{
		// Module1.GetStringChars gives the character data of the unistring. A null result maps to a null
		// string; otherwise characters are read up to the first zero terminator.
		ushort* pcompilerString = Module1.GetStringChars((std.NativeStringBuffer*)compilerString);
		if(pcompilerString == null)
		{
			return null;
		}
		return new string((char*)pcompilerString);
	}

	/// <summary>
	/// Converts an secure SecureString to a string.
	/// </summary>
	static public string ConvertFromSecureString(System.Security.SecureString secureString)
	{
		IntPtr bstrConvert = new IntPtr();
		string convertedString = null;
		try
		{

			// The plaintext copy exists in unmanaged memory only until the finally block zeroes
			// and frees it, which happens even if reading the string throws. A null secureString
			// makes the Marshal call throw ArgumentNullException.
			bstrConvert = Marshal.SecureStringToGlobalAllocUnicode(secureString);

			convertedString = Marshal.PtrToStringUni(bstrConvert);
		}
		finally
		{
			Marshal.ZeroFreeGlobalAllocUnicode(bstrConvert);
		}
		return convertedString;
	}

	/// <summary>
	/// Converts a unmanaged byte array to a byte array.
	/// </summary>
	unsafe public static byte[] ConvertFromByte(void* inBytes, ulong size)
	{
	  // The size is narrowed to int before the array is allocated, and a size of 0 yields an empty
	  // array.
	  int convertSize = (int)size;
	  byte[] returnVal = new byte[convertSize];
		IntPtr inputBytes = new IntPtr(inBytes);

		Marshal.Copy(inputBytes, returnVal, 0, convertSize);
		return returnVal;
	}
};
