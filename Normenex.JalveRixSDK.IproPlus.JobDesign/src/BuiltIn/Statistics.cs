/*
 * Workflow job item that returns document statistics and is edited through DynamicJobItemDesigner.
 * Validation requires an output XML file, and when verbose XML input is on, the item supplies
 * explanatory XML comments.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using Normenex.JalveRix.CSDK.IproPlus;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Windows.Controls;
using Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn;
using Normenex.JalveRix.CSDK.IproPlus.JobDesign;
using System.Linq.Expressions;
using System.ComponentModel.Design;
using System.Activities;
using Microsoft.Win32;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
  [System.ComponentModel.DesignerAttribute(typeof(DynamicJobItemDesigner))]
  public class Statistics : JobItem
  {
    /// <summary>
    /// Sets the item's own class id and adds a second id to the inherited clsids list.
    /// </summary>
    public Statistics()
    {
      this.clsid = "{69490304-CC87-476C-90C3-58B200F6303F}";
      clsids.Add("{887B7AEC-865F-49D0-811F-45FF912D403A}");
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override void CacheMetadata(System.Activities.CodeActivityMetadata metadata)
    {
      base.CacheMetadata(metadata);

      // Checked when metadata is cached, so the designer flags the item until XMLOutput is set.
      if (string.IsNullOrEmpty(XMLOutput))
        metadata.AddValidationError("Output XML file is required.");
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override List<XComment> Comments()
    {
      // Stays null, not an empty list, when VerboseXMLInput is off, so callers must allow for
      // null.
      List<XComment> comments = null;
      if (VerboseXMLInput)
      {
        comments = base.Comments();
        comments.Add(new XComment(string.Format("\"{0}\" job item returns the statistics of the document.", GetType().Name)));
        comments.Add(new XComment("For details see Normenex.JalveRix.CSDK.IproPlus.Document.GetStatistics."));
      }
      return comments;
    }
  }
}
