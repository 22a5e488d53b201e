/*
 * Stand-in for the conversion server client (Normenex.JalveRix.Server.ClientBase): the calls the
 * job designer makes to run a job on a conversion server. The end point names the server's spool
 * folder on this machine (a path, environment variables allowed, or a file: URI without a host or
 * with localhost); anything else is refused. Each job is a folder below it: the client uploads
 * files there, describes them, starts the job (the stand-in server then runs it, see
 * FolderServer), polls its state and downloads the results by their paths.
 */
namespace Normenex.JalveRix.Server.ClientBase
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using Normenex.JalveRix.Server.CommonMeta;
    using Normenex.JalveRix.Server.ConversionServiceMeta;

    public interface IClient
    {
        string CreateJob(int lifetime, string name, string description, string tag);

        IEnumerable<string> GetUploadUrls(string jobid, int count);

        void UploadFile(string url, string file);

        void SetJobDataDescription(string jobid, JobDataDescription description);

        void StartJob(string jobid, int timeout, JobPriority priority, string callback);

        JobInfo GetJobInfo(string jobid);

        JobDataDescription GetJobDataDescription(string jobid);

        IEnumerable<string> GetDownloadUrls(string jobid);

        void DownloadFile(string url, string file);

        void CancelJob(string jobid);
    }

    public class Client : IClient
    {
        private readonly string root;

        public Client(string endpoint)
            : this(endpoint, null, null, null)
        {
        }

        /// <summary>
        /// The stand-in server has no accounts: the user name is recorded with each job and the
        /// password and domain are not checked.
        /// </summary>
        public Client(string endpoint, string username, string password, string domain)
        {
            this.root = FolderServer.RootOf(endpoint);
            this.UserName = username;
            Directory.CreateDirectory(this.root);
        }

        public string UserName { get; private set; }

        public string CreateJob(int lifetime, string name, string description, string tag)
        {
            string jobid = Guid.NewGuid().ToString("N");
            string folder = this.Folder(jobid, false);
            Directory.CreateDirectory(Path.Combine(folder, FolderServer.UploadFolder));
            File.WriteAllText(Path.Combine(folder, FolderServer.OwnerFile), this.UserName ?? "");
            FolderServer.SetState(folder, JobState.Created);
            return jobid;
        }

        public IEnumerable<string> GetUploadUrls(string jobid, int count)
        {
            string folder = this.Folder(jobid, true);
            return Enumerable.Range(0, count).Select(index => Path.Combine(folder, FolderServer.UploadFolder, index.ToString())).ToList();
        }

        public void UploadFile(string url, string file)
        {
            File.Copy(file, this.Inside(url), true);
        }

        public void SetJobDataDescription(string jobid, JobDataDescription description)
        {
            FolderServer.WriteDescription(Path.Combine(this.Folder(jobid, true), FolderServer.RequestDescriptionFile), description, null);
        }

        /// <summary>
        /// Queues the job; the stand-in server runs it on a thread of this process. timeout and
        /// priority are not used by the stand-in, callback must be null.
        /// </summary>
        public void StartJob(string jobid, int timeout, JobPriority priority, string callback)
        {
            string folder = this.Folder(jobid, true);
            if (FolderServer.GetState(folder) != JobState.Created)
                throw new InvalidOperationException("The job was started already.");
            FolderServer.SetState(folder, JobState.Waiting);
            ThreadPool.QueueUserWorkItem(state => FolderServer.Process(folder));
        }

        public JobInfo GetJobInfo(string jobid)
        {
            return new JobInfo() { State = FolderServer.GetState(this.Folder(jobid, true)) };
        }

        public JobDataDescription GetJobDataDescription(string jobid)
        {
            List<string> files;
            return FolderServer.ReadDescription(Path.Combine(this.Folder(jobid, true), FolderServer.ResultDescriptionFile), out files);
        }

        public IEnumerable<string> GetDownloadUrls(string jobid)
        {
            List<string> files;
            FolderServer.ReadDescription(Path.Combine(this.Folder(jobid, true), FolderServer.ResultDescriptionFile), out files);
            return files;
        }

        public void DownloadFile(string url, string file)
        {
            File.Copy(this.Inside(url), file, true);
        }

        /// <summary>
        /// A waiting or running job is marked aborted; the server stops it before its next job
        /// item.
        /// </summary>
        public void CancelJob(string jobid)
        {
            string folder = this.Folder(jobid, true);
            FolderServer.Abort(folder);
        }

        private string Folder(string jobid, bool existing)
        {
            if (string.IsNullOrEmpty(jobid) || jobid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || jobid.Contains(".."))
                throw new ArgumentException("Invalid job id.", "jobid");
            string folder = Path.Combine(this.root, jobid);
            if (existing && !Directory.Exists(folder))
                throw new ArgumentException(string.Format("Unknown job: {0}", jobid), "jobid");
            return folder;
        }

        /// <summary>
        /// Urls are paths inside the spool folder; any other path is refused.
        /// </summary>
        private string Inside(string url)
        {
            string path = Path.GetFullPath(url);
            string rootpath = Path.GetFullPath(this.root).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!path.StartsWith(rootpath, StringComparison.Ordinal))
                throw new ArgumentException(string.Format("Not a url of this server: {0}", url), "url");
            return path;
        }
    }
}
