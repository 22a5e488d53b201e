/*
 * The class ids of work-flow steps and objects (WFStep.ClassID,
 * WFObject.ClassID) and the names of their parameters (WFPARAMETER.Name) that the job designer
 * reads when it imports a work flow.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    public static class WFStepCLSIDs
    {
        public const string CLSID_LoadImage = "{51B27DEF-8481-43D5-B1C1-54FBD46E832B}";
        public const string CLSID_LoadCameraImage = "{0CC71E01-CA6B-4965-81EB-2F768864BA77}";
        public const string CLSID_RecognizeImage = "{99306876-3353-49B8-9B4F-4736692B8695}";
        public const string CLSID_ZoneImage = "{257F8E9B-D46A-46B4-B062-0988869A9257}";
        public const string CLSID_MarkText = "{FA27B49A-2E8D-406F-ADAB-F2CFE7F00E8C}";
        public const string CLSID_ProofReadPage = "{261C5982-E908-4740-9671-E20B4F874AEC}";
        public const string CLSID_ClassifyPage = "{80AC7635-09B3-43B1-B59E-F6ED6796227B}";
        public const string CLSID_SavePages = "{DC8E4D05-3204-42CD-AF01-C1E4D473FDFE}";
    }

    public static class WFObjectCLSIDs
    {
        public const string CLSID_FileName = "{43D3B65D-6A8C-447E-BC7E-76268B3B6EEC}";
    }

    public static class WFObjectParameters
    {
        public const string OP_FO_FILENAME = "OP_FO_FILENAME";
    }

    public static class WFStepParameters
    {
        public const string SP_EXP_FILENAMEOUT = "SP_EXP_FILENAMEOUT";
        public const string SP_EXP_CONVERTERNAME = "SP_EXP_CONVERTERNAME";
    }
}
