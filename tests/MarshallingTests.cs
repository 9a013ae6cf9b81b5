/*
 * Checks that a marshal_context keeps the objects on its clean-up list until it is disposed, then
 * disposes each one in the order it was added.
 */
using System;
using System.Collections.Generic;
using msclr.interop;
using Xunit;

// A marshal_context keeps what it marshalled for one scope and disposes it at the end.
public class MarshallingTests
{
    /// <summary>
    /// Appends its name to the shared log when disposed, so the log records disposal order.
    /// </summary>
    private sealed class Recorder : IDisposable
    {
        private readonly List<string> mLog;
        private readonly string mName;

        public Recorder(List<string> log, string name)
        {
            mLog = log;
            mName = name;
        }

        public void Dispose()
        {
            mLog.Add(mName);
        }
    }

    [Fact]
    public unsafe void ContextHandsOutWideAndNarrowStrings()
    {
        ushort* wide;
        sbyte* narrow;
        using (marshal_context context = new marshal_context())
        {
            // Each helper writes its native pointer through the address passed in; the strings are
            // read inside the using block, before the context disposes them.
            context._clean_up_list.AddLast(new MarshaledString(&wide, "Grüße"));
            context._clean_up_list.AddLast(new NativeBufferHolder(&narrow, "plain text"));

            Assert.Equal("Grüße", new string((char*)wide));
            Assert.Equal("plain text", new string(narrow));
        }
    }

    [Fact]
    public void DisposeRunsInInsertionOrderAndSkipsWhatIsNotDisposable()
    {
        List<string> log = new List<string>();
        marshal_context context = new marshal_context();
        context._clean_up_list.AddLast(new Recorder(log, "first"));
        // A string is not IDisposable and is passed over without error.
        context._clean_up_list.AddLast("not disposable");
        context._clean_up_list.AddLast(new Recorder(log, "second"));

        context.Dispose();

        Assert.Equal(new[] { "first", "second" }, log);
    }
}
