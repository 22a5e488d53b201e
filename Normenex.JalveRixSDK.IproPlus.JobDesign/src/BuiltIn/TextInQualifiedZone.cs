/*
 * Describes a job step that returns the recognized text of chosen zones. It holds the zone list
 * and a paragraph-breaking flag, checks them in CacheMetadata, writes them into the job's input
 * XML in InputXMLContainer and reads them back in Load. The caller's nullable input-file counter
 * passes by ref through every zone's Store call, so each zone sees the value left by the one
 * before it. Explanatory XML comments are emitted only when VerboseXMLInput is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Controls;
using Normenex.JalveRix.CSDK.IproPlus.JobDesign;
using Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    /// <summary>
    /// Returns the recognized characters in the zone of interest.
    /// </summary>
    [Designer(typeof(DynamicJobItemDesigner))]
    public class TextInQualifiedZone : JobItem
    {
        /// <summary>
        /// Returns the recognized characters in the zone of interest.
        /// </summary>
        public TextInQualifiedZone()
        {
            clsid = "{95E4A692-9579-42D1-8B08-BFFA4D96D4A0}";
            clsids.Add("{ACE78CE4-0D19-4252-89C1-3563D45BBB79}");
        }

        /// <summary>
        /// Zones of interest.
        /// </summary>
        [Editor(typeof(CollectionPropertyValueEditor), typeof(DialogPropertyValueEditor))]
        [Category("Input")]
        [Description("Edit input zones.")]
        [DisplayName("Zones")]
        public List<QualifiedIndexedZone> Zones { get; set; }

        /// <summary>
        /// Input parameter that controls if paragraphs can be split into lines.
        /// </summary>
        [Category("Input")]
        [Description("Break paragraphs into lines.")]
        [DisplayName("Break paragraphs")]
        public bool EndOfLines { get; set; }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        protected override void CacheMetadata(CodeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // A null list and an empty list are both rejected, and the inherited XMLOutput path is
            // required as well.
            if (this.Zones == null || this.Zones.Count == 0)
            {
                metadata.AddValidationError("Zones are required.");
            }
            if (String.IsNullOrEmpty(this.XMLOutput))
            {
                metadata.AddValidationError("Output XML file is required.");
            }
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override XContainer InputXMLContainer(ref int? inputfileindex, ref int? outputfileindex, ref int? xmlfileindex)
        {
            XContainer container = base.InputXMLContainer(ref inputfileindex, ref outputfileindex, ref xmlfileindex);
            // add current tag's child tags
            if (this.Zones != null && this.Zones.Count > 0)
            {
                // With no zones nothing is written, not even EndOfLines, and Load then falls back
                // to false for the flag and an empty zone list.
                XElement zones = new XElement("Zones");
                foreach (QualifiedIndexedZone zone in this.Zones)
                {
                    XElement zone_node = zone.Store(ref inputfileindex);
                    zones.Add(zone_node);
                }
                // AddFirst puts new nodes before the base item's content. Because EndOfLines is
                // added to the front later, the final order is the paragraph comment, EndOfLines,
                // the zone comment, Zones, then the base content.
                container.AddFirst(zones);
                // add comments
                if (this.VerboseXMLInput)
                {
                    // Each AddFirst goes in front of the previous one, so these comments come out
                    // reversed: inside Zones they read from "A zone of interest..." down to the
                    // UnitType note, followed by the Zone elements.
                    zones.AddFirst(new XComment("\"UnitType\" tag and \"PageCoordinates\" tag must be defined to retrieve the appropriate additional information about zone."));
                    zones.AddFirst(new XComment("e.g. -1 means the last page."));
                    zones.AddFirst(new XComment("If \"value\" is a negative integer then indexing starts from last page."));
                    zones.AddFirst(new XComment("\"value\" attribute of the \"SourcePage\" tag can be any integer or any value from Normenex.JalveRix.CSDK.IproPlus.JobDesign.SPECIALINDEX enumeration"));
                    zones.AddFirst(new XComment("For details see Normenex.JalveRix.CSDK.IproPlus.Page.GetImage and Normenex.JalveRix.CSDK.IproPlus.Image.GetOrigin."));
                    zones.AddFirst(new XComment("The refered page is defined with its origin i.e its source file and its index in the source file."));
                    zones.AddFirst(new XComment("A zone of interest is defined with its index and containing page."));
                    container.AddFirst(new XComment("Definition of the zones."));
                }
                // paragraphs can split into lines
                XElement endoflines = new XElement("EndOfLines");
                endoflines.Add(new XAttribute("type", "boolean"));
                // A bool passed to XAttribute is written as lowercase "true" or "false", which
                // bool.TryParse in Load accepts.
                endoflines.Add(new XAttribute("value", this.EndOfLines));
                container.AddFirst(endoflines);
                // add comments
                if (this.VerboseXMLInput)
                {
                    container.AddFirst(new XComment("Break paragragraphs into lines."));
                }
            }
            return container;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override List<XComment> Comments()
        {
            // Without verbose output this returns null rather than an empty list, and the base
            // comments are not collected.
            List<XComment> comments = null;
            if (this.VerboseXMLInput)
            {
                comments = base.Comments();
                comments.Add(new XComment(String.Format("\"{0}\" job item returns the recognized text in the specified zone(s) of the required page(s).", this.GetType().Name)));
                comments.Add(new XComment("For details see Normenex.JalveRix.CSDK.IproPlus.Page.CharacterArray."));
            }
            return comments;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override void Load(XElement node)
        {
            base.Load(node);
            // paragraphs can be split into lines
            var endoflines_node = node.XPathEvaluate(".//EndOfLines/@value").Cast<XAttribute>().FirstOrDefault();
            // The ".//" path searches all descendants and the first match wins. A missing or
            // unparsable value leaves endoflines false, because TryParse writes false on failure.
            bool endoflines = false;
            if (endoflines_node != null)
            {
                bool.TryParse(endoflines_node.Value, out endoflines);
            }
            this.EndOfLines = endoflines;
            // zones
            this.Zones = new List<QualifiedIndexedZone>();
            // The list has just been replaced, so it is empty rather than null when no Zone
            // elements exist, and CacheMetadata then reports the zones error. Only Zone elements
            // directly under a Zones element are taken, in document order.
            var zone_nodes = node.XPathEvaluate(".//Zones/Zone").Cast<XElement>();
            foreach (XElement zone_node in zone_nodes)
            {
                QualifiedIndexedZone zone = new QualifiedIndexedZone();
                zone.Load(zone_node);
                this.Zones.Add(zone);
            }
        }
    }
}
