/*
 * Runs recognition jobs on a remote conversion server and turns the results into a message for
 * Launcher. Launch builds the request with ProcessInput, uploads the request XML and every
 * referenced input file, starts the job and hands the descriptor to a thread-pool thread whose
 * Listen polls the status. When polling ends, Process downloads the results and groups them by
 * document. ProcessOutput then rewrites server-side paths in each response to the caller's paths,
 * copies output files and collects errors before Launcher.EvaluateResults is called. The static
 * jobs map, keyed by the server's message id, is shared by Launch, Process and Cancel, and
 * whichever of Process or Cancel removes an entry first owns its cleanup.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.Xml.XPath;
using Normenex.JalveRix.CSDK.IproPlus;
using Normenex.JalveRix.Server.ClientBase;
using Normenex.JalveRix.Server.ConversionServiceMeta;


internal static class JalveRixServerLauncher
{
    /// <summary>
    /// Error code this class assigns to failures it detects itself: a failed job, a download count
    /// mismatch, a missing or unreadable response, or an exception while mapping one item's
    /// results.
    /// </summary>
    private const int OpenFailedError = -2147171315;

    /// <summary>
    /// FileType tags sent in each FileDescription; Process compares the tags returned by
    /// GetJobDataDescription with ResponseXmlFileType to tell response documents from other result
    /// files.
    /// </summary>
    private const int InputFileType = 1;
    private const int FormTemplateFileType = 9;
    private const int RequestXmlFileType = 10;
    private const int ResponseXmlFileType = 11;
    private const int InitAnnotationFileType = 12;
    private const int ClassificationProjectFileType = 13;

    /// <summary>
    /// Hooks certificate validation for the whole process; this handler accepts a server
    /// certificate only when the standard check reported no policy errors.
    /// </summary>
    static JalveRixServerLauncher()
    {
        ServicePointManager.ServerCertificateValidationCallback += delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        };
    }
    /// <summary>
    /// Jobs in flight, keyed by the message id from CreateJob; every access takes lock(jobs).
    /// Launch adds the entry before uploading, so Cancel can reach a job that is still being
    /// prepared.
    /// </summary>
    internal static Dictionary<string, JobDescriptor> jobs = new Dictionary<string, JobDescriptor>();

	/// <summary>
	/// Per-job state shared by the launching thread, the polling thread and Cancel.
	/// </summary>
	internal class JobDescriptor
	{
        /// <summary>
        /// Set by Cancel while it holds the descriptor's lock; Listen checks it under the same lock
        /// before each status query.
        /// </summary>
        internal bool cancelled;

        internal Job job;
        /// <summary>
        /// Request document from Launcher.SetupJob; ProcessInput works on a copy, and ProcessOutput
        /// reads this unmodified original.
        /// </summary>
        internal XDocument document;
        /// <summary>
        /// Unique temporary folder for the uploaded request XML and every downloaded file; Process
        /// or Cancel deletes it.
        /// </summary>
        internal string directory;
        internal IClient client;

        /// <summary>
        /// Last status from the server, read by Process; Listen replaces it with a Failed status if
        /// polling throws.
        /// </summary>
        internal JobInfo jobinfo;

        /// <summary>
        /// Polls every 500 ms until the job reaches a final state, is cancelled or the client
        /// throws, then always passes the id to Process. If Cancel ran, it has already removed the
        /// id from jobs, so Process returns without reporting.
        /// </summary>
        internal void Listen()
        {
            try
            {
                bool processed = false;
                while (!processed)
                {
                    // The descriptor lock keeps a status query and Cancel's CancelJob call from
                    // overlapping; the sleep runs outside the lock so Cancel can take it between
                    // polls.
                    lock (this)
                    {
                        if (cancelled) break;

                        jobinfo = this.client.GetJobInfo(job.messageid);
                        switch (jobinfo.State)
                        {
                            case Normenex.JalveRix.Server.CommonMeta.JobState.Succeeded:
                            case Normenex.JalveRix.Server.CommonMeta.JobState.Failed:
                            case Normenex.JalveRix.Server.CommonMeta.JobState.Aborted:
                            case Normenex.JalveRix.Server.CommonMeta.JobState.Completed:
                                processed = true;
                                break;
                        }

                        if (processed) break;
                    }

                    Thread.Sleep(500);
                }
            }
            catch
            {
                // Any exception, including one from GetJobInfo, is reported as a failed job, which
                // Process turns into OpenFailedError.
                this.jobinfo = new JobInfo() { State = Normenex.JalveRix.Server.CommonMeta.JobState.Failed };
            }
            finally
            {
                Process(job.messageid);
            }
        }

    }

    /// <summary>
    /// Prepares and starts one server job and returns once it is running; results arrive later
    /// through Listen and Process. Any exception calls Launcher.Cancel and is rethrown to the
    /// caller.
    /// </summary>
    internal static void Launch(Job job)
    {
        string error = "";
        JobDescriptor descriptor = new JobDescriptor() { job = job };
        Launcher.SetupJob(job, out error, out descriptor.document);
        // A fresh GUID folder under the temp path keeps concurrent jobs from sharing files.
        descriptor.directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        try
        {
            // Without a user name the client gets the end point alone; otherwise the stored
            // password is decrypted and passed along with the user name and domain.
            if (string.IsNullOrEmpty(job.JalveRixServiceUserName))
                descriptor.client = new Client(job.JalveRixServiceEndPoint);
            else
                descriptor.client = new Client(job.JalveRixServiceEndPoint, job.JalveRixServiceUserName, (string)PasswordConverter.Decrypt(job.JalveRixServiceSecurePassword, true), job.JalveRixServiceDomain);

            // The returned message id names the job in every later client call and is its key in
            // jobs.
            job.messageid = descriptor.client.CreateJob(200, "", "", "");
            lock (jobs)
            {
                jobs.Add(job.messageid, descriptor);
            }

            Directory.CreateDirectory(descriptor.directory);

            List<FileDescription> filedescriptions = new List<FileDescription>();
            List<string> inputfiles = new List<string>();
            XDocument resultdocument = null;
            // ProcessInput fills inputfiles and filedescriptions in step, starting at FileIndex 1,
            // and returns a copy of the request with OutputXML names added.
            ProcessInput(descriptor, inputfiles, filedescriptions, out resultdocument);

            string outputxml = Path.Combine(descriptor.directory, Guid.NewGuid().ToString() + ".xml");
            resultdocument.Save(outputxml);
            // The request XML goes first, at FileIndex 0, which ProcessInput leaves free;
            // inserting into both lists keeps list position equal to FileIndex.
            inputfiles.Insert(0, outputxml);
            filedescriptions.Insert(0, new FileDescription() { FileIndex = 0, FileType = RequestXmlFileType });

            // One upload URL is requested per file and URL i receives file i, so inputfiles and
            // filedescriptions must stay in the same order.
            IEnumerable<string> uploadurls = descriptor.client.GetUploadUrls(job.messageid, inputfiles.Count);
            Parallel.For(0, inputfiles.Count, i =>
            {
                descriptor.client.UploadFile(uploadurls.ElementAt(i), inputfiles[i]);
            });

            JobDataDescription jobdatadescription = new JobDataDescription();
            jobdatadescription.FileDescriptions = filedescriptions.ToArray();

            descriptor.client.SetJobDataDescription(job.messageid, jobdatadescription);
            // A Cancel that ran while the job was being prepared leaves the folder to Launch.
            lock (descriptor)
            {
                if (descriptor.cancelled)
                {
                    try { Directory.Delete(descriptor.directory, true); }
                    catch { }
                    return;
                }
                descriptor.client.StartJob(job.messageid, 86400, Normenex.JalveRix.Server.CommonMeta.JobPriority.Normal, null);
            }

            // Polling runs on a thread-pool thread, so Launch returns as soon as the job has
            // started.
            ThreadPool.QueueUserWorkItem(o => descriptor.Listen());
        }
        catch (Exception ex)
        {
            Launcher.Cancel(job);
            throw ex;
        }
    }

    /// <summary>
    /// Builds the request for the server from a copy of the descriptor's document and lists every
    /// file to upload. Each JobItem is one document whose DocumentId is its position: first its
    /// Input files, then an optional SP_ATM_TEMPFILENAME file, then an optional SP_CLS_PROJECT
    /// file. For example, an item with two inputs and a .ftl temp file followed by an item with one
    /// input gives FileIndex 1 and 2 (document 0 inputs), 3 (document 0 form template) and 4
    /// (document 1 input).
    /// </summary>
    internal static void ProcessInput(JobDescriptor descriptor, List<string> inputfiles, List<FileDescription> filedescriptions, out XDocument modifieddocument)
    {
        int fileindex = 1;
        int docid = 0;
        modifieddocument = new System.Xml.Linq.XDocument(descriptor.document);
        foreach (XElement el in modifieddocument.Root.XPathSelectElements(".//JobItem"))
        {
            foreach (XAttribute attrib in el.XPathEvaluate(".//Input/@value").Cast<XAttribute>())
            {
                inputfiles.Add(attrib.Value);
                filedescriptions.Add(new FileDescription() { FileIndex = fileindex++, FileType = InputFileType, DocumentId = docid });
            }

            XAttribute tempfile = el.XPathEvaluate(".//Parameter[@parametername = \"SP_ATM_TEMPFILENAME\"]/@value").Cast<XAttribute>().FirstOrDefault();
            if (tempfile != null)
            {
                inputfiles.Add(tempfile.Value);
                // Only a .ftl extension, in any case, marks a form template; any other temp file
                // is sent as an initial annotation file.
                int filetype = Path.GetExtension(tempfile.Value).ToLower() == ".ftl" ? FormTemplateFileType : InitAnnotationFileType;
                filedescriptions.Add(new FileDescription() { FileIndex = fileindex++, FileType = filetype, DocumentId = docid });
            }

            XAttribute projectfile = el.XPathEvaluate(".//Parameter[@parametername = \"SP_CLS_PROJECT\"]/@value").Cast<XAttribute>().FirstOrDefault();
            if (projectfile != null)
            {
                inputfiles.Add(projectfile.Value);
                filedescriptions.Add(new FileDescription() { FileIndex = fileindex++, FileType = ClassificationProjectFileType, DocumentId = docid });
            }

            XAttribute outputattrib = el.XPathEvaluate(".//OutputXML/@value").Cast<XAttribute>().FirstOrDefault();
            // An item without an OutputXML gets one with a random file name, added only to the
            // copy sent to the server. ProcessOutput reads the original document, so it saves a
            // response only where the original item named an OutputXML.
            if (outputattrib == null)
            {
                XElement outputxml = new XElement("OutputXML");
                outputxml.Add(new XAttribute("type", "string"));
                outputxml.Add(new XAttribute("value", Guid.NewGuid().ToString() + ".xml"));
                el.Add(outputxml);
            }

            docid++;
        }
    }

    /// <summary>
    /// Turns a finished job into an OPServiceMessage for Launcher.EvaluateResults and removes its
    /// temporary folder. Taking the descriptor out of jobs under the lock lets only one caller
    /// process a job; an unknown id, or one Cancel already removed, returns without reporting.
    /// </summary>
    internal static void Process(string id)
    {
        JobDescriptor descriptor = null;

        if (string.IsNullOrEmpty(id)) return;
        lock (jobs)
        {
            if (jobs.TryGetValue(id, out descriptor))
                jobs.Remove(id);
        }

        if (descriptor == null) return;

        OPServiceMessage message = new OPServiceMessage();

        try
        {
            Dictionary<int, List<string>> downloadedfiles = new Dictionary<int, List<string>>();
            Dictionary<int, XDocument> downloadedxmls = new Dictionary<int, XDocument>();

            // Failed maps to OpenFailedError and Succeeded downloads the results; Aborted and
            // Completed leave the message untouched, so EvaluateResults gets it with no error set
            // and no per-document results.
            if (descriptor.jobinfo.State == Normenex.JalveRix.Server.CommonMeta.JobState.Failed)
                message.StartError = OpenFailedError;
            else if (descriptor.jobinfo.State == Normenex.JalveRix.Server.CommonMeta.JobState.Succeeded)
            {
                JobDataDescription jobdatadescription = descriptor.client.GetJobDataDescription(id);

                IEnumerable<string> downloadurls = descriptor.client.GetDownloadUrls(id);
                // Download URL i belongs to FileDescriptions[i], so a count mismatch rules out the
                // pairing and the whole job is reported as failed.
                if (downloadurls.Count() != jobdatadescription.FileDescriptions.Count())
                    message.StartError = OpenFailedError;
                else
                {
                    string[] outputpaths = new string[downloadurls.Count()];
                    Parallel.For(0, downloadurls.Count(), delegate(int i)
                        {
                            // Each download gets its own GUID file name, so parallel downloads
                            // never write to the same file.
                            string outputfile = Path.Combine(descriptor.directory, Guid.NewGuid().ToString());
                            descriptor.client.DownloadFile(downloadurls.ElementAt(i), outputfile);

                            // A response that fails to load is skipped, and so is a second
                            // response for the same DocumentId, whose Add throws into the same
                            // catch; ProcessOutput later marks an item without a matching response
                            // with OpenFailedError.
                            if (jobdatadescription.FileDescriptions[i].FileType == ResponseXmlFileType)
                                lock (downloadedxmls)
                                    // try to load, ignore exceptions
                                    try { downloadedxmls.Add(jobdatadescription.FileDescriptions[i].DocumentId, XDocument.Load(outputfile)); }
                                    catch { }
                            else
                                outputpaths[i] = outputfile;
                        });

                    // Other result files are grouped in one list per DocumentId and appended in
                    // description order once all downloads have completed.
                    for (int i = 0; i < outputpaths.Length; i++)
                    {
                        if (outputpaths[i] == null) continue;
                        List<string> files = null;
                        if (!downloadedfiles.TryGetValue(jobdatadescription.FileDescriptions[i].DocumentId, out files))
                        {
                            files = new List<string>();
                            downloadedfiles.Add(jobdatadescription.FileDescriptions[i].DocumentId, files);
                        }
                        files.Add(outputpaths[i]);
                    }
                }

                ProcessOutput(descriptor, message, downloadedfiles, downloadedxmls);
            }
        }
        catch
        {
            message.StartError = OpenFailedError;
        }

        // Reached whenever the descriptor was found, so the caller is told about success, failure
        // and server-side errors alike.
        Launcher.EvaluateResults(descriptor.job, message);

        // Cleanup failures are ignored because the results have already been reported.
        try { Directory.Delete(descriptor.directory, true); }
        catch { }
    }

    /// <summary>
    /// Fills the per-document arrays of message, indexed by each JobItem's position in the original
    /// document. For each item it finds the response whose JobRequest/JobItem id matches, maps
    /// server paths back to the caller's paths and copies output files into place. It then collects
    /// runtime and fatal errors and saves the rewritten response to the item's OutputXML path. An
    /// exception while handling one item marks only that item with OpenFailedError.
    /// </summary>
    internal static void ProcessOutput(JobDescriptor descriptor, OPServiceMessage message, Dictionary<int, List<string>> downloadedfiles, Dictionary<int, XDocument> downloadedxmls)
    {
        int docindex = 0;
        IEnumerable<XElement> jobitems = descriptor.document.Root.XPathSelectElements(".//JobItem");
        // Each array has one slot per JobItem; RuntimeErrors and RuntimeErrorDescriptions stay
        // null for items without runtime errors.
        message.StartErrors = new int[jobitems.Count()];
        message.ResponseXML = new string[jobitems.Count()];
        message.RuntimeErrors = new int[jobitems.Count()][];
        message.RuntimeErrorDescriptions = new string[jobitems.Count()][][];

        // Maps server path to original path and is shared by all items, so pairs from earlier
        // items also apply to later responses, and a server path seen twice makes Add throw and
        // fails that item.
        Dictionary<string, string> filepairs = new Dictionary<string, string>();
        foreach (XElement el in jobitems)
        {
            string id = el.Attribute("id").Value;

            XDocument resultdocument = null;
            List<string> outputfiles = null;
            // Responses match by item id, not by DocumentId; the output files come from the
            // DocumentId key of the matched response.
            foreach (var node in downloadedxmls)
            {
                XAttribute attrib = node.Value.Root.XPathEvaluate(".//JobRequest/JobItem/@id").Cast<XAttribute>().FirstOrDefault();
                if (attrib != null && attrib.Value == id)
                {
                    resultdocument = node.Value;
                    downloadedfiles.TryGetValue(node.Key, out outputfiles);
                    break;
                }
            }
            // With no response, the error is recorded and docindex advances here; the success path
            // advances it after its try block, so each item moves the index exactly once.
            if (resultdocument == null)
                message.StartErrors[docindex++] = OpenFailedError;
            else
            {
                try
                {
                    IEnumerator<XAttribute> srcnodes = el.XPathEvaluate(".//Input/@value").Cast<XAttribute>().GetEnumerator();
                    IEnumerator<XAttribute> dstnodes = resultdocument.Root.XPathEvaluate(".//JobRequest//Input/@value").Cast<XAttribute>().GetEnumerator();

                    // The i-th Input of the original item pairs with the i-th Input in the
                    // server's copy of the request; extra entries on either side are ignored.
                    while (srcnodes.MoveNext() && dstnodes.MoveNext())
                        filepairs.Add(dstnodes.Current.Value, srcnodes.Current.Value);

                    foreach (var item in filepairs)
                    {
                        // In each result Parameter containing the server path, the path is
                        // replaced and everything before the original path is cut off: with the
                        // pair /srv/a.tif to C:\in\a.tif, the value "x /srv/a.tif" becomes
                        // "C:\in\a.tif".
                        string path = string.Format(".//JobResult//Parameter[contains(.,\"{0}\")]", item.Key);
                        foreach (XElement element in resultdocument.Root.XPathEvaluate(path).Cast<XElement>())
                        {
                            string newvalue = element.Value.Replace(item.Key, item.Value);
                            newvalue = newvalue.Substring(newvalue.IndexOf(item.Value));
                            element.Value = newvalue;
                        }

                        // Each origin attribute that contains the server path is replaced as a
                        // whole by the original path.
                        path = string.Format(".//JobResult//*[contains(@origin,\"{0}\")]/@origin", item.Key);
                        foreach (XAttribute attribute in resultdocument.Root.XPathEvaluate(path).Cast<XAttribute>())
                            attribute.Value = item.Value;
                    }

                    // The caller's Output path and the server's Output path decide how result file
                    // names are rewritten; outputdirectory also limits where files may be copied.
                    XAttribute outputxml = el.XPathEvaluate(".//Output/@value").Cast<XAttribute>().FirstOrDefault();
                    XAttribute responseoutput = resultdocument.Root.XPathEvaluate(".//JobRequest//Output/@value").Cast<XAttribute>().FirstOrDefault();
                    string outputdirectory = outputxml != null ? Path.GetDirectoryName(Path.GetFullPath(outputxml.Value)) : null;
                    if (outputxml != null && responseoutput != null)
                    {
                        String outputxmlext = Path.GetExtension(outputxml.Value);
                        String outputxmlval = Path.ChangeExtension(outputxml.Value, null);
                        // Example: caller Output D:\out\report.pdf and server Output
                        // /srv/job/abc.pdf give responseXmlval abc and outputxmlval D:\out\report,
                        // so result file /srv/job/abc_1.pdf becomes D:\out\report_1.pdf after the
                        // replace and the cut before outputxmlval.
                        String responseXmlval = Path.GetFileNameWithoutExtension(responseoutput.Value);
                        String path = string.Format(".//JobResult//Output[contains(@file,\"{0}\")]/@file", responseXmlval);
                        foreach (XAttribute attribute in resultdocument.Root.XPathEvaluate(path).Cast<XAttribute>())
                        {
                            string newvalue = attribute.Value.Replace(responseXmlval, outputxmlval);
                            newvalue = newvalue.Substring(newvalue.IndexOf(outputxmlval));
                            if (!Path.HasExtension(newvalue)) // in mailbox scenario, the output has neither file extension nor end slash,  we add a file extension for backward compatibility purpose
                                newvalue = Path.ChangeExtension(newvalue, outputxmlext);
                            attribute.Value = newvalue;
                        }
                    }

                    // The i-th downloaded non-XML file of this document overwrites the i-th result
                    // Output file, but only when that path lies inside the caller's output
                    // directory; without a caller Output nothing is copied.
                    if (outputfiles != null)
                    {
                        IEnumerator<string> srcoutputfiles = outputfiles.GetEnumerator();
                        IEnumerator<XAttribute> dstoutputfiles = resultdocument.Root.XPathEvaluate(".//JobResult//Output/@file").Cast<XAttribute>().GetEnumerator();
                        while (srcoutputfiles.MoveNext() && dstoutputfiles.MoveNext())
                        {
                            if (outputdirectory != null && IsInsideDirectory(dstoutputfiles.Current.Value, outputdirectory))
                                System.IO.File.Copy(srcoutputfiles.Current, dstoutputfiles.Current.Value, true);
                        }
                    }

                    // Each RuntimeError gives a code parsed with Int32Converter and up to three
                    // texts in slots 0 to 2, from Description, Operation and Parameter; a missing
                    // child leaves its slot null, while a missing code attribute throws and fails
                    // the item.
                    IEnumerable<XElement> errors = resultdocument.Root.XPathEvaluate(".//JobResult//RuntimeError").Cast<XElement>();
                    if (errors.Count() != 0)
                    {
                        message.RuntimeErrors[docindex] = new int[errors.Count()];
                        message.RuntimeErrorDescriptions[docindex] = new string[errors.Count()][];

                        int errorindex = 0;
                        foreach (XElement error in errors)
                        {
                            message.RuntimeErrorDescriptions[docindex][errorindex] = new string[3];

                            XAttribute errorattribute = error.Attribute("code");
                            message.RuntimeErrors[docindex][errorindex] = (int)new System.ComponentModel.Int32Converter().ConvertFromString(errorattribute.Value);

                            XElement element = error.Element("Description");
                            if (element != null)
                                message.RuntimeErrorDescriptions[docindex][errorindex][0] = element.Value;

                            element = error.Element("Operation");
                            if (element != null)
                                message.RuntimeErrorDescriptions[docindex][errorindex][1] = element.Value;

                            element = error.Element("Parameter");
                            if (element != null)
                                message.RuntimeErrorDescriptions[docindex][errorindex][2] = element.Value;

                            errorindex++;
                        }
                    }

                    // The first FatalError's code replaces this item's start error; without a code
                    // attribute the start error stays as it was.
                    XElement fatalError = resultdocument.Root.XPathEvaluate(".//JobResult//FatalError").Cast<XElement>().FirstOrDefault();
                    if (fatalError != null)
                    {
                        XAttribute errorattribute = fatalError.Attribute("code");
                        if (errorattribute != null)
                            message.StartErrors[docindex] = (int)new System.ComponentModel.Int32Converter().ConvertFromString(errorattribute.Value);
                    }

                    // Replacing the content of the response's JobItem with the original item's
                    // elements makes the saved response show the caller's request rather than the
                    // server's copy; ReplaceAll also removes that element's attributes.
                    XElement rootel = resultdocument.Root.XPathEvaluate(".//JobRequest/JobItem").Cast<XElement>().FirstOrDefault();
                    if (rootel != null)
                        rootel.ReplaceAll(el.Elements());

                    // The response is saved only where the original item has an OutputXML, and
                    // ResponseXML gives that path to the caller.
                    XAttribute resultautputxml = el.XPathEvaluate(".//OutputXML/@value").Cast<XAttribute>().FirstOrDefault();
                    if (resultautputxml != null)
                    {
                        message.ResponseXML[docindex] = resultautputxml.Value;
                        resultdocument.Save(resultautputxml.Value);
                    }
                }
                catch
                {
                    message.StartErrors[docindex] = OpenFailedError;
                }

                docindex++;
            }
        }
    }

    /// <summary>
    /// Tests whether path resolves inside directory, ignoring case; appending one separator to the
    /// trimmed base keeps D:\out from matching D:\outer\file.
    /// </summary>
    private static bool IsInsideDirectory(string path, string directory)
    {
        string fullpath = Path.GetFullPath(path);
        string basepath = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return fullpath.StartsWith(basepath, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Marks the job cancelled, asks the server to cancel it and removes it from jobs, so the later
    /// Process call from Listen does nothing. Locks are taken in the order jobs, then descriptor,
    /// and the descriptor lock waits for any status query in progress. An empty or unknown message
    /// id is ignored.
    /// </summary>
    internal static void Cancel(Job job)
    {
        JobDescriptor descriptor = null;
        lock (jobs)
        {
            if (!string.IsNullOrEmpty(job.messageid) && jobs.TryGetValue(job.messageid, out descriptor))
            {
                lock (descriptor)
                {
                    descriptor.cancelled = true;
                    descriptor.client.CancelJob(job.messageid);
                }

                jobs.Remove(job.messageid);

                try { Directory.Delete(descriptor.directory, true); }
                catch { }
            }
        }
    }

    /// <summary>
    /// Adds designer validation errors when the end point is empty or the stored password is
    /// flagged as invalid.
    /// </summary>
    internal static void AddMetaData(Job job, System.Activities.NativeActivityMetadata metadata)
    {
        if (string.IsNullOrEmpty(job.JalveRixServiceEndPoint))
            metadata.AddValidationError("End point is required.");

        if (!job.JalveRixServicePasswordValid)
            metadata.AddValidationError("JalveRix Service password needs to be reset.");
    }
}

}
