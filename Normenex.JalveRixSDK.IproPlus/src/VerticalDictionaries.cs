namespace Normenex.JalveRix.CSDK.IproPlus {
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Diagnostics;
using ComEx;
using System.ComponentModel;

public class VerticalDictionaries
    : IproPlusClass
    , IDisposable
{
#region constructor/desctructor
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    internal IVerticalDictionaries pInterface;
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    internal override object IproPlusInterface
    {
        get
        {
            return pInterface;
        }
    }

    internal VerticalDictionaries( object p )
    {
#if DEBUG
#if !CF
        strStack = null;
#endif
#endif
        pInterface = (IVerticalDictionaries)p;
#if DEBUG
        CDebugObjects.Debug( this );
#endif
    }
    private void InternalDispose()
    {
        try
        {
            IVerticalDictionaries pTemp = pInterface;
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
            IVerticalDictionaries pTemp = pInterface;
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
            Debug.WriteLine( "Exception " + exp.Message + " while releasing IVerticalDictionaries interface of " + GetType() );
        }
# endif
        pInterface = null;
    }
#endif
#endregion

#region IEnumerable Members
    public System.Collections.IEnumerator GetEnumerator()
    {
        return new VerticalDictionaryEnumerator( pInterface.GetEnumerator() );
    }

#endregion
#region Declaration of public function GetItem
    public void GetItem(
        object Index,
        out VerticalDictionary VerticalDictionary 
    )
    {
        IVerticalDictionary p;
        p = pInterface[( object )Index];
        if( p != null )
        {
            VerticalDictionary = new VerticalDictionary( p );
        }
        else
        {
            VerticalDictionary = null;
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
#region Declaration of public function EnableAll
    public void EnableAll()
    {
        pInterface.EnableAll();
    }
#endregion
#region Declaration of public function DisableAll
    public void DisableAll()
    {
        pInterface.DisableAll();
    }
#endregion

#region IDisposable Members
    ~VerticalDictionaries()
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
