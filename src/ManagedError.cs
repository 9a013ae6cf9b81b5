/*
 * Wraps a native IError pointer for the managed WindowsUI.IError interface. Every release path,
 * explicit disposal and finalization alike, goes through ReleaseNativeError. Dispose suppresses
 * finalization, so the finalizing path does not run again after an explicit Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary> ManagedError - used for passing interop between the shim and dotnet side
/// </summary>
internal partial class ManagedError : WindowsUI.IError, IDisposable
{
	unsafe IError* m_pError;

	public unsafe ManagedError(IError* pError)
	{
		m_pError = pError;
	}

	private void ReleaseResources()
	{
		ReleaseNativeError();
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseNativeError();
		}
		else
		{
			ReleaseNativeError();
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
