namespace Normenex.JalveRix.CSDK.IproPlus {
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Diagnostics;
using ComEx;
using System.ComponentModel;

public class UserZones
    : IproPlusClass
    , IDisposable
{
#region constructor/desctructor
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal IUserZones pInterface;
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    internal override object IproPlusInterface
    {
        get
        {
            return pInterface;
        }
    }

    internal UserZones( object p )
    {
#if DEBUG
#if !CF
        strStack = null;
#endif
#endif
        pInterface = (IUserZones)p;
#if DEBUG
        CDebugObjects.Debug( this );
#endif
    }
    private void InternalDispose()
    {
        try
        {
            IUserZones pTemp = pInterface;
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
            IUserZones pTemp = pInterface;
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
            Debug.WriteLine( "Exception " + exp.Message + " while releasing IUserZones interface of " + GetType() );
        }
# endif
        pInterface = null;
    }
#endif
#endregion

#region IEnumerable Members
    public System.Collections.IEnumerator GetEnumerator()
    {
        return new UserZonesEnumerator( pInterface.GetEnumerator() );
    }

#endregion
#region Declaration of public function GetItem
    public void GetItem(
        int Index,
        out UserZone UserZone
    )
    {
        IUserZone p;
        p = pInterface[( int )Index];
        if( p != null )
        {
            UserZone = new UserZone( p );
        }
        else
        {
            UserZone = null;
        }
    }
#endregion
#region Declaration of public property Count
    public int Count
    {
        get
        {
            return ( pInterface.Count );
        }
    }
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
#region Declaration of public function SaveTemplate
    public void SaveTemplate (
        [In]
        String FileName,
        [In, Optional, DefaultParameterValue( false )]
        bool ToFile
    )
    {
        pInterface.SaveTemplate( FileName, ToFile);
    }
#endregion
#region Declaration of public function RestoreUserZones
    public bool RestoreUserZones()
    {
        return ( pInterface.RestoreUserZones() );
    }
#endregion
#region Declaration of public function Add
    public void Add (
        [In, Optional, DefaultParameterValue( ZONETYPE.TEXT )]
        ZONETYPE Type,
        [In, Optional, DefaultParameterValue( -1 )]
        int Index,
        out UserZone UserZone
    )
    {
    IUserZone objIUserZone;
        objIUserZone = pInterface.Add( Type, Index);
        if( objIUserZone != null )
        {
            UserZone = new UserZone ( objIUserZone );
        }
        else
        {
            UserZone = null;
        }
    }
#endregion
#region Declaration of public function Remove
    public void Remove (
        [In]
        object Item
    )
    {
        object zoneObject;
        UserZone zone = Item as UserZone;
        if( zone != null )
        {
            zoneObject = zone.pInterface;
        }
        else
        {
            zoneObject = Item;
        }
        pInterface.Remove( zoneObject);
    }
#endregion
#region Declaration of public function RemoveAll
    public void RemoveAll()
    {
        pInterface.RemoveAll();
    }
#endregion
#region Declaration of public function ShiftZones
    public void ShiftZones (
        [In]
        ref IPROPOINT Shift
    )
    {
        pInterface.ShiftZones( ref Shift);
    }
#endregion
#region Declaration of public function ScaleZones
    public void ScaleZones (
        [In]
        float Percent
    )
    {
        pInterface.ScaleZones( Percent);
    }
#endregion
#region Declaration of public function ItemByUniqueID
    public void ItemByUniqueID (
        [In]
        int ID,
        out UserZone UserZone
    )
    {
    IUserZone objIUserZone;
        objIUserZone = pInterface.ItemByUniqueID( ID);
        if( objIUserZone != null )
        {
            UserZone = new UserZone ( objIUserZone );
        }
        else
        {
            UserZone = null;
        }
    }
#endregion
#region Declaration of public function SelectAll
    public void SelectAll()
    {
        pInterface.SelectAll();
    }
#endregion
#region Declaration of public function DeselectAll
    public void DeselectAll()
    {
        pInterface.DeselectAll();
    }
#endregion

#region IDisposable Members
    ~UserZones()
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
