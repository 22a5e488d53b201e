/*
 * Stand-in for the data types of the conversion server client (Normenex.JalveRix.Server): job
 * states and priorities, the status of a job, and the description of a job's files (index, type
 * and document of each file). FileTypes are the file type numbers the server understands.
 */
namespace Normenex.JalveRix.Server.CommonMeta
{
    public enum JobState
    {
        Created,
        Waiting,
        Running,
        Succeeded,
        Failed,
        Aborted,
        Completed
    }

    public enum JobPriority
    {
        Low,
        Normal,
        High
    }
}

namespace Normenex.JalveRix.Server.ConversionServiceMeta
{
    using Normenex.JalveRix.Server.CommonMeta;

    public class JobInfo
    {
        public JobState State { get; set; }
    }

    public class FileDescription
    {
        public int FileIndex { get; set; }

        public int FileType { get; set; }

        public int DocumentId { get; set; }
    }

    public class JobDataDescription
    {
        public FileDescription[] FileDescriptions { get; set; }
    }

    /// <summary>
    /// File type numbers of FileDescription.FileType.
    /// </summary>
    public static class FileTypes
    {
        public const int Input = 1;
        public const int Output = 2;
        public const int FormTemplate = 9;
        public const int RequestXml = 10;
        public const int ResponseXml = 11;
        public const int InitAnnotation = 12;
        public const int ClassificationProject = 13;
    }
}
