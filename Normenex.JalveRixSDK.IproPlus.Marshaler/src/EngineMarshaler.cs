/*
 * Turns an Engine wrapper into a COM IUnknown pointer for native calls, and wraps each returned
 * non-null pointer in a new Engine. The interop runtime gets one shared instance through
 * GetInstance and then calls the marshal methods.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;

namespace Normenex.JalveRix.CSDK.IproPlus
{
	public class EngineMarshaler : ICustomMarshaler
	{

		static EngineMarshaler marshaler;
		public EngineMarshaler()
		{
		}

		public void CleanUpManagedData(object ManagedObj)
		{

		}

		[SecuritySafeCritical]
		public void CleanUpNativeData(IntPtr pNativeData)
		{
			if (pNativeData != IntPtr.Zero) {
				Marshal.Release(pNativeData);
			}
		}

		public int GetNativeDataSize()
		{
			return -1;
		}


		[SecuritySafeCritical]
		public IntPtr MarshalManagedToNative(object ManagedObj)
		{
			// Anything that is not an Engine, null included, becomes a null pointer.
			if (ManagedObj is Normenex.JalveRix.CSDK.IproPlus.Engine) {
				return Marshal.GetIUnknownForObject(((Normenex.JalveRix.CSDK.IproPlus.Engine) ManagedObj).IproPlusInterface);
			}
			return IntPtr.Zero;
		}


		[SecuritySafeCritical]
		public object MarshalNativeToManaged(IntPtr pNativeData)
		{
			if (pNativeData == IntPtr.Zero) {
				return null;
			}
			return new Normenex.JalveRix.CSDK.IproPlus.Engine(Marshal.GetObjectForIUnknown(pNativeData));
		}


		[SecuritySafeCritical]
		public static ICustomMarshaler GetInstance(string cookie)
		{
			// The cookie is ignored: the first call creates the instance and later calls reuse it.
			if (marshaler == null) {
				return marshaler = new EngineMarshaler();
			}
			return marshaler;
		}
	}

}
