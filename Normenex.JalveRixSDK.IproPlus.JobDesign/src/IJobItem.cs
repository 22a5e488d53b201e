/*
 * The common surface of job items and job item containers that Job and
 * the containers call on each child activity (XML description, comments, dependency chaining,
 * item search, path test and error reset).
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign
{
    using System;
    using System.Activities.Presentation.Model;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public interface IJobItem
    {
        XContainer InputXMLContainer(ref int? inputfileindex, ref int? outputfileindex, ref int? xmlfileindex);

        List<XComment> Comments();

        string UpdateDependency(string id, ModelTreeManager manager);

        JobItem FindJobItem(string id);

        bool IsJobItemTypeOnPath(JobItem jobitemonpathend, Type jobitemtype, out bool pathendfound);

        void CleanErrors();
    }
}
