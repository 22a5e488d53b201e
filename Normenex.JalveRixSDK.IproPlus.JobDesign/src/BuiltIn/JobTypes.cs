/*
 * The state of a job in the designer, the executor that runs it and the
 * results message a finished run hands back (one start error for the job, and per job item, in the
 * order of the job XML, a start error, run-time errors with their what/where/with texts and the
 * response XML file).
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System.ComponentModel;

    public enum JOBSTATE
    {
        VALID,
        INVALID,
        RUNNING,
        DISABLED
    }

    public enum JOBLAUNCHER
    {
        /// <summary>The OCR service on this machine.</summary>
        LOCAL = 0,
        /// <summary>The conversion server named by the job's end point.</summary>
        SERVER = 1
    }

    public class OPServiceMessage
    {
        public int StartError;
        public int[] StartErrors;
        public int[][] RuntimeErrors;
        public string[][][] RuntimeErrorDescriptions;
        public string[] ResponseXML;
    }
}
