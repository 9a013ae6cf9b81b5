/*
 * Holds the native HUDContext pointer for the managed HUD interface. Disconnect clears the pointer
 * so that later code sees null. Disposal releases nothing, because both Dispose and
 * ReleaseResources have empty bodies.
 */
using System;
using System.Runtime.InteropServices;
using ClientUI_ButtonBar;
using Draco;
using WindowsUI;

/// <summary> ManagedHUDContextInterop - used for passing interop between the shim and dotnet side of the HUDContext
/// </summary>
internal class ManagedHUDContextInterop : IManagedHUDContext, IDisposable
{
	unsafe HUDContext* mCppWrapper;

	public unsafe ManagedHUDContextInterop(HUDContext* contextHUD)
	{
		mCppWrapper = contextHUD;
	}

	private void ReleaseResources()
	{
	}

	public unsafe void Disconnect()
	{
		mCppWrapper = null;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}
