// Stand-ins for InTheHand.Runtime.InteropServices: COM calls by vtable slot, carried out on the
// device stand-in's objects (InTheHand.Device). An interface pointer here is a GCHandle to the
// object.
using System;
using System.Runtime.InteropServices;

namespace InTheHand.Runtime.InteropServices
{
	public enum VarEnum
	{
		VT_I4 = 3,
		VT_DATE = 7,
		VT_BSTR = 8,
		VT_BOOL = 11,
		VT_UNKNOWN = 13,
	}

	/// <summary>An object that answers calls by vtable slot.</summary>
	internal interface IComSlots
	{
		object Call(int slot, object[] args);
	}

	/// <summary>A COM object called through its vtable slots.</summary>
	public class ComObject
	{
		internal IComSlots target;

		protected object Invoke(int slot, params object[] args)
		{
			return target.Call(slot, args);
		}

		protected object PropertyGet(int slot, VarEnum type)
		{
			object result = target.Call(slot, new object[0]);
			if (type == VarEnum.VT_UNKNOWN)
				return result == null ? IntPtr.Zero : Marshal2.GetIUnknownForObject(result);
			return result;
		}
	}

	public static class Marshal2
	{
		public static int ReleaseComObject(object o)
		{
			return 0;
		}

		internal static IntPtr GetIUnknownForObject(object o)
		{
			return GCHandle.ToIntPtr(GCHandle.Alloc(o));
		}

		/// <summary>The object behind the pointer, as the type asked for; the pointer is released.</summary>
		public static object GetTypedObjectForIUnknown(IntPtr pUnk, Type t)
		{
			GCHandle h = GCHandle.FromIntPtr(pUnk);
			object o = h.Target;
			h.Free();
			if (typeof(ComObject).IsAssignableFrom(t))
			{
				ComObject c = (ComObject)Activator.CreateInstance(t, true);
				c.target = (IComSlots)o;
				return c;
			}
			return o;
		}
	}

	public static class GCHandleHelper
	{
		public static GCHandle Alloc(object value)
		{
			return GCHandle.Alloc(value);
		}
	}
}
