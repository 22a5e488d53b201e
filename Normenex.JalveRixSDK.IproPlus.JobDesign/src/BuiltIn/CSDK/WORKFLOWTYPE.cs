namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK
{
    /// <summary>
    /// Workflow types issued by the builtin engine.
    /// </summary>
    [System.Flags]
    public enum WORKFLOWTYPE
    {
        /// <summary>
        /// Default runtime value
        /// </summary>
        CWFF_UNKNOWN = 0x0,

        /// <summary>
        /// Image loading stage
        /// </summary>
        CWFF_LOADIMG = 0x4,

        /// <summary>
        /// Document is ready for processing
        /// </summary>
        CWFF_RECOGNIZE = 0x20,

        /// <summary>
        /// Document is ready for export
        /// </summary>
        CWFF_EXPORTDOC = 0x80,

        /// <summary>
        /// Document is ready for zoning
        /// </summary>
        CWFF_ZONEIMG = 0x10
    }
}
