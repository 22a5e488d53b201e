/*
 * Wraps COM objects for in-memory bitmaps, recognition module details and OCR zones, and the
 * collections that hold them, so that callers work only with managed classes. Each constructor
 * casts the incoming object to its specific interface. Each member forwards to that interface, and
 * any COM interface the call returns is wrapped in a new managed object, or given as null when COM
 * returns null. Collection lookups build a fresh wrapper on every call, so bitmaps and zones
 * compare by UniqueID rather than by reference. Dispose or the finalizer releases the interface
 * and sets the field to null, after which every forwarding member dereferences null.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
  using System;
  using System.Collections.Generic;
  using System.Collections;
  using System.ComponentModel;
  using System.Reflection;
  using System.Diagnostics;
  using System.Resources;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.InteropServices;
  using ComTypes = System.Runtime.InteropServices.ComTypes;

  public partial class MemoryBitmap : IproPlusClass, IDisposable
  {
    /// <summary>
    /// Hides the base class's pInterface member with the typed interface. It is set only by the
    /// constructor and set to null on release, so every member below needs an undisposed object.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
    internal new IMemoryBitmap pInterface;

    /// <summary>
    /// Gives the base class the typed interface as a plain object; after disposal this returns
    /// null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
    internal override object IproPlusInterface
    {
      get
      {
        return pInterface;
      }
    }

    /// <summary>
    /// A p that does not implement IMemoryBitmap throws InvalidCastException here, while a null p
    /// gives a wrapper whose members all fail. strStack starts null, so the finalizer path writes
    /// nothing unless it is assigned later.
    /// </summary>
    internal MemoryBitmap(object p)
    {
      strStack = null;
      pInterface = (IMemoryBitmap)p;
      CDebugObjects.Debug(this);
    }

    public string Name
    {
      get
      {
        return pInterface.Name;
      }
      set
      {
        pInterface.Name = value;
      }
    }

    /// <summary>
    /// Each call wraps the engine interface in a new Engine, so two calls give two distinct
    /// wrappers; a null engine from COM gives a null out value.
    /// </summary>
    public void GetEngine(out Engine Engine)
    {
      IEngine pEngine = pInterface.Engine;
      Engine = pEngine != null ? new Engine(pEngine) : null;
    }

    /// <summary>
    /// The bitmap data and palette come back as raw objects exactly as COM hands them over; only
    /// the image description is wrapped, and it is null when COM gives none.
    /// </summary>
    public void GetBitmap(out object Bitmap, out ImageInfo ImgInfo, out object Palette)
    {
      IImageInfo pImgInfo = null;
      pInterface.GetBitmap(out Bitmap, out pImgInfo, out Palette);
      ImgInfo = pImgInfo != null ? new ImageInfo(pImgInfo) : null;
    }

    /// <summary>
    /// A null ImgInfo is sent to COM as a null interface rather than failing here; Palette may be
    /// omitted as an optional argument.
    /// </summary>
    public void PutBitmap([In] ImageInfo ImgInfo, [In] object Bitmap, [In, Optional] object Palette)
    {
      IImageInfo pImgInfo = ImgInfo != null ? ImgInfo.pInterface : null;
      pInterface.PutBitmap(pImgInfo, Bitmap, Palette);
    }

    public bool Paletted
    {
      get
      {
        return pInterface.Paletted;
      }
    }

    public int UniqueID
    {
      get
      {
        return pInterface.UniqueID;
      }
    }

    /// <summary>
    /// Equality rests on UniqueID alone. A wrapper from GetItem and one from another call for the
    /// same bitmap therefore compare equal, even though they are distinct objects. Both objects
    /// must be undisposed, because reading UniqueID goes through pInterface.
    /// </summary>
    public override bool Equals(object obj)
    {
      MemoryBitmap other = obj as MemoryBitmap;
      if (other == null)
        return false;
      return other.UniqueID == UniqueID;
    }

    /// <summary>
    /// Returns UniqueID so the hash agrees with Equals; this lets hashed collections find a bitmap
    /// through any wrapper of it.
    /// </summary>
    public override int GetHashCode()
    {
      return UniqueID;
    }

    #region IDisposable & destructor plumbing
    /// <summary>
    /// Used on the Dispose path. Copying the field into a local keeps the null check and the
    /// release on one reference. Exceptions from ReleaseComObject are swallowed so that disposal
    /// goes on and the field is always set to null.
    /// </summary>
    private void _ReleaseUnmanagedResources()
    {
      try // to release COM interface
      {
        IMemoryBitmap tmpI = this.pInterface;
        if (tmpI != null)
          Marshal.ReleaseComObject(tmpI);
      }
      catch
      { }
      this.pInterface = null;
    }

    /// <summary>
    /// Used on the finalizer path. It writes strStack to debug output when it is set, then releases
    /// the interface the same way as the Dispose path.
    /// </summary>
    private void _DebugReleaseUnmanagedResources()
    {
      if (strStack != null)
        System.Diagnostics.Debug.Write(strStack);
      try // to release COM interface
      {
        IMemoryBitmap tmpI = this.pInterface;
        if (tmpI != null)
          Marshal.ReleaseComObject(tmpI);
      }
      catch
      { }
      this.pInterface = null;
    }

    /// <summary>
    /// disposing is true when called from Dispose and false when called from the finalizer. Both
    /// branches release the COM interface; only the finalizer branch also writes strStack.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Release both managed and unmanaged resources
        _ReleaseUnmanagedResources();
        // No managed resources to release
      }
      else
      {
        _DebugReleaseUnmanagedResources();
      }
    }

    /// <summary>
    /// Releases resources associated with the selected object. 
    /// 
    /// Supported by the calling thread.
    /// Called from any location.
    /// </summary>
    public void Dispose()
    {
      // Releasing first and then suppressing finalization means the finalizer never releases a
      // second time. A repeated Dispose call finds pInterface null and does nothing.
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Any exception is swallowed so that nothing escapes onto the finalizer thread.
    /// </summary>
    ~MemoryBitmap()
    {
      try
      {
        Dispose(false);
      }
      catch (System.Exception)
      {
      }
    }
    #endregion
  }

  public partial class MemoryBitmaps : IproPlusClass, IDisposable
  {
    /// <summary>
    /// Typed collection interface hiding the base member, with the same lifetime as in
    /// MemoryBitmap.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
    internal new IMemoryBitmaps pInterface;

    [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
    internal override object IproPlusInterface
    {
      get
      {
        return pInterface;
      }
    }

    /// <summary>
    /// Same construction rule as MemoryBitmap: a p of the wrong interface throws
    /// InvalidCastException in the cast.
    /// </summary>
    internal MemoryBitmaps(object p)
    {
      strStack = null;
      pInterface = (IMemoryBitmaps)p;
      CDebugObjects.Debug(this);
    }

    /// <summary>
    /// Because this GetEnumerator method is public, foreach works on the collection directly. The
    /// COM enumerator is fetched anew on every call.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
      return new MemoryBitmapEnumerator(pInterface.GetEnumerator());
    }

    /// <summary>
    /// Index goes to the COM indexer unchanged, so any range or base rule is enforced by COM. Each
    /// call builds a new wrapper, so results should be compared with Equals, not ==.
    /// </summary>
    public void GetItem(int Index, out MemoryBitmap MemoryBitmap)
    {
      IMemoryBitmap pItem = pInterface[Index];
      MemoryBitmap = pItem != null ? new MemoryBitmap(pItem) : null;
    }

    public int Count
    {
      get
      {
        return pInterface.Count;
      }
    }

    public void GetEngine(out Engine Engine)
    {
      IEngine pEngine = pInterface.Engine;
      Engine = pEngine != null ? new Engine(pEngine) : null;
    }

    /// <summary>
    /// Sends the bitmap to COM for the new item, with null ImgInfo passed as null. The out value
    /// wraps the item that Add returns, or is null if COM returns none.
    /// </summary>
    public void Add([In] ImageInfo ImgInfo, [In] object Bitmap, [In, Optional] object Palette, out MemoryBitmap MemoryBitmap)
    {
      IImageInfo pImgInfo = ImgInfo != null ? ImgInfo.pInterface : null;
      IMemoryBitmap pItem = pInterface.Add(pImgInfo, Bitmap, Palette);
      MemoryBitmap = pItem != null ? new MemoryBitmap(pItem) : null;
    }

    /// <summary>
    /// A MemoryBitmap argument is unwrapped to its COM interface so COM receives an object it
    /// knows. Any other value, including null, is passed to COM unchanged. A disposed MemoryBitmap
    /// unwraps to null.
    /// </summary>
    public void Remove([In] object Item)
    {
      MemoryBitmap wrapped = Item as MemoryBitmap;
      object target = wrapped != null ? (object)wrapped.pInterface : Item;
      pInterface.Remove(target);
    }

    /// <summary>
    /// Empties the collection inside COM. MemoryBitmap wrappers already handed out still hold their
    /// own interfaces until they are disposed.
    /// </summary>
    public void RemoveAll()
    {
      pInterface.RemoveAll();
    }

    #region IDisposable & destructor plumbing
    /// <summary>
    /// Same release pattern as MemoryBitmap: errors are swallowed and the field is always set to
    /// null.
    /// </summary>
    private void _ReleaseUnmanagedResources()
    {
      try // to release COM interface
      {
        IMemoryBitmaps tmpI = this.pInterface;
        if (tmpI != null)
          Marshal.ReleaseComObject(tmpI);
      }
      catch
      { }
      this.pInterface = null;
    }

    private void _DebugReleaseUnmanagedResources()
    {
      if (strStack != null)
        System.Diagnostics.Debug.Write(strStack);
      try // to release COM interface
      {
        IMemoryBitmaps tmpI = this.pInterface;
        if (tmpI != null)
          Marshal.ReleaseComObject(tmpI);
      }
      catch
      { }
      this.pInterface = null;
    }

    /// <summary>
    /// Same split as in MemoryBitmap: only the finalizer path writes strStack before the release.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Release both managed and unmanaged resources
        _ReleaseUnmanagedResources();
        // No managed resources to release
      }
      else
      {
        _DebugReleaseUnmanagedResources();
      }
    }

    /// <summary>
    /// Releases resources associated with the selected object. 
    /// 
    /// Supported by the calling thread.
    /// Called from any location.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Swallows exceptions so that finalization cannot throw.
    /// </summary>
    ~MemoryBitmaps()
    {
      try
      {
        Dispose(false);
      }
      catch (System.Exception)
      {
      }
    }
    #endregion
  }

  public partial class ModuleInfo : IproPlusClass, IDisposable
  {
    /// <summary>
    /// Typed interface for read-only module details. There is no Equals override here, so two
    /// ModuleInfo wrappers compare by reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
    internal new IModuleInfo pInterface;

    [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
    internal override object IproPlusInterface
    {
      get
      {
        return pInterface;
      }
    }

    /// <summary>
    /// Casts p to IModuleInfo, throwing InvalidCastException on a mismatch; null is accepted.
    /// </summary>
    internal ModuleInfo(object p)
    {
      strStack = null;
      pInterface = (IModuleInfo)p;
      CDebugObjects.Debug(this);
    }

    /// <summary>
    /// ID, InitCode and Version are each read from COM on every access and are not cached.
    /// </summary>
    public KRECMODULES ID
    {
      get
      {
        return pInterface.ID;
      }
    }

    public MODULESTATUS InitCode
    {
      get
      {
        return pInterface.InitCode;
      }
    }

    public int Version
    {
      get
      {
        return pInterface.Version;
      }
    }

    public void GetEngine(out Engine Engine)
    {
      IEngine pEngine = pInterface.Engine;
      Engine = pEngine != null ? new Engine(pEngine) : null;
    }

    #region IDisposable & destructor plumbing
    /// <summary>
    /// Releases the interface, ignores release errors and always sets the field to null.
    /// </summary>
    private void _ReleaseUnmanagedResources()
    {
      try // to release COM interface
      {
        IModuleInfo tmpI = this.pInterface;
        if (tmpI != null)
          Marshal.ReleaseComObject(tmpI);
      }
      catch
      { }
      this.pInterface = null;
    }

    private void _DebugReleaseUnmanagedResources()
    {
      if (strStack != null)
        System.Diagnostics.Debug.Write(strStack);
      try // to release COM interface
      {
        IModuleInfo tmpI = this.pInterface;
        if (tmpI != null)
          Marshal.ReleaseComObject(tmpI);
      }
      catch
      { }
      this.pInterface = null;
    }

    /// <summary>
    /// The flag picks the release helper, and only the finalizer path writes strStack.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Release both managed and unmanaged resources
        _ReleaseUnmanagedResources();
        // No managed resources to release
      }
      else
      {
        _DebugReleaseUnmanagedResources();
      }
    }

    /// <summary>
    /// Releases resources associated with the selected object. 
    /// 
    /// Supported by the calling thread.
    /// Called from any location.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    ~ModuleInfo()
    {
      try
      {
        Dispose(false);
      }
      catch (System.Exception)
      {
      }
    }
    #endregion
  }

  public partial class ModuleInfos : IproPlusClass, IDisposable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
    internal new IModuleInfos pInterface;

    [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
    internal override object IproPlusInterface
    {
      get
      {
        return pInterface;
      }
    }

    /// <summary>
    /// Casts p to IModuleInfos; a mismatched object throws here.
    /// </summary>
    internal ModuleInfos(object p)
    {
      strStack = null;
      pInterface = (IModuleInfos)p;
      CDebugObjects.Debug(this);
    }

    /// <summary>
    /// Wraps a fresh COM enumerator on each call so foreach can run over the modules.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
      return new ModuleInfoEnumerator(pInterface.GetEnumerator());
    }

    /// <summary>
    /// Index is forwarded unchecked to the COM indexer, and each call builds a new ModuleInfo.
    /// Because ModuleInfo compares by reference, two lookups of the same module are not equal.
    /// </summary>
    public void GetItem(int Index, out ModuleInfo ModuleInfo)
    {
      IModuleInfo pItem = pInterface[Index];
      ModuleInfo = pItem != null ? new ModuleInfo(pItem) : null;
    }

    public int Count
    {
      get
      {
        return pInterface.Count;
      }
    }

    public void GetEngine(out Engine Engine)
    {
      IEngine pEngine = pInterface.Engine;
      Engine = pEngine != null ? new Engine(pEngine) : null;
    }

    #region IDisposable & destructor plumbing
    /// <summary>
    /// Same release pattern: a single release attempt, errors swallowed, field set to null.
    /// </summary>
    private void _ReleaseUnmanagedResources()
    {
      try // to release COM interface
      {
        IModuleInfos tmpI = this.pInterface;
        if (tmpI != null)
          Marshal.ReleaseComObject(tmpI);
      }
      catch
      { }
      this.pInterface = null;
    }

    private void _DebugReleaseUnmanagedResources()
    {
      if (strStack != null)
        System.Diagnostics.Debug.Write(strStack);
      try // to release COM interface
      {
        IModuleInfos tmpI = this.pInterface;
        if (tmpI != null)
          Marshal.ReleaseComObject(tmpI);
      }
      catch
      { }
      this.pInterface = null;
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Release both managed and unmanaged resources
        _ReleaseUnmanagedResources();
        // No managed resources to release
      }
      else
      {
        _DebugReleaseUnmanagedResources();
      }
    }

    /// <summary>
    /// Releases resources associated with the selected object. 
    /// 
    /// Supported by the calling thread.
    /// Called from any location.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Finalizer guard that swallows any exception from Dispose(false).
    /// </summary>
    ~ModuleInfos()
    {
      try
      {
        Dispose(false);
      }
      catch (System.Exception)
      {
      }
    }
    #endregion
  }

  public partial class OCRZone : IproPlusClass, IDisposable
  {
    /// <summary>
    /// Typed zone interface hiding the base member. Every zone property below reads through it, so
    /// none may be used after disposal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
    internal new IOCRZone pInterface;

    [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
    internal override object IproPlusInterface
    {
      get
      {
        return pInterface;
      }
    }

    /// <summary>
    /// Casts p to IOCRZone, throwing InvalidCastException on a mismatch.
    /// </summary>
    internal OCRZone(object p)
    {
      strStack = null;
      pInterface = (IOCRZone)p;
      CDebugObjects.Debug(this);
    }

    public void GetEngine(out Engine Engine)
    {
      IEngine pEngine = pInterface.Engine;
      Engine = pEngine != null ? new Engine(pEngine) : null;
    }

    /// <summary>
    /// The owning document is wrapped anew on each call, or is null when COM reports none.
    /// </summary>
    public void GetDocument(out Document Document)
    {
      IDocument pDocument = pInterface.Document;
      Document = pDocument != null ? new Document(pDocument) : null;
    }

    public ZONETYPE Type
    {
      get
      {
        return pInterface.Type;
      }
    }

    public IPRORECT BoundingRect
    {
      get
      {
        return pInterface.BoundingRect;
      }
    }

    public int RectCount
    {
      get
      {
        return pInterface.RectCount;
      }
    }

    public int PointCount
    {
      get
      {
        return pInterface.PointCount;
      }
    }

    /// <summary>
    /// Index is forwarded without a range check, so any bounds rule belongs to the COM object;
    /// RectCount holds the count this method is used with.
    /// </summary>
    public IPRORECT Rect([In] int Index)
    {
      return pInterface.Rect(Index);
    }

    /// <summary>
    /// Index is forwarded unchecked, as in Rect; PointCount holds the matching count.
    /// </summary>
    public IPROPOINT Point([In] int Index)
    {
      return pInterface.Point(Index);
    }

    /// <summary>
    /// The zone settings from here on are read-only getters, each reading COM on every access with
    /// no cached copy.
    /// </summary>
    public RECOGNITIONMODULE Module
    {
      get
      {
        return pInterface.Module;
      }
    }

    public FILLINGMETHOD ZoneFillingMethod
    {
      get
      {
        return pInterface.ZoneFillingMethod;
      }
    }

    public CHR_FILTER Filter
    {
      get
      {
        return pInterface.Filter;
      }
    }

    public string UserDictSection
    {
      get
      {
        return pInterface.UserDictSection;
      }
    }

    public bool IgnoreCase
    {
      get
      {
        return pInterface.IgnoreCase;
      }
    }

    public bool DisableUserDict
    {
      get
      {
        return pInterface.DisableUserDict;
      }
    }

    public bool DisableVerticalDict
    {
      get
      {
        return pInterface.DisableVerticalDict;
      }
    }

    public bool DisableSpellLangDict
    {
      get
      {
        return pInterface.DisableSpellLangDict;
      }
    }

    public bool DisableCorrection
    {
      get
      {
        return pInterface.DisableCorrection;
      }
    }

    public bool DisableUserCheck
    {
      get
      {
        return pInterface.DisableUserCheck;
      }
    }

    public bool IgnoreWhiteSpace
    {
      get
      {
        return pInterface.IgnoreWhiteSpace;
      }
    }

    public bool CheckFullLines
    {
      get
      {
        return pInterface.CheckFullLines;
      }
    }

    public bool IncludePunctuation
    {
      get
      {
        return pInterface.IncludePunctuation;
      }
    }

    public bool CorrectProperNames
    {
      get
      {
        return pInterface.CorrectProperNames;
      }
    }

    /// <summary>
    /// Wraps the table cells in a new TableCells on each call, or gives null when COM returns none.
    /// </summary>
    public void GetTableCells(out TableCells TableCells)
    {
      ITableCells pCells = pInterface.TableCells;
      TableCells = pCells != null ? new TableCells(pCells) : null;
    }

    public string FormFieldName
    {
      get
      {
        return pInterface.FormFieldName;
      }
    }

    public int UniqueID
    {
      get
      {
        return pInterface.UniqueID;
      }
    }

    /// <summary>
    /// Zones compare by UniqueID, the same key that OCRZones.ItemByUniqueID looks up. A zone
    /// fetched by index and one fetched by ID are therefore equal when the IDs match.
    /// </summary>
    public override bool Equals(object obj)
    {
      OCRZone other = obj as OCRZone;
      if (other == null)
        return false;
      return other.UniqueID == UniqueID;
    }

    /// <summary>
    /// Uses UniqueID as the hash so that it agrees with Equals.
    /// </summary>
    public override int GetHashCode()
    {
      return UniqueID;
    }

    #region IDisposable & destructor plumbing
    /// <summary>
    /// Releases the zone interface, swallows errors and always sets the field to null.
    /// </summary>
    private void _ReleaseUnmanagedResources()
    {
      try // to release COM interface
      {
        IOCRZone tmpI = this.pInterface;
        if (tmpI != null)
          Marshal.ReleaseComObject(tmpI);
      }
      catch
      { }
      this.pInterface = null;
    }

    private void _DebugReleaseUnmanagedResources()
    {
      if (strStack != null)
        System.Diagnostics.Debug.Write(strStack);
      try // to release COM interface
      {
        IOCRZone tmpI = this.pInterface;
        if (tmpI != null)
          Marshal.ReleaseComObject(tmpI);
      }
      catch
      { }
      this.pInterface = null;
    }

    /// <summary>
    /// Both paths release the interface, and only the finalizer path writes strStack first.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Release both managed and unmanaged resources
        _ReleaseUnmanagedResources();
        // No managed resources to release
      }
      else
      {
        _DebugReleaseUnmanagedResources();
      }
    }

    /// <summary>
    /// Releases resources associated with the selected object. 
    /// 
    /// Supported by the calling thread.
    /// Called from any location.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    ~OCRZone()
    {
      try
      {
        Dispose(false);
      }
      catch (System.Exception)
      {
      }
    }
    #endregion
  }

  public partial class OCRZones : IproPlusClass, IDisposable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
    internal new IOCRZones pInterface;

    [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
    internal override object IproPlusInterface
    {
      get
      {
        return pInterface;
      }
    }

    /// <summary>
    /// Casts p to IOCRZones; a mismatched object throws here.
    /// </summary>
    internal OCRZones(object p)
    {
      strStack = null;
      pInterface = (IOCRZones)p;
      CDebugObjects.Debug(this);
    }

    /// <summary>
    /// A public GetEnumerator, so foreach can run over the zones with a fresh COM enumerator each
    /// time.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
      return new OcrZoneEnumerator(pInterface.GetEnumerator());
    }

    /// <summary>
    /// Positional lookup with Index forwarded unchecked; a new OCRZone is built on every call.
    /// </summary>
    public void GetItem(int Index, out OCRZone OCRZone)
    {
      IOCRZone pItem = pInterface[Index];
      OCRZone = pItem != null ? new OCRZone(pItem) : null;
    }

    public int Count
    {
      get
      {
        return pInterface.Count;
      }
    }

    public void GetEngine(out Engine Engine)
    {
      IEngine pEngine = pInterface.Engine;
      Engine = pEngine != null ? new Engine(pEngine) : null;
    }

    public void GetDocument(out Document Document)
    {
      IDocument pDocument = pInterface.Document;
      Document = pDocument != null ? new Document(pDocument) : null;
    }

    /// <summary>
    /// Looks up a zone by the value that OCRZone.UniqueID returns. The out value is null when COM
    /// returns no zone for that ID; any other failure comes from COM.
    /// </summary>
    public void ItemByUniqueID([In] int ID, out OCRZone OCRZone)
    {
      IOCRZone pItem = pInterface.ItemByUniqueID(ID);
      OCRZone = pItem != null ? new OCRZone(pItem) : null;
    }

    #region IDisposable & destructor plumbing
    /// <summary>
    /// Same release pattern as the other wrappers, so a repeated Dispose finds null and skips the
    /// release.
    /// </summary>
    private void _ReleaseUnmanagedResources()
    {
      try // to release COM interface
      {
        IOCRZones tmpI = this.pInterface;
        if (tmpI != null)
          Marshal.ReleaseComObject(tmpI);
      }
      catch
      { }
      this.pInterface = null;
    }

    private void _DebugReleaseUnmanagedResources()
    {
      if (strStack != null)
        System.Diagnostics.Debug.Write(strStack);
      try // to release COM interface
      {
        IOCRZones tmpI = this.pInterface;
        if (tmpI != null)
          Marshal.ReleaseComObject(tmpI);
      }
      catch
      { }
      this.pInterface = null;
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Release both managed and unmanaged resources
        _ReleaseUnmanagedResources();
        // No managed resources to release
      }
      else
      {
        _DebugReleaseUnmanagedResources();
      }
    }

    /// <summary>
    /// Releases resources associated with the selected object. 
    /// 
    /// Supported by the calling thread.
    /// Called from any location.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Swallows exceptions from the finalizer-path Dispose so that none escape.
    /// </summary>
    ~OCRZones()
    {
      try
      {
        Dispose(false);
      }
      catch (System.Exception)
      {
      }
    }
    #endregion
  }
}
