/*
 * The job items read the node sets that XPathEvaluate returns (typed
 * object) with Cast, as a sequence of attributes or elements.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    internal static class XPathResults
    {
        public static IEnumerable<T> Cast<T>(this object nodes)
        {
            return Enumerable.Cast<T>((IEnumerable)nodes);
        }
    }
}
