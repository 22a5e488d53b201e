namespace Normenex.JalveRix.CSDK.IproPlus {
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using ComEx;
using System.ComponentModel;


public class UserZone
    : IproPlusClass
    , IDisposable
{
#region constructor/desctructor
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal IUserZone pInterface;
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    internal override object IproPlusInterface
    {
        get
        {
            return pInterface;
        }
    }

    internal UserZone( object p )
    {
#if DEBUG
#if !CF
        strStack = null;
#endif
#endif
        pInterface = (IUserZone)p;
#if DEBUG
        CDebugObjects.Debug( this );
#endif
    }
    private void InternalDispose()
    {
        try
        {
            IUserZone pTemp = pInterface;
            if( pTemp != null )
            {
                Marshal.ReleaseComObject( pTemp );
            }
        }
# if CLR1
        catch
        {
        }
# else
        catch( Exception )
        {
        }
# endif
        pInterface = null;
    }
#if NOT_WP7
    private void InternalDisposeDebug()
    {
        if( this.strStack != null )
        {
            Debug.Write( this.strStack );
        }
        try
        {
            IUserZone pTemp = pInterface;
            if( pTemp != null )
            {
                Marshal.ReleaseComObject( pTemp );
            }
        }
# if CLR1
        catch
        {
        }
# else
        catch( Exception exp )
        {
            Debug.WriteLine( "Exception " + exp.Message + " while releasing IUserZone interface of " + GetType() );
        }
# endif
        pInterface = null;
    }
#endif
#endregion

#region Declaration of public function GetEngine
    public void GetEngine(
        out Engine Engine
    )
    {
    IEngine objEngine;
        objEngine = pInterface.Engine;
        if( objEngine != null )
        {
            Engine = new Engine ( objEngine );
        }
        else
        {
            Engine = null;
        }
    }
#endregion
#region Declaration of public function GetDocument
    public void GetDocument(
        out Document Document
    )
    {
    IDocument objDocument;
        objDocument = pInterface.Document;
        if( objDocument != null )
        {
            Document = new Document ( objDocument );
        }
        else
        {
            Document = null;
        }
    }
#endregion
#region Declaration of public property Type
    public ZONETYPE Type
    {
        get
        {
            return ( pInterface.Type );
        }
        set
        {
            pInterface.Type = value;
        }
    }
#endregion
#region Declaration of public property BoundingRect
    public IPRORECT BoundingRect
    {
        get
        {
            return ( pInterface.BoundingRect );
        }
        set
        {
            pInterface.BoundingRect = value;
        }
    }
#endregion
#region Declaration of public property RectCount
    public int RectCount
    {
        get
        {
            return ( pInterface.RectCount );
        }
    }
#endregion
#region Declaration of public property PointCount
    public int PointCount
    {
        get
        {
            return ( pInterface.PointCount );
        }
    }
#endregion
#region Declaration of public function Rect
    public IPRORECT Rect (
        [In]
        int Index
    )
    {
        return ( pInterface.Rect( Index ) );
    }
#endregion
#region Declaration of public function Point
    public IPROPOINT Point (
        [In]
        int Index
    )
    {
        return ( pInterface.Point( Index ) );
    }
#endregion
#region Declaration of public property Module
    public RECOGNITIONMODULE Module
    {
        get
        {
            return ( pInterface.Module );
        }
        set
        {
            pInterface.Module = value;
        }
    }
#endregion
#region Declaration of public property ZoneFillingMethod
    public FILLINGMETHOD ZoneFillingMethod
    {
        get
        {
            return ( pInterface.ZoneFillingMethod );
        }
        set
        {
            pInterface.ZoneFillingMethod = value;
        }
    }
#endregion
#region Declaration of public property Filter
    public CHR_FILTER Filter
    {
        get
        {
            return ( pInterface.Filter );
        }
        set
        {
            pInterface.Filter = value;
        }
    }
#endregion
#region Declaration of public property UserDictSection
    public String UserDictSection
    {
        get
        {
            return ( pInterface.UserDictSection );
        }
        set
        {
            pInterface.UserDictSection = value;
        }
    }
#endregion
#region Declaration of public property IgnoreCase
    public bool IgnoreCase
    {
        get
        {
            return( pInterface.IgnoreCase );
        }
        set
        {
            pInterface.IgnoreCase = value;
        }
    }
#endregion
#region Declaration of public property DisableUserDict
    public bool DisableUserDict
    {
        get
        {
            return( pInterface.DisableUserDict );
        }
        set
        {
            pInterface.DisableUserDict = value;
        }
    }
#endregion
#region Declaration of public property DisableVerticalDict
    public bool DisableVerticalDict
    {
        get
        {
            return( pInterface.DisableVerticalDict );
        }
        set
        {
            pInterface.DisableVerticalDict = value;
        }
    }
#endregion
#region Declaration of public property DisableSpellLangDict
    public bool DisableSpellLangDict
    {
        get
        {
            return( pInterface.DisableSpellLangDict );
        }
        set
        {
            pInterface.DisableSpellLangDict = value;
        }
    }
#endregion
#region Declaration of public property DisableCorrection
    public bool DisableCorrection
    {
        get
        {
            return( pInterface.DisableCorrection );
        }
        set
        {
            pInterface.DisableCorrection = value;
        }
    }
#endregion
#region Declaration of public property DisableUserCheck
    public bool DisableUserCheck
    {
        get
        {
            return( pInterface.DisableUserCheck );
        }
        set
        {
            pInterface.DisableUserCheck = value;
        }
    }
#endregion
#region Declaration of public property IgnoreWhiteSpace
    public bool IgnoreWhiteSpace
    {
        get
        {
            return( pInterface.IgnoreWhiteSpace );
        }
        set
        {
            pInterface.IgnoreWhiteSpace = value;
        }
    }
#endregion
#region Declaration of public property CheckFullLines
    public bool CheckFullLines
    {
        get
        {
            return( pInterface.CheckFullLines );
        }
        set
        {
            pInterface.CheckFullLines = value;
        }
    }
#endregion
#region Declaration of public property IncludePunctuation
    public bool IncludePunctuation
    {
        get
        {
            return( pInterface.IncludePunctuation );
        }
        set
        {
            pInterface.IncludePunctuation = value;
        }
    }
#endregion
#region Declaration of public property CorrectProperNames
    public bool CorrectProperNames
    {
        get
        {
            return( pInterface.CorrectProperNames );
        }
        set
        {
            pInterface.CorrectProperNames = value;
        }
    }
#endregion
#region Declaration of public function GetTableCells
    public void GetTableCells(
        out TableCells TableCells
    )
    {
        ITableCells p;
        p = pInterface.TableCells;
        if( p != null )
        {
            TableCells = new TableCells( p );
        }
        else
        {
            TableCells = null;
        }
    }
#endregion
#region Declaration of public function AddRect
    public void AddRect (
        [In]
        ref IPRORECT Rect
    )
    {
        pInterface.AddRect( ref Rect);
    }
#endregion
#region Declaration of public function SubRect
    public void SubRect (
        [In]
        ref IPRORECT Rect
    )
    {
        pInterface.SubRect( ref Rect);
    }
#endregion
#region Declaration of public function Shift
    public void Shift (
        [In]
        ref IPROPOINT Shift
    )
    {
        pInterface.Shift( ref Shift);
    }
#endregion
#region Declaration of public function Scale
    public void Scale (
        [In]
        float Percent
    )
    {
        pInterface.Scale( Percent);
    }
#endregion
#region Declaration of public property FormFieldName
    public String FormFieldName
    {
        get
        {
            return ( pInterface.FormFieldName );
        }
        set
        {
            pInterface.FormFieldName = value;
        }
    }
#endregion
#region Declaration of public property UniqueID
    public int UniqueID
    {
        get
        {
            return( pInterface.UniqueID );
        }
    }
#endregion

#region Object
    public override bool Equals( object obj )
    {
        UserZone u = obj as UserZone;
        return( u != null && u.UniqueID == UniqueID );
    }
    public override int GetHashCode()
    {
        return( UniqueID );
    }
#endregion

#region Selection
    public bool Selected
    {
        get
        {
            return( pInterface.Selected );
        }
        set
        {
            pInterface.Selected = value;
        }
    }
#endregion

#region IDisposable Members
    ~UserZone()
    {
        Dispose( false );
    }
    protected virtual void Dispose( bool manual )
    {
        if( manual )
        {
            InternalDispose();
        }
        else
        {
            #if NOT_WP7
            InternalDisposeDebug();
            #endif
        }
    }

    public void Dispose()
    {
        Dispose( true );
        GC.SuppressFinalize( this );
    }
#endregion
};
}
