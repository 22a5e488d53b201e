/*
 * Defines a test job item shown with TestJobItemDesigner, and a client whose OnDone callback takes
 * a finished job's results by ID, removes that job from the shared Jobs map, converts the raw
 * start errors, runtime errors, error descriptions and response files into an OPServiceMessage and
 * passes it to the job's EvaluateResults.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System.ComponentModel;

    using Normenex.JalveRix.CSDK.IproPlus.JobService;

    /// <summary>
    /// Test job item definition.
    /// </summary>
    [Designer(typeof(TestJobItemDesigner))]
    public class TestJobItem : JobItem
    {
        /// <summary>
        /// Initializes a new instance of the TestJobItem class.
        /// </summary>
        public TestJobItem() : base()
        {
            // Replaces the clsid inherited from JobItem with a fixed text for this test item.
            this.clsid = "It will fail:):):)!";
        }

        /// <summary>
        /// Gets or sets the test flag.
        /// </summary>
        public bool Test
        {
            get;
            set;
        }
    }

    public class JobServiceClient
    {
        public Normenex.JalveRix.CSDK.IproPlus.OCRService Service;
        public System.Collections.Generic.Dictionary<string, Job> Jobs;

        public void OnDone(string ID, int StartError, System.Array StartErrors, System.Array RuntimeErrors, System.Array RuntimeErrorDescriptions, System.Array ResponseXMLFiles)
        {
            Job job = null;

            // Lookup and removal share one lock, so for a given ID only one call gets the job; an
            // unknown or repeated ID leaves job null and its results are dropped.
            lock (Jobs)
            {
                Jobs.TryGetValue(ID, out job);
                Jobs.Remove(ID);
            }

            if (job != null)
            {
                OPServiceMessage m = new OPServiceMessage();
                m.StartError = StartError;
                // A null StartErrors stays null; any other array must be an int[] or the cast
                // throws.
                m.StartErrors = (int[])StartErrors;
                if (RuntimeErrors != null)
                {
                    m.RuntimeErrors = new int[RuntimeErrors.GetLength(0)][];
                    for (int i = 0; i < RuntimeErrors.GetLength(0); ++i)
                        m.RuntimeErrors[i] = (int[])RuntimeErrors.GetValue(i);
                    if (RuntimeErrorDescriptions != null)
                    {
                        // Descriptions are converted only when RuntimeErrors is not null; a null
                        // table for an error leaves its entry null.
                        m.RuntimeErrorDescriptions = new string[RuntimeErrorDescriptions.GetLength(0)][][];
                        for (int i = 0; i < RuntimeErrorDescriptions.GetLength(0); ++i)
                        {
                            string[,] ed = (string[,])RuntimeErrorDescriptions.GetValue(i);
                            if (ed != null)
                            {
                                // Each two-dimensional table is transposed: for 2 rows by 3
                                // columns, entry i gets 3 arrays of 2 strings, and [i][1] holds
                                // ed[0,1] then ed[1,1].
                                m.RuntimeErrorDescriptions[i] = new string[ed.GetLength(1)][];
                                for (int j = 0; j < ed.GetLength(1); ++j)
                                {
                                    m.RuntimeErrorDescriptions[i][j] = new string[ed.GetLength(0)];
                                    for (int k = 0; k < ed.GetLength(0); ++k)
                                        m.RuntimeErrorDescriptions[i][j][k] = ed[k, j];
                                }
                            }
                        }
                    }
                }
                m.ResponseXML = (string[])ResponseXMLFiles;
                job.EvaluateResults(m);
            }
        }
    }
}
