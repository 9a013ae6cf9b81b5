/*
 * Sets up a per-app-domain exit list, resolves method tokens of this module to callable function
 * pointers, and provides disposable holders that release native memory when a marshalling scope
 * ends. A marshal_context keeps the objects created for one scope in a list and disposes each of
 * them when the context itself is disposed. MarshaledString copies a managed string into global
 * memory, writes the raw address into the caller's slot and frees that memory on disposal.
 * NativeStringBuffer exposes copy and destroy hooks for an opaque 32-byte native string layout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

internal partial class Module1
{
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe int _initatexit_app_domain()
	{
		// The exit list is allocated only when Module1.NeedsExitList returns true. The 256-byte block
		// holds 32 eight-byte function pointers, which is why the recorded size is 32 entries.
		if (Module1.NeedsExitList())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1.EncodePointer(intPtr.ToPointer());
			// Begin and end start out equal, so the list starts empty. Both hold the pointer in
			// the form Module1.EncodePointer returned.
			Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
			Module1.__exit_list_size_app_domain = 32uL;
		}
		// Returns 1 whether or not the list was allocated.
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetCurrentModuleHandle()
	{
		return typeof(Module1).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetCurrentModuleHandle();
		// The pointer argument is read back as a metadata token of this module, and the resolved
		// method's entry address is returned as a function pointer.
		RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(nint)(void*)methodToken);
		IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}

namespace std
{
	/// <summary>
	/// Managed code declares only the first eight bytes of this 32-byte layout. Copying and
	/// destruction are handed to Module1, so the contents are never read field by field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[UnsafeValueType]
	[NativeCppClass]
	internal struct NativeStringBuffer
	{
		private long _data;

		[SpecialName]
		public unsafe static void CopyFrom(NativeStringBuffer* target, NativeStringBuffer* source)
		{
			Module1.CopyString(target, source);
		}

		[SpecialName]
		public unsafe static void Destroy(NativeStringBuffer* target)
		{
			Module1.DestroyString(target);
		}
	}
}

namespace msclr.interop
{
	internal class context_node_base
	{
		public static bool _Needs_Context = true;
	}

	internal class marshal_context : IDisposable
	{
		/// <summary>
		/// Holds the objects created for one marshalling scope. They are disposed in insertion
		/// order, and entries that are not IDisposable are skipped.
		/// </summary>
		internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

		private void __dtor_clean_up_list()
		{
			LinkedList<object>.Enumerator enumerator = _clean_up_list.GetEnumerator();
			if (enumerator.MoveNext())
			{
				do
				{
					if (enumerator.Current is IDisposable disposable)
					{
						disposable.Dispose();
					}
				}
				while (enumerator.MoveNext());
			}
		}

		/// <summary>
		/// Only the explicit Dispose path releases the list; finalization does nothing in this
		/// class.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				__dtor_clean_up_list();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}

	internal class NativeBufferHolder : context_node_base, IDisposable
	{
		private unsafe sbyte* _ptr;

		/// <summary>
		/// Copies the string as narrow characters of the system code page, ended by a zero, into
		/// native memory, keeps it so it can be freed, and writes its address into the caller's slot.
		/// </summary>
		public unsafe NativeBufferHolder(sbyte** _to_object, string _from_object)
		{
			byte[] bytes = Encoding.Default.GetBytes(_from_object);
			_ptr = (sbyte*)Module1.AllocateMemory((ulong)bytes.Length + 1);
			Marshal.Copy(bytes, 0, (IntPtr)_ptr, bytes.Length);
			_ptr[bytes.Length] = 0;
			*_to_object = _ptr;
		}

		private unsafe void __dtor__ptr()
		{
			Module1.FreeMemory(_ptr);
		}

		private unsafe void __finalize__ptr()
		{
			Module1.FreeMemory(_ptr);
		}

		/// <summary>
		/// Both the disposing path and the finalizing path hand _ptr to Module1.FreeMemory.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Module1.FreeMemory(_ptr);
			}
			else
			{
				__finalize__ptr();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}

	internal class MarshaledString : context_node_base, IDisposable
	{
		private nint _ip;

		/// <summary>
		/// Allocates a Unicode copy of the string in global memory, keeps the handle so it can be
		/// freed, and writes the raw address into the caller's slot. That address must not be used
		/// after this object is disposed.
		/// </summary>
		public unsafe MarshaledString(ushort** _to_object, string _from_object)
		{
			_ip = Marshal.StringToHGlobalUni(_from_object);
			*(long*)_to_object = (long)((IntPtr)_ip).ToPointer();
		}

		private void __dtor__ip()
		{
			__finalize__ip();
		}

		private void __finalize__ip()
		{
			// A zero handle is skipped rather than passed to FreeHGlobal.
			if (_ip != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(_ip);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				__finalize__ip();
			}
			else
			{
				__finalize__ip();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
