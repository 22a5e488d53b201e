/*
 * Stand-in for the conversion server: a server on this machine whose jobs are folders below a
 * spool folder (the client's end point). Process runs one started job: it takes the uploaded
 * request XML, gives every job item server-side copies of its uploaded files and new output and
 * response file names, runs the items on the stand-in job service (JobRunner on the stand-in
 * engine), and lists each document's response XML and output files as the job's results. The job
 * state is kept in a file of the job folder.
 */
namespace Normenex.JalveRix.Server.ClientBase
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.XPath;
    using Normenex.JalveRix.CSDK.IproPlus;
    using Normenex.JalveRix.CSDK.IproPlus.JobService;
    using Normenex.JalveRix.Server.CommonMeta;
    using Normenex.JalveRix.Server.ConversionServiceMeta;

    public static class FolderServer
    {
        internal const string UploadFolder = "upload";
        internal const string WorkFolder = "work";
        internal const string StateFile = "state.txt";
        internal const string OwnerFile = "owner.txt";
        internal const string RequestDescriptionFile = "request.xml";
        internal const string ResultDescriptionFile = "result.xml";

        private static readonly object sync = new object();

        /// <summary>
        /// The spool folder an end point names. Only folders of this machine are accepted.
        /// </summary>
        public static string RootOf(string endpoint)
        {
            if (string.IsNullOrWhiteSpace(endpoint))
                throw new ArgumentException("The end point is empty.", "endpoint");
            string expanded = Environment.ExpandEnvironmentVariables(endpoint.Trim());
            if (expanded.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                Uri uri = new Uri(expanded);
                if (!(string.IsNullOrEmpty(uri.Host) || uri.IsLoopback || string.Equals(uri.Host, Environment.MachineName, StringComparison.OrdinalIgnoreCase)))
                    throw new ArgumentException(string.Format("The stand-in server only serves spool folders of this machine: {0}", endpoint), "endpoint");
                expanded = uri.LocalPath;
            }
            else if (expanded.Contains("://"))
                throw new ArgumentException(string.Format("The stand-in server only serves spool folders of this machine: {0}", endpoint), "endpoint");
            return Path.GetFullPath(expanded);
        }

        internal static JobState GetState(string folder)
        {
            lock (sync)
                return (JobState)Enum.Parse(typeof(JobState), File.ReadAllText(Path.Combine(folder, StateFile)).Trim());
        }

        internal static void SetState(string folder, JobState state)
        {
            lock (sync)
                File.WriteAllText(Path.Combine(folder, StateFile), state.ToString());
        }

        /// <summary>
        /// Sets state only when the job is in the state expected.
        /// </summary>
        private static bool ChangeState(string folder, JobState expected, JobState state)
        {
            lock (sync)
            {
                if (GetState(folder) != expected)
                    return false;
                SetState(folder, state);
                return true;
            }
        }

        internal static void Abort(string folder)
        {
            lock (sync)
            {
                JobState state = GetState(folder);
                if (state == JobState.Created || state == JobState.Waiting || state == JobState.Running)
                    SetState(folder, JobState.Aborted);
            }
        }

        internal static void WriteDescription(string file, JobDataDescription description, List<string> urls)
        {
            XElement root = new XElement("JobDataDescription");
            for (int i = 0; i < description.FileDescriptions.Length; i++)
            {
                FileDescription filedescription = description.FileDescriptions[i];
                XElement element = new XElement("File",
                    new XAttribute("index", filedescription.FileIndex),
                    new XAttribute("type", filedescription.FileType),
                    new XAttribute("document", filedescription.DocumentId));
                if (urls != null)
                    element.Add(new XAttribute("url", urls[i]));
                root.Add(element);
            }
            root.Save(file);
        }

        internal static JobDataDescription ReadDescription(string file, out List<string> urls)
        {
            XElement root = XElement.Load(file);
            urls = root.Elements("File").Select(element => (string)element.Attribute("url")).ToList();
            return new JobDataDescription()
            {
                FileDescriptions = root.Elements("File").Select(element => new FileDescription()
                {
                    FileIndex = (int)element.Attribute("index"),
                    FileType = (int)element.Attribute("type"),
                    DocumentId = (int)element.Attribute("document")
                }).ToArray()
            };
        }

        /// <summary>
        /// Runs a started job to its end: Succeeded when the items ran (item errors are in their
        /// responses), Failed when the job could not be run, unchanged when it was aborted.
        /// </summary>
        public static void Process(string folder)
        {
            if (!ChangeState(folder, JobState.Waiting, JobState.Running))
                return;
            try
            {
                List<string> unused;
                JobDataDescription description = ReadDescription(Path.Combine(folder, RequestDescriptionFile), out unused);
                string upload = Path.Combine(folder, UploadFolder);
                FileDescription request = description.FileDescriptions.Single(file => file.FileType == FileTypes.RequestXml);
                XDocument job = XDocument.Load(Path.Combine(upload, request.FileIndex.ToString()));

                List<string> responses = new List<string>();
                int document = 0;
                foreach (XElement item in job.Root.XPathSelectElements(".//JobItem").ToList())
                {
                    string work = Path.Combine(folder, WorkFolder, document.ToString());
                    Directory.CreateDirectory(work);
                    List<FileDescription> files = description.FileDescriptions.Where(file => file.DocumentId == document && file.FileType != FileTypes.RequestXml).OrderBy(file => file.FileIndex).ToList();

                    List<XAttribute> inputs = ((IEnumerable)item.XPathEvaluate(".//Input/@value")).Cast<XAttribute>().ToList();
                    List<FileDescription> uploadedinputs = files.Where(file => file.FileType == FileTypes.Input).ToList();
                    for (int i = 0; i < inputs.Count && i < uploadedinputs.Count; i++)
                        inputs[i].Value = Place(upload, uploadedinputs[i].FileIndex, work, inputs[i].Value);

                    Replace(item, "SP_ATM_TEMPFILENAME", files.FirstOrDefault(file => file.FileType == FileTypes.FormTemplate || file.FileType == FileTypes.InitAnnotation), upload, work);
                    Replace(item, "SP_CLS_PROJECT", files.FirstOrDefault(file => file.FileType == FileTypes.ClassificationProject), upload, work);

                    foreach (XAttribute output in ((IEnumerable)item.XPathEvaluate(".//Output/@value")).Cast<XAttribute>())
                        output.Value = Path.Combine(work, Guid.NewGuid().ToString("N") + Path.GetExtension(output.Value));

                    string response = Path.Combine(work, Guid.NewGuid().ToString("N") + ".xml");
                    XAttribute outputxml = ((IEnumerable)item.XPathEvaluate(".//OutputXML/@value")).Cast<XAttribute>().FirstOrDefault();
                    if (outputxml != null)
                        outputxml.Value = response;
                    else
                        item.Add(new XElement("OutputXML", new XAttribute("type", "string"), new XAttribute("value", response)));
                    responses.Add(response);
                    document++;
                }

                using (Engine engine = new Engine())
                {
                    engine.Init();
                    new JobRunner(engine).Run(job, () => GetState(folder) == JobState.Aborted);
                }

                List<FileDescription> results = new List<FileDescription>();
                List<string> urls = new List<string>();
                for (int i = 0; i < responses.Count; i++)
                {
                    if (!File.Exists(responses[i]))
                        continue;
                    results.Add(new FileDescription() { FileIndex = results.Count, FileType = FileTypes.ResponseXml, DocumentId = i });
                    urls.Add(responses[i]);
                    foreach (XAttribute output in ((IEnumerable)XDocument.Load(responses[i]).Root.XPathEvaluate(".//JobResult//Output/@file")).Cast<XAttribute>())
                    {
                        if (!File.Exists(output.Value))
                            break;
                        results.Add(new FileDescription() { FileIndex = results.Count, FileType = FileTypes.Output, DocumentId = i });
                        urls.Add(output.Value);
                    }
                }
                WriteDescription(Path.Combine(folder, ResultDescriptionFile), new JobDataDescription() { FileDescriptions = results.ToArray() }, urls);
                ChangeState(folder, JobState.Running, JobState.Succeeded);
            }
            catch
            {
                ChangeState(folder, JobState.Running, JobState.Failed);
            }
        }

        /// <summary>
        /// Copies uploaded file index into work under a new name with the extension of the
        /// caller's file name, and returns the copy's path.
        /// </summary>
        private static string Place(string upload, int index, string work, string callername)
        {
            string path = Path.Combine(work, Guid.NewGuid().ToString("N") + Path.GetExtension(callername));
            File.Copy(Path.Combine(upload, index.ToString()), path);
            return path;
        }

        private static void Replace(XElement item, string parametername, FileDescription file, string upload, string work)
        {
            XAttribute value = ((IEnumerable)item.XPathEvaluate(string.Format(".//Parameter[@parametername = \"{0}\"]/@value", parametername))).Cast<XAttribute>().FirstOrDefault();
            if (value != null && file != null)
                value.Value = Place(upload, file.FileIndex, work, value.Value);
        }
    }
}
