namespace Normenex.JalveRix.CSDK.IproPlus {
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using ComEx;
using System.ComponentModel;



public class VerticalDictionary
    : IproPlusClass
    , IDisposable
{
#region constructor/desctructor
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    internal IVerticalDictionary pInterface;
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    internal override object IproPlusInterface
    {
        get
        {
            return pInterface;
        }
    }

    internal VerticalDictionary( object p )
    {
#if DEBUG
#if !CF
        strStack = null;
#endif
#endif
        pInterface = (IVerticalDictionary)p;
#if DEBUG
        CDebugObjects.Debug( this );
#endif
    }
    private void InternalDispose()
    {
        try
        {
            IVerticalDictionary pTemp = pInterface;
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
            IVerticalDictionary pTemp = pInterface;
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
            Debug.WriteLine( "Exception " + exp.Message + " while releasing IVerticalDictionary interface of " + GetType() );
        }
# endif
        pInterface = null;
    }
#endif
#endregion

#region Declaration of public property Language
    public LANGUAGES Language
    {
        get
        {
            return ( pInterface.Language );
        }
    }
#endregion
#region Declaration of public property Name
    public String Name
    {
        get
        {
            return ( pInterface.Name );
        }
    }
#endregion
#region Declaration of public property Enabled
    public Boolean Enabled
    {
        get
        {
            return( pInterface.Enabled );
        }
        set
        {
            pInterface.Enabled = value;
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
#region Declaration of public property NameID
    public int NameID
    {
        get
        {
            return ( pInterface.NameID );
        }
    }
#endregion

#region IDisposable Members
    ~VerticalDictionary()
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
