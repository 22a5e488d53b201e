/*
 * Turns a Document wrapper into a COM IUnknown pointer for native calls, and wraps each returned
 * non-null pointer in a new Document. The interop runtime gets one shared instance through
 * GetInstance before calling the marshal methods.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;

namespace Normenex.JalveRix.CSDK.IproPlus
{
	public class DocumentMarshaler : ICustomMarshaler
	{

		static DocumentMarshaler marshaler;
		public DocumentMarshaler()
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
			// Null and any object that is not a Document yield a null pointer.
			if (ManagedObj is Normenex.JalveRix.CSDK.IproPlus.Document) {
				return Marshal.GetIUnknownForObject(((Normenex.JalveRix.CSDK.IproPlus.Document) ManagedObj).IproPlusInterface);
			}
			return IntPtr.Zero;
		}


		[SecuritySafeCritical]
		public object MarshalNativeToManaged(IntPtr pNativeData)
		{
			if (pNativeData == IntPtr.Zero) {
				return null;
			}
			return new Normenex.JalveRix.CSDK.IproPlus.Document(Marshal.GetObjectForIUnknown(pNativeData));
		}


		[SecuritySafeCritical]
		public static ICustomMarshaler GetInstance(string cookie)
		{
			// The cookie is not used; one instance is created lazily and returned on every later
			// call.
			if (marshaler == null) {
				return marshaler = new DocumentMarshaler();
			}
			return marshaler;
		}
	}

}
