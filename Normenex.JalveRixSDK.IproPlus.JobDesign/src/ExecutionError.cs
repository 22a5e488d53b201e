/*
 * The error records a job run leaves on its items. ExecutionError is the
 * start error (code and text), RuntimeError one error reported while an item ran.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign
{
    public class ExecutionError
    {
        public ExecutionError()
        {
            this.ErrorString = "";
        }

        public int Error { get; set; }

        public string ErrorString { get; set; }

        public override string ToString()
        {
            return this.ErrorString;
        }
    }

    public class RuntimeError
    {
        public int Error { get; set; }

        public string What { get; set; }

        public string Where { get; set; }

        public string With { get; set; }

        public override string ToString()
        {
            return this.What;
        }
    }
}
