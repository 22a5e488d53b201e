/*
 * Adapts enumerations and loose objects from the engine's COM layer into the managed wrapper
 * classes of the IproPlus namespace. Each enumerator class holds an inner IEnumerator and forwards
 * MoveNext and Reset to it. On each read of Current it checks whether the item implements one
 * particular interface, returning a freshly built wrapper if so and the raw item otherwise.
 * Disposing an enumerator releases the COM object behind the inner enumerator when that enumerator
 * is a custom-marshaler adapter. The static marshaler classes apply the same wrapping to single
 * values: ObjectToObject passes anything that is not the target interface through unchanged, and
 * InterfaceToClass maps null to null.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Normenex.JalveRix.CSDK.IproPlus;

/// <summary>
/// Keeps no position of its own, so Current is valid only when the inner enumerator's Current is
/// valid, normally after a MoveNext that returned true.
/// </summary>
internal class ImageFileEnumerator : IEnumerator, IDisposable
{
    /// <summary>
    /// The only state. It supplies the items and, when it is an ICustomAdapter, identifies the COM
    /// object to release in Dispose. It is set once by the constructor and never replaced.
    /// </summary>
    private IEnumerator pEnum = null;

    /// <summary>
    /// Stores the argument with no null check. A null argument makes Current, Reset and MoveNext
    /// throw NullReferenceException, while Dispose then does nothing because the as-cast yields
    /// null.
    /// </summary>
    public ImageFileEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            // Reads the raw item first; the cast below decides whether it needs wrapping.
            object val = this.pEnum.Current;
            // The as operator yields null both for a null item and for an item that is not an
            // IImageFile, so both cases fall through to the else branch.
            Normenex.JalveRix.CSDK.IproPlus.IImageFile pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IImageFile);
            if (pTempValue != null)
            {
                // A new ImageFile is built on every read. Reading Current twice at one position
                // therefore gives two distinct wrapper objects over the same item, and reference
                // equality between them is false.
                return (new Normenex.JalveRix.CSDK.IproPlus.ImageFile(pTempValue));
            }
            else
            {
                // Example: a null item returns null, and a string item is returned as the same
                // string, unwrapped.
                return val;
            }
        }
    }

    /// <summary>
    /// Pure delegation: rewinding, and whether rewinding is supported at all, is up to the inner
    /// enumerator.
    /// </summary>
    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    /// <summary>
    /// Returns the inner answer directly; false means there is no current item. Wrapping happens
    /// only in Current, not here.
    /// </summary>
    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    /// <summary>
    /// Does its work only when disposing is true, so a call with false, as from a finalizer in the
    /// standard dispose pattern, touches no other object.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // An enumerator handed out by a custom marshaler implements ICustomAdapter; a plain
            // managed enumerator does not, and then nothing is released.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                // ReleaseComObject decrements the reference count of the runtime callable wrapper
                // for the object obtained from the adapter. This lets the engine's enumeration
                // object be freed without waiting for garbage collection.
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Runs the release step first, then tells the garbage collector not to finalize this instance,
    /// since the cleanup is already done.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class ImageFileInterfaceMarshaler
{

    /// <summary>
    /// Wraps a value of unknown type: an IImageFile becomes a new ImageFile, and anything else,
    /// including null, is returned unchanged. It is the same test as ImageFileEnumerator.Current,
    /// applied to one value instead of a sequence.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        Normenex.JalveRix.CSDK.IproPlus.IImageFile pTempValue_IImageFile = (obj as Normenex.JalveRix.CSDK.IproPlus.IImageFile);
        if (pTempValue_IImageFile != null)
        {
            return (new Normenex.JalveRix.CSDK.IproPlus.ImageFile(pTempValue_IImageFile));
        }

        return obj;
    }

    /// <summary>
    /// The parameter type rules out unrelated objects, so the only special case is null, which
    /// returns null rather than a wrapper around nothing.
    /// </summary>
    public static ImageFile InterfaceToClass(IImageFile pInterface)
    {
        if (pInterface != null)
        {
            return new ImageFile(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class ConverterInterfaceMarshaler
{

    /// <summary>
    /// Same pass-through rule for converters: an IConverter becomes a new Converter, while null or
    /// any other object comes back as given.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        Normenex.JalveRix.CSDK.IproPlus.IConverter pTempValue_IConverter = (obj as Normenex.JalveRix.CSDK.IproPlus.IConverter);
        if (pTempValue_IConverter != null)
        {
            return (new Normenex.JalveRix.CSDK.IproPlus.Converter(pTempValue_IConverter));
        }

        return obj;
    }

    /// <summary>
    /// Null in gives null out; otherwise each call creates a new Converter, so two calls with one
    /// interface give two wrappers.
    /// </summary>
    public static Converter InterfaceToClass(IConverter pInterface)
    {
        if (pInterface != null)
        {
            return new Converter(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Same delegation and release logic as ImageFileEnumerator, with IConverter items wrapped in
/// Converter.
/// </summary>
internal class ConverterEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public ConverterEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IConverter pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IConverter);
            if (pTempValue != null)
            {
                // Builds a new Converter per read; items that do not implement IConverter pass
                // through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.Converter(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Releases only when the inner enumerator is an ICustomAdapter, as in
            // ImageFileEnumerator.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release first, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class MemoryBitmapInterfaceMarshaler
{

    /// <summary>
    /// Wraps IMemoryBitmap in a new MemoryBitmap. The reverse direction is
    /// MemoryBitmapMarshaler.ObjectToObject, which unwraps a MemoryBitmap back to its interface.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        Normenex.JalveRix.CSDK.IproPlus.IMemoryBitmap pTempValue_IMemoryBitmap = (obj as Normenex.JalveRix.CSDK.IproPlus.IMemoryBitmap);
        if (pTempValue_IMemoryBitmap != null)
        {
            return (new Normenex.JalveRix.CSDK.IproPlus.MemoryBitmap(pTempValue_IMemoryBitmap));
        }

        return obj;
    }

    /// <summary>
    /// Returns null for null, otherwise a new MemoryBitmap on every call.
    /// </summary>
    public static MemoryBitmap InterfaceToClass(IMemoryBitmap pInterface)
    {
        if (pInterface != null)
        {
            return new MemoryBitmap(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Enumerates memory bitmaps with the same forwarding and release scheme as ImageFileEnumerator.
/// </summary>
internal class MemoryBitmapEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public MemoryBitmapEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IMemoryBitmap pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IMemoryBitmap);
            if (pTempValue != null)
            {
                // Each read of Current allocates a new MemoryBitmap; other item types come back as
                // they are.
                return (new Normenex.JalveRix.CSDK.IproPlus.MemoryBitmap(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Plain managed enumerators are skipped; only an adapter's underlying COM object is
            // released.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Explicit dispose path: release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Enumerates links; every member delegates to the inner enumerator except Current, which wraps
/// ILink items.
/// </summary>
internal class LinkEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public LinkEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.ILink pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.ILink);
            if (pTempValue != null)
            {
                // New Link per read; null and non-link items pass through.
                return (new Normenex.JalveRix.CSDK.IproPlus.Link(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same release rule: act only on an ICustomAdapter.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class LinkMarshaler
{

    /// <summary>
    /// Despite its name, this class wraps rather than unwraps: an ILink becomes a new Link, and
    /// anything else returns unchanged.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        Normenex.JalveRix.CSDK.IproPlus.ILink pTempValue_ILink = (obj as Normenex.JalveRix.CSDK.IproPlus.ILink);
        if (pTempValue_ILink != null)
        {
            return (new Normenex.JalveRix.CSDK.IproPlus.Link(pTempValue_ILink));
        }

        return obj;
    }

    /// <summary>
    /// Returns null for null, otherwise a new Link.
    /// </summary>
    public static Link InterfaceToClass(ILink pInterface)
    {
        if (pInterface != null)
        {
            return new Link(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Enumerates module information items, wrapping IModuleInfo in ModuleInfo on each read of Current.
/// </summary>
internal class ModuleInfoEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public ModuleInfoEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IModuleInfo pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IModuleInfo);
            if (pTempValue != null)
            {
                // Wrapped freshly each time; items of other types are returned untouched.
                return (new Normenex.JalveRix.CSDK.IproPlus.ModuleInfo(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Nothing is released unless the inner enumerator is a custom-marshaler adapter.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class ModuleInfoMarshaler
{

    /// <summary>
    /// An IModuleInfo becomes a new ModuleInfo; null or other objects pass through.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        Normenex.JalveRix.CSDK.IproPlus.IModuleInfo pTempValue_IModuleInfo = (obj as Normenex.JalveRix.CSDK.IproPlus.IModuleInfo);
        if (pTempValue_IModuleInfo != null)
        {
            return (new Normenex.JalveRix.CSDK.IproPlus.ModuleInfo(pTempValue_IModuleInfo));
        }

        return obj;
    }

    /// <summary>
    /// Returns null for null, otherwise a new ModuleInfo.
    /// </summary>
    public static ModuleInfo InterfaceToClass(IModuleInfo pInterface)
    {
        if (pInterface != null)
        {
            return new ModuleInfo(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Enumerates converter properties, wrapping IConverterProperty items in ConverterProperty.
/// </summary>
internal class ConverterPropertyEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public ConverterPropertyEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IConverterProperty pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IConverterProperty);
            if (pTempValue != null)
            {
                // Every read allocates a new ConverterProperty; other items are returned as is.
                return (new Normenex.JalveRix.CSDK.IproPlus.ConverterProperty(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class ConverterPropertyInterfaceMarshaler
{

    /// <summary>
    /// An IConverterProperty is wrapped in a new ConverterProperty; anything else comes back
    /// unchanged.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        Normenex.JalveRix.CSDK.IproPlus.IConverterProperty pTempValue_IConverterProperty = (obj as Normenex.JalveRix.CSDK.IproPlus.IConverterProperty);
        if (pTempValue_IConverterProperty != null)
        {
            return (new Normenex.JalveRix.CSDK.IproPlus.ConverterProperty(pTempValue_IConverterProperty));
        }

        return obj;
    }

    /// <summary>
    /// Returns null for null, otherwise a fresh ConverterProperty.
    /// </summary>
    public static ConverterProperty InterfaceToClass(IConverterProperty pInterface)
    {
        if (pInterface != null)
        {
            return new ConverterProperty(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Enumerates converter enum values, wrapping IConverterEnumValue items in ConverterEnumValue.
/// </summary>
internal class ConverterEnumValueEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public ConverterEnumValueEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IConverterEnumValue pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IConverterEnumValue);
            if (pTempValue != null)
            {
                // A new wrapper on each read; non-matching items pass through.
                return (new Normenex.JalveRix.CSDK.IproPlus.ConverterEnumValue(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Releases the adapter's underlying object only on an explicit Dispose.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Coverts object of unboundin type to an object of more specific type, which can be used in .NET
/// </summary>
internal class ConverterEnumValueInterfaceMarshaler
{

    /// <summary>
    /// An IConverterEnumValue becomes a new ConverterEnumValue; null or other objects are returned
    /// as given.
    /// </summary>
    public static System.Object ObjectToObject(System.Object obj)
    {
        Normenex.JalveRix.CSDK.IproPlus.IConverterEnumValue pTempValue_IConverterEnumValue = (obj as Normenex.JalveRix.CSDK.IproPlus.IConverterEnumValue);
        if (pTempValue_IConverterEnumValue != null)
        {
            return (new Normenex.JalveRix.CSDK.IproPlus.ConverterEnumValue(pTempValue_IConverterEnumValue));
        }

        return obj;
    }

    /// <summary>
    /// Returns null for null, otherwise a new ConverterEnumValue on every call.
    /// </summary>
    public static ConverterEnumValue InterfaceToClass(IConverterEnumValue pInterface)
    {
        if (pInterface != null)
        {
            return new ConverterEnumValue(pInterface);
        }

        return null;
    }
}
/// <summary>
/// Enumerates scanners, wrapping IScanner items in Scanner.
/// </summary>
internal class ScannerEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public ScannerEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IScanner pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IScanner);
            if (pTempValue != null)
            {
                // A new Scanner on each read; items of other types pass through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.Scanner(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Enumerates setting nodes, wrapping ISettingNode items in SettingNode.
/// </summary>
internal class SettingNodeEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public SettingNodeEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.ISettingNode pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.ISettingNode);
            if (pTempValue != null)
            {
                // A new SettingNode on each read; items of other types pass through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.SettingNode(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Enumerates pages, wrapping IPage items in Page.
/// </summary>
internal class PageEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public PageEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IPage pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IPage);
            if (pTempValue != null)
            {
                // A new Page on each read; items of other types pass through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.Page(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Enumerates recognition languages, wrapping IRecognitionLanguage items in RecognitionLanguage.
/// </summary>
internal class RecognitionLanguageEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public RecognitionLanguageEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IRecognitionLanguage pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IRecognitionLanguage);
            if (pTempValue != null)
            {
                // A new RecognitionLanguage on each read; items of other types pass through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.RecognitionLanguage(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Enumerates spell languages, wrapping ISpellLanguage items in SpellLanguage.
/// </summary>
internal class SpellLanguageEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public SpellLanguageEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.ISpellLanguage pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.ISpellLanguage);
            if (pTempValue != null)
            {
                // A new SpellLanguage on each read; items of other types pass through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.SpellLanguage(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Enumerates user interface languages, wrapping IUILanguage items in UILanguage.
/// </summary>
internal class UILanguagesEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public UILanguagesEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IUILanguage pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IUILanguage);
            if (pTempValue != null)
            {
                // A new UILanguage on each read; items of other types pass through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.UILanguage(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Enumerates table cells, wrapping ITableCell items in TableCell.
/// </summary>
internal class TableCellEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public TableCellEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.ITableCell pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.ITableCell);
            if (pTempValue != null)
            {
                // A new TableCell on each read; items of other types pass through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.TableCell(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Enumerates user dictionary items, wrapping IUDItem items in UDItem.
/// </summary>
internal class UDItemEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public UDItemEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IUDItem pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IUDItem);
            if (pTempValue != null)
            {
                // A new UDItem on each read; items of other types pass through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.UDItem(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Enumerates user dictionary sections, wrapping IUDSection items in UDSection.
/// </summary>
internal class UDSectionEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public UDSectionEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IUDSection pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IUDSection);
            if (pTempValue != null)
            {
                // A new UDSection on each read; items of other types pass through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.UDSection(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Enumerates form template libraries, wrapping IFormTemplateLibrary items in FormTemplateLibrary.
/// </summary>
internal class FormTemplateLibraryEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public FormTemplateLibraryEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IFormTemplateLibrary pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IFormTemplateLibrary);
            if (pTempValue != null)
            {
                // A new FormTemplateLibrary on each read; items of other types pass through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.FormTemplateLibrary(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Enumerates form templates, wrapping IFormTemplate items in FormTemplate.
/// </summary>
internal class FormTemplateEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public FormTemplateEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IFormTemplate pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IFormTemplate);
            if (pTempValue != null)
            {
                // A new FormTemplate on each read; items of other types pass through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.FormTemplate(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Enumerates matching form templates, wrapping IMatchingFormTemplate items in MatchingFormTemplate.
/// </summary>
internal class MatchingFormTemplateEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public MatchingFormTemplateEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IMatchingFormTemplate pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IMatchingFormTemplate);
            if (pTempValue != null)
            {
                // A new MatchingFormTemplate on each read; items of other types pass through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.MatchingFormTemplate(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Enumerates document classifier projects, wrapping IDocumentClassifierProject items in DocumentClassifierProject.
/// </summary>
internal class DocumentClassifierProjectEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public DocumentClassifierProjectEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IDocumentClassifierProject pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IDocumentClassifierProject);
            if (pTempValue != null)
            {
                // A new DocumentClassifierProject on each read; items of other types pass through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.DocumentClassifierProject(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
/// <summary>
/// Enumerates the documents of a document classifier class, wrapping IDocumentClassifierDocument items in DocumentClassifierDocument.
/// </summary>
internal class DocumentClassifierDocumentEnumerator : IEnumerator, IDisposable
{
    private IEnumerator pEnum = null;

    public DocumentClassifierDocumentEnumerator(IEnumerator pEnumerator)
    {
        this.pEnum = pEnumerator;
    }

    #region IEnumerator Members

    public virtual object Current
    {
        get
        {
            object val = this.pEnum.Current;
            Normenex.JalveRix.CSDK.IproPlus.IDocumentClassifierDocument pTempValue = (val as Normenex.JalveRix.CSDK.IproPlus.IDocumentClassifierDocument);
            if (pTempValue != null)
            {
                // A new DocumentClassifierDocument on each read; items of other types pass through unchanged.
                return (new Normenex.JalveRix.CSDK.IproPlus.DocumentClassifierDocument(pTempValue));
            }
            else
            {
                return val;
            }
        }
    }

    public virtual void Reset()
    {
        this.pEnum.Reset();
    }

    public virtual bool MoveNext()
    {
        return this.pEnum.MoveNext();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // Same adapter check before ReleaseComObject as the other enumerators.
            ICustomAdapter pInterface = this.pEnum as ICustomAdapter;
            if (pInterface != null)
            {
                System.Object pObj = pInterface.GetUnderlyingObject();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pObj);
            }
        }
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Release, then suppress finalization.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion

}
#pragma warning restore 1591
