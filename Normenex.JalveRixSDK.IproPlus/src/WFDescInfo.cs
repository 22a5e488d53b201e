namespace Normenex.JalveRix.CSDK.IproPlus
{
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using ComEx;
using System.ComponentModel;

public class WFDescInfo
    : IproPlusClass
    , IDisposable
{
#region constructor/desctructor
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal IWFDescInfo pInterface;
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    internal override object IproPlusInterface
    {
        get
        {
            return pInterface;
        }
    }

    internal WFDescInfo( object p )
    {
#if DEBUG
#if !CF
        strStack = null;
#endif
#endif
        pInterface = (IWFDescInfo)p;
#if DEBUG
        CDebugObjects.Debug( this );
#endif
    }
    private void InternalDispose()
    {
        try
        {
            IWFDescInfo pTemp = pInterface;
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
            IWFDescInfo pTemp = pInterface;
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
            Debug.WriteLine( "Exception " + exp.Message + " while releasing IWFDescInfo interface of " + GetType() );
        }
# endif
        pInterface = null;
    }
#endif
#endregion

#region Declaration of public property FriendlyName
    public String FriendlyName
    {
        get
        {
            return ( pInterface.FriendlyName );
        }
        set
        {
            pInterface.FriendlyName = value;
        }
    }
#endregion
#region Declaration of public property FileName
    public String FileName
    {
        get
        {
            return ( pInterface.FileName );
        }
    }
#endregion
#region Declaration of public property Origin
    public WFORIGIN Origin
    {
        get
        {
            return ( pInterface.Origin );
        }
    }
#endregion
#region Declaration of public property StepCount
    public int StepCount
    {
        get
        {
            return ( pInterface.StepCount );
        }
    }
#endregion
#region Declaration of public function PageInWF
    public bool PageInWF(
        [In]
        int PageIndex
    )
    {
        return ( pInterface.PageInWF (PageIndex) );
    }
#endregion
#region Declaration of public property BarcodeCompatible
    public bool BarcodeCompatible
    {
        get
        {
            return ( pInterface.BarcodeCompatible );
        }
    }
#endregion
#region Declaration of public function SetMetaData
    public void SetMetaData (
        [In]
        String Name,
        [In]
        object Value
    )
    {
        pInterface.SetMetaData( Name, Value);
    }
#endregion
#region Declaration of public function GetMetaData
    public object GetMetaData (
        [In]
        String Name
    )
    {
        return ( pInterface.GetMetaData (Name) );
    }
#endregion
#region Declaration of public function QueryWFParam
    public object QueryWFParam (
        [In]
        String Name
    )
    {
        return ( pInterface.QueryWFParam (Name) );
    }
#endregion
#region Declaration of public function QueryStepInfo
    public WFSTEP_TYPE QueryStepInfo (
        [In]
        int StepIndex,
        out bool UserInteractive,
        out String StepIID
    )
    {
        return ( pInterface.QueryStepInfo (StepIndex, out UserInteractive, out StepIID) );
    }
#endregion
#region Declaration of public function PrintBarcode
    public void PrintBarcode()
    {
        pInterface.PrintBarcode();
    }
#endregion
#region Declaration of public function SaveBarcode
    public void SaveBarcode (
        [In, Out]
        ref String FileName
    )
    {
        pInterface.SaveBarcode( ref FileName);
    }
#endregion
#region Declaration of public function QueryInfoTagsSeverity
    public void QueryInfoTagsSeverity (
        out WFSEVERITY WFISeverity
    )
    {
        pInterface.QueryInfoTagsSeverity (out WFISeverity);
    }
#endregion
#region Declaration of public function PageInWFByID
    public bool PageInWFByID(
        [In]
        int UniqueID
    )
    {
        return ( pInterface.PageInWFByID (UniqueID) );
    }
#endregion
#region Declaration of public function GetWFSteps
    public void GetWFSteps(
        out WFSteps Steps
    )
    {
    IWFSteps objIWFSteps;
        objIWFSteps = pInterface.WFSteps;
        if( objIWFSteps != null )
        {
            Steps = new WFSteps ( objIWFSteps );
        }
        else
        {
            Steps = null;
        }
    }
#endregion
#region Declaration of public function GetWFObjects
    public void GetWFObjects(
        out WFObjects Objects
    )
    {
    IWFObjects objIWFObjects;
        objIWFObjects = pInterface.WFObjects;
        if( objIWFObjects != null )
        {
            Objects = new WFObjects ( objIWFObjects );
        }
        else
        {
            Objects = null;
        }
    }
#endregion
#region Declaration of public function GetWFInfoTags
    public void GetWFInfoTags(
        out WFInfoTags InfoTags
    )
    {
    IWFInfoTags objIWFInfoTags;
        objIWFInfoTags = pInterface.WFInfoTags;
        if( objIWFInfoTags != null )
        {
            InfoTags = new WFInfoTags ( objIWFInfoTags );
        }
        else
        {
            InfoTags = null;
        }
    }
#endregion
#region Declaration of public property AvailableWFStepCLSIDs
    public String[] AvailableWFStepCLSIDs
    {
        get
        {
            return ( pInterface.AvailableWFStepCLSIDs );
        }
    }
#endregion
#region Declaration of public function AddWFStep
    public void AddWFStep (
        [In]
        String StepCLSID,
        out WFStep Step
    )
    {
    IWFStep objIWFStep;
        objIWFStep = pInterface.AddWFStep( StepCLSID);
        if( objIWFStep != null )
        {
            Step = new WFStep ( objIWFStep );
        }
        else
        {
            Step = null;
        }
    }
#endregion
#region Declaration of public function AddWFObject
    public void AddWFObject (
        [In]
        String ObjectCLSID,
        out WFObject Object
    )
    {
    IWFObject objIWFObject;
        objIWFObject = pInterface.AddWFObject( ObjectCLSID);
        if( objIWFObject != null )
        {
            Object = new WFObject ( objIWFObject );
        }
        else
        {
            Object = null;
        }
    }
#endregion
#region Declaration of public function Save
    public void Save (
        [In]
        String FileName,
        [In]
        String FriendlyName
    )
    {
        pInterface.Save( FileName, FriendlyName);
    }
#endregion

#region IDisposable Members
    ~WFDescInfo()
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
