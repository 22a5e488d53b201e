/*
 * Declares the COM interfaces of the engine's workflow handler and the objects it hands out:
 * IWFHandler, which builds, loads and runs a workflow, and its outgoing interface
 * IWFHandlerEvents; IWFDescInfo, the description of a workflow with its steps, objects and
 * information tags; IWFObject and IWFInfoTag with the IWFInfoTags collection; and IWFProgress,
 * which carries no members of its own and is used only through its two connection points
 * (IWFProgressEvents and IWFStepProgressEvents). Strings cross as BSTR, booleans as VARIANT_BOOL
 * and object values as VARIANT.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    /// <summary>
    /// interface IWFHandler
    /// Creates, loads, saves and runs a workflow, and holds its temporary and workflow parameters.
    /// </summary>
    [ComImport, Guid("4962D611-799D-4BB8-A338-8AAA568B82D6"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IWFHandler
    {
        bool Running { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        IWFDescInfo WFDescInfo { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IWFProcInfo WFProcInfo { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int WFHOption { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void SetTempParam([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In, MarshalAs(UnmanagedType.VariantBool)] bool ForceUse);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetTempParam([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearTempParams();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void SetWFParam([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetWFParam([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// WFType is a plain int here, and the two link types are interface IDs in text form.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void CreateWF([In] int WFType, [In, MarshalAs(UnmanagedType.BStr)] string InLinkTypeIID, [In, MarshalAs(UnmanagedType.BStr)] string OutLinkTypeIID);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        IWFDescInfo FinalizeWF([In, MarshalAs(UnmanagedType.VariantBool)] bool ApplyTempParams);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        IWFDescInfo LoadWF([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveWF([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        IWFProcInfo StartWorkflow([In, MarshalAs(UnmanagedType.VariantBool)] bool SyncMode, [In] WFPROCMODE procMode);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        void StopWorkflow();
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        void PauseWorkflow([In, MarshalAs(UnmanagedType.VariantBool)] bool SyncMode);
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        void UIStepIntervention([In] int StepIndex, [In] UISTEP_IVMODE Mode);
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        void AddPagesByState([In] int PageStateFlagSet, [In] int PageStateFlagNotSet);
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        void AddPageByIndex([In] int PageIndex);
        /// <summary>
        /// Both arguments are VARIANTs; ImgPageList may be left out.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void AddWFInput([In, MarshalAs(UnmanagedType.Struct)] object InputObj, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ImgPageList);
        [DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
        void AddWFOutput([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string ConverterName);
        [DispId(22), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool QueryStepSupport([In, MarshalAs(UnmanagedType.BStr)] string clsid, [In, MarshalAs(UnmanagedType.BStr)] string IID);
        [DispId(23), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAllWFObjects();
        IWFProgress WFProgress { [DispId(24), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IntPtr WindowHandle { [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(26), MethodImpl(MethodImplOptions.InternalCall)]
        IWFDescInfo CreateNewWF();
    }

    /// <summary>
    /// interface IWFHandlerEvents
    /// Outgoing interface of the workflow handler, implemented by WFHandler.IWFHandlerEventsClass
    /// and reached through the handler's connection point.
    /// </summary>
    [ComImport, Guid("4F5E4839-EC91-4917-AD60-58C5530AE901"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((short) 256)]
    internal interface IWFHandlerEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void FireWorkflowBegin([In] IWFHandler Handler);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void FireWorkflowEnd([In] IWFHandler Handler);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void FireWorkflowInfo([In] IWFHandler Handler, [In] WFSEVERITY Severity, [In] IWFInfoTag Info);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void FireEnterInteractiveMode([In] IWFHandler Handler, [In] int StepIndex);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void FireLeaveInteractiveMode([In] IWFHandler Handler, [In] int StepIndex);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void FireNewWorkflowObject([In] IWFHandler Handler, [In] IWFObject Object, [In] int StepIndex);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void FireWorkflowStateChanged([In] IWFHandler Handler, [In] WFEXEC_STATE State);
    }

    /// <summary>
    /// interface IWFObject
    /// One workflow object, with a string-keyed default property for its named values.
    /// </summary>
    [ComImport, Guid("48FF4C28-51D7-4833-B933-0CB820535419"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IWFObject
    {
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        int UniqueID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        bool Hidden { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        /// <summary>
        /// A SAFEARRAY of VT_RECORD elements, so WFPARAMETER must keep the native layout.
        /// </summary>
        WFPARAMETER[] Parameters { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_RECORD)] get; }
        object this[[In, MarshalAs(UnmanagedType.BStr)] string Name] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        string ClassID { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// interface IWFProgress
    /// Declares no members: the WFProgress wrapper only queries it for IConnectionPointContainer
    /// and subscribes to IWFProgressEvents and IWFStepProgressEvents.
    /// </summary>
    [ComImport, Guid("93FD5D14-56D8-418F-89DF-9B0C6883ECC9"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IWFProgress
    {
    }

    /// <summary>
    /// interface IWFInfoTag
    /// One information, warning or error message raised while a workflow runs, with the object and
    /// step it concerns.
    /// </summary>
    [ComImport, Guid("87658D93-F624-4730-9647-F76EA377361C"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IWFInfoTag
    {
        string InfoText { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        string InfoToken { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        int Code { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        WFSEVERITY Severity { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int UniqueID { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IWFObject WFObject { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IWFStep WFStep { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface IWFInfoTags
    /// Collection of information tags, reached by position or by enumeration.
    /// </summary>
    [ComImport, Guid("5D53386B-F921-456E-BB24-2414EE48F7C5"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IWFInfoTags
    {
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        IEnumerator GetEnumerator();
        IWFInfoTag this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// interface IWFDescInfo
    /// Describes one workflow: its name and origin, its steps, objects and information tags, its
    /// metadata and its barcode, and which pages it covers.
    /// </summary>
    [ComImport, Guid("496464AE-4C14-420C-A150-2419AE94A046"), TypeLibType((short) 0x10c0), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IWFDescInfo
    {
        string FriendlyName { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string FileName { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        WFORIGIN Origin { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        int StepCount { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool PageInWF([In] int PageIndex);
        bool BarcodeCompatible { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; }
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void SetMetaData([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMetaData([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object QueryWFParam([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Returns the step's type and fills whether it is interactive and its interface ID in
        /// text form.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        WFSTEP_TYPE QueryStepInfo([In] int StepIndex, [MarshalAs(UnmanagedType.VariantBool)] out bool UserInteractive, [MarshalAs(UnmanagedType.BStr)] out string StepIID);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void PrintBarcode();
        /// <summary>
        /// FileName is in/out: the engine may give back the name it actually wrote.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveBarcode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string FileName);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void QueryInfoTagsSeverity(out WFSEVERITY WFISeverity);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool PageInWFByID([In] int UniqueID);
        IWFSteps WFSteps { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IWFObjects WFObjects { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] get; }
        IWFInfoTags WFInfoTags { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] get; }
        string[] AvailableWFStepCLSIDs { [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] get; }
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        IWFStep AddWFStep([In, MarshalAs(UnmanagedType.BStr)] string StepCLSID);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        IWFObject AddWFObject([In, MarshalAs(UnmanagedType.BStr)] string ObjectCLSID);
        [DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
        void Save([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string FriendlyName);
    }
}
