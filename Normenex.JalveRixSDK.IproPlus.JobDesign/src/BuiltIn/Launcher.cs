/*
 * Starts, cancels and finishes a job run for the executor the job names.
 * SetupJob clears the job's old results, captures the caller's synchronization context, builds the
 * job XML with real file names and records the order of its job items. A server run goes through
 * JalveRixServerLauncher; a local run hands the XML to the OCR service on this machine, whose Done
 * event reaches JobServiceClient.OnDone. EvaluateResults puts a finished run's results on the job
 * items, on the captured context, and ends the RUNNING state.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Xml.Linq;
    using System.Xml.XPath;
    using Normenex.JalveRix.CSDK.IproPlus;

    internal static class Launcher
    {
        /// <summary>
        /// Local runs in flight, keyed by the OCR service's job id; shared with the client whose
        /// OnDone takes each run out when it ends.
        /// </summary>
        private static readonly Dictionary<string, Job> localjobs = new Dictionary<string, Job>();

        private static JobServiceClient client;

        internal static void Launch(Job job)
        {
            if (job.JobLauncher == JOBLAUNCHER.SERVER)
            {
                JalveRixServerLauncher.Launch(job);
                return;
            }

            string error;
            XDocument document;
            SetupJob(job, out error, out document);
            try
            {
                JobServiceClient service = Client();
                lock (localjobs)
                {
                    job.messageid = service.Service.Execute(document.ToString());
                    localjobs.Add(job.messageid, job);
                }
            }
            catch
            {
                Cancel(job);
                throw;
            }
        }

        private static JobServiceClient Client()
        {
            lock (localjobs)
            {
                if (client == null)
                {
                    JobServiceClient created = new JobServiceClient() { Service = new OCRService(), Jobs = localjobs };
                    created.Service.add_Done(created.OnDone);
                    client = created;
                }
                return client;
            }
        }

        /// <summary>
        /// Prepares a run: the job and its items lose their old results, the job turns RUNNING and
        /// document is the job XML whose JobItem elements give the order of the results.
        /// </summary>
        internal static void SetupJob(Job job, out string error, out XDocument document)
        {
            error = "";
            job.synchronizationcontext = SynchronizationContext.Current;
            job.CleanErrors();
            int? inputfileindex = null;
            int? outputfileindex = null;
            int? xmlfileindex = null;
            document = (XDocument)job.InputXMLContainer(ref inputfileindex, ref outputfileindex, ref xmlfileindex);
            job.jobitems = document.Root.XPathSelectElements(".//JobItem").Select(element => element.Attribute("id").Value).ToList();
            job.JobState = JOBSTATE.RUNNING;
        }

        /// <summary>
        /// Stops a run, if one is going on, without reporting results; the job leaves RUNNING.
        /// </summary>
        internal static void Cancel(Job job)
        {
            if (job.JobLauncher == JOBLAUNCHER.SERVER)
                JalveRixServerLauncher.Cancel(job);
            else
            {
                bool running = false;
                lock (localjobs)
                {
                    if (!string.IsNullOrEmpty(job.messageid) && localjobs.ContainsKey(job.messageid))
                    {
                        localjobs.Remove(job.messageid);
                        running = true;
                    }
                }
                if (running)
                    client.Service.Cancel(job.messageid);
            }
            job.messageid = null;
            if (job.JobState == JOBSTATE.RUNNING)
                job.JobState = JOBSTATE.VALID;
        }

        /// <summary>
        /// Puts the results of a finished run on the job and its items and ends the run; runs on
        /// the context the run was started from when there is one.
        /// </summary>
        internal static void EvaluateResults(this Job job, OPServiceMessage message)
        {
            SendOrPostCallback finish = state =>
            {
                job.messageid = null;
                job.Evaluate(message);
                job.JobState = JOBSTATE.VALID;
            };
            SynchronizationContext context = job.synchronizationcontext;
            if (context != null)
                context.Post(finish, null);
            else
                finish(null);
        }

        internal static void AddMetaData(Job job, NativeActivityMetadata metadata)
        {
            if (job.JobLauncher == JOBLAUNCHER.SERVER)
                JalveRixServerLauncher.AddMetaData(job, metadata);
        }
    }
}
