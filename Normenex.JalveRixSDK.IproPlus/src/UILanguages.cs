namespace Normenex.JalveRix.CSDK.IproPlus {
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Diagnostics;
using ComEx;
using System.ComponentModel;

public class UILanguages
    : IproPlusClass
    , IDisposable
{
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal IUILanguages pInterface;
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    internal override object IproPlusInterface
    {
        get
        {
            return pInterface;
        }
    }

#region constructor/desctructor
    internal UILanguages( object p )
    {
#if DEBUG
#if !CF
        strStack = null;
#endif
#endif
        pInterface = (IUILanguages)p;
#if DEBUG
        CDebugObjects.Debug( this );
#endif
    }
    private void InternalDispose()
    {
        try
        {
            IUILanguages pTemp = pInterface;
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
            IUILanguages pTemp = pInterface;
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
            Debug.WriteLine( "Exception " + exp.Message + " while releasing IUILanguages interface of " + GetType() );
        }
# endif
        pInterface = null;
    }
#endif
#endregion

#region IEnumerable Members
    public IEnumerator GetEnumerator()
    {
        return new UILanguagesEnumerator( pInterface.GetEnumerator() );
    }

#endregion
#region Declaration of public function GetItem
    public void GetItem(
        int Index,
        out UILanguage UILanguage
    )
    {
        IUILanguage p;
        p = pInterface[( int )Index];
        if( p != null )
        {
            UILanguage = new UILanguage( p );
        }
        else
        {
            UILanguage = null;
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

#region IDisposable Members
    ~UILanguages()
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
