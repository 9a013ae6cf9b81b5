/*
 * Checks the calls the host makes at start-up: the app-domain exit list and its encoded pointers,
 * resolving a method token to an entry point, and setting the thread culture from a language id.
 * It also checks handing over app services and enabling TLS 1.2.
 */
using System;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Threading;
using WindowsUI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What the host calls when it starts the binding.
public class StartupTests
{
    [Fact]
    public unsafe void ExitListIsMadeOnceAndTakesTheRegisteredHandler()
    {
        Assert.Equal(1, Module1._initatexit_app_domain());
        void* begin = Module1.__onexitbegin_app_domain;
        // The list starts with room for 32 entries.
        Assert.Equal(32uL, Module1.__exit_list_size_app_domain);

        Module1.RegisterExitHandler();
        // A second start keeps the list it has.
        Assert.Equal(1, Module1._initatexit_app_domain());
        Assert.True(begin == Module1.__onexitbegin_app_domain);

        // The stored begin and end are encoded with the process cookie and must be decoded before
        // use; one registration gives end minus begin of 1.
        void** first = (void**)Module1.DecodePointer(Module1.__onexitbegin_app_domain);
        void** end = (void**)Module1.DecodePointer(Module1.__onexitend_app_domain);
        Assert.Equal(1, (int)(end - first));
        delegate*<void> exitHandler = &Module1.DestroyNativeStatic;
        // The single entry is itself encoded and decodes to DestroyNativeStatic's address.
        Assert.Equal((IntPtr)exitHandler, (IntPtr)Module1.DecodePointer(*first));
    }

    [Fact]
    public unsafe void MethodTokenResolvesToTheMethodsEntry()
    {
        MethodInfo method = typeof(Module1).GetMethod("EmptyCleanupHook", BindingFlags.NonPublic | BindingFlags.Static);

        // The metadata token is passed in a function pointer's place, and the resolved pointer
        // must equal the runtime's entry for the method.
        delegate*<void*> entry = Module1.ResolveMethodPointer((delegate*<void*>)(nint)method.MetadataToken);

        Assert.Equal(method.MethodHandle.GetFunctionPointer(), (IntPtr)entry);
    }

    [Fact]
    public void LanguageIdSetsTheThreadCultureWithEnglishForUnknownIds()
    {
        Module1.SetCultureFromLanguageId(17);
        Assert.Equal("ja", Thread.CurrentThread.CurrentCulture.Name);
        Assert.Equal("ja", Thread.CurrentThread.CurrentUICulture.Name);

        Module1.SetCultureFromLanguageId(9);
        Assert.Equal("en", Thread.CurrentThread.CurrentUICulture.Name);
        // Both cultures are set back to invariant, so later tests on this thread run under neither
        // Japanese nor English.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
    }

    [Fact]
    public unsafe void AppServicesAndProtocolsAreHandedOver()
    {
        CAppServices services = new CAppServices();

        Module1.SetInteropAppServices(&services);
        Module1.EnableTls12Protocols();

        Assert.IsType<InteropAppServices>(FMWindow.appKeyGetter);
        // HasFlag tests only the Tls12 bit; other protocols may still be enabled.
        Assert.True(ServicePointManager.SecurityProtocol.HasFlag(SecurityProtocolType.Tls12));
    }
}
