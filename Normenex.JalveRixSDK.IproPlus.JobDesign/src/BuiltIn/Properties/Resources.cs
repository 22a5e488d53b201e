/*
 * The resources the job items read. Script is the starting C# script of
 * a new ScriptedJobItem: one class derived from the custom JobItem base of the OCR service. The
 * Resource* classes hold the category, description and display name texts of the UserInterface
 * item's properties, named after their keys.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// Returns a complete C# source text whose lines end in CRLF. Its ScriptJobItem overrides
        /// all five events, and Run raises Done only when a handler is attached. Ping does nothing.
        /// GetResult reports the private error field, which the template never sets, so Error comes
        /// out 0, and the other three outputs are null.
        /// </summary>
        internal static string Script
        {
            get
            {
                // A line added to the template needs its own trailing \r\n; without it, that line
                // joins the next one in the returned text.
                return
"using System;\r\n" +
"using Normenex.JalveRix.CSDK.IproPlus;\r\n" +
"\r\n" +
"public class ScriptJobItem : JobItem\r\n" +
"{\r\n" +
"    private int error;\r\n" +
"\r\n" +
"    public override event DoneDelegate Done;\r\n" +
"    public override event NewObjectDelegate NewObject;\r\n" +
"    public override event ProgressDelegate Progress;\r\n" +
"    public override event NeedResultDelegate NeedResult;\r\n" +
"    public override event NeedParentDelegate NeedParent;\r\n" +
"\r\n" +
"    public override void Run()\r\n" +
"    {\r\n" +
"        // XElement holds this job item's XML, Engine and Document the engine and the document.\r\n" +
"        if (Done != null)\r\n" +
"            Done();\r\n" +
"    }\r\n" +
"\r\n" +
"    public override void Ping(bool KickIdle, int TimeOutMilSec)\r\n" +
"    {\r\n" +
"    }\r\n" +
"\r\n" +
"    public override void GetResult(out int Error, out int[] HRESULTs, out string[,] Errors, out string ResponseFile)\r\n" +
"    {\r\n" +
"        Error = error;\r\n" +
"        HRESULTs = null;\r\n" +
"        Errors = null;\r\n" +
"        ResponseFile = null;\r\n" +
"    }\r\n" +
"}\r\n";
            }
        }
    }

    /// <summary>
    /// Each constant name is its text with the spaces removed, e.g. RecommendedAdditionalFeatures
    /// for "Recommended Additional Features".
    /// </summary>
    internal static class ResourceCategory
    {
        public const string Input = "Input";
        public const string RecommendedAdditionalFeatures = "Recommended Additional Features";
    }

    /// <summary>
    /// Each key is JobItemsUserInterface followed by a suffix kept exactly as written, so
    /// JobItemsUserInterfaceinput keeps its lowercase i. Lookups by name must match it.
    /// </summary>
    internal static class ResourceDisplayName
    {
        public const string JobItemsUserInterfaceinput = "Input";
        public const string JobItemsUserInterfaceRestricttoForms = "Restrict to Forms";
        public const string JobItemsUserInterfaceWaitForAllReadingSessions = "Wait for All Reading Sessions";
        public const string JobItemsUserInterfaceOptions = "Options";
        public const string JobItemsUserInterfaceReaderSpecificConfig = "Reader Specific Config";
        public const string JobItemsUserInterfaceFieldIDMapping = "Field ID Mapping";
        public const string JobItemsUserInterfaceInitialRecognition = "Initial Recognition";
        public const string JobItemsUserInterfaceOverridableFeatures = "Overridable Features";
    }

    /// <summary>
    /// The keys and texts are the same as in ResourceDisplayName, so each description repeats its
    /// display name. Changing a label in one class leaves the other as it was.
    /// </summary>
    internal static class ResourceDescription
    {
        public const string JobItemsUserInterfaceinput = "Input";
        public const string JobItemsUserInterfaceRestricttoForms = "Restrict to Forms";
        public const string JobItemsUserInterfaceWaitForAllReadingSessions = "Wait for All Reading Sessions";
        public const string JobItemsUserInterfaceOptions = "Options";
        public const string JobItemsUserInterfaceReaderSpecificConfig = "Reader Specific Config";
        public const string JobItemsUserInterfaceFieldIDMapping = "Field ID Mapping";
        public const string JobItemsUserInterfaceInitialRecognition = "Initial Recognition";
        public const string JobItemsUserInterfaceOverridableFeatures = "Overridable Features";
    }
}
