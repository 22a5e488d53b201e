/*
 * Describes a job step that sets user zones on pages and can first clear the zones already there.
 * CacheMetadata requires zones only when clearing is off, so an item with RemoveZones set and no
 * zones just clears. InputXMLContainer writes the zones and then always writes RemoveZones ahead
 * of them. Load requires that RemoveZones value while it rebuilds the zone list. As in the other
 * zone item, the input-file counter passes by ref through each zone's Store call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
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
    [Designer(typeof(DynamicJobItemDesigner))]
    public class ZoneQualifiedPage : JobItem
    {
        public ZoneQualifiedPage()
        {
            clsid = "{C92337D1-C13C-4DA9-AB5F-0282496E8588}";
            clsids.Add("{CDC423DE-2E3C-4126-8B80-0D7AF7D0A4DE}");
            // XMLOutputRequired is false here, and CacheMetadata adds no check of XMLOutput.
            XMLOutputRequired = false;
        }

        /// <summary>
        /// Zones to be defined
        /// </summary>
        [Editor(typeof(CollectionPropertyValueEditor), typeof(DialogPropertyValueEditor))]
        [Category("Input")]
        [Description("Edit input zones.")]
        [DisplayName("Zones")]
        public List<QualifiedZone> Zones { get; set; }

        /// <summary>
        /// Removes existing zones before applying the new ones.
        /// </summary>
        [Category("Input")]
        [Description("Remove existing zones.")]
        [DisplayName("Remove Zones")]
        public bool RemoveZones { get; set; }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        protected override void CacheMetadata(CodeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            if (this.Zones == null || this.Zones.Count == 0)
            {
                // With RemoveZones true, a null or empty list is valid, and the item then only
                // removes the existing zones.
                if (!this.RemoveZones)
                {
                    metadata.AddValidationError("Zones are required.");
                }
            }
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override XContainer InputXMLContainer(ref int? inputfileindex, ref int? outputfileindex, ref int? xmlfileindex)
        {
            XContainer container = base.InputXMLContainer(ref inputfileindex, ref outputfileindex, ref xmlfileindex);
            // add current tag's child tags
            if (this.Zones != null && this.Zones.Count > 0)
            {
                // The Zones element is left out when the list is empty, which matches the
                // remove-only case allowed by validation.
                XElement zones = new XElement("Zones");
                foreach (QualifiedZone zone in this.Zones)
                {
                    XElement zone_node = zone.Store(ref inputfileindex);
                    zones.Add(zone_node);
                }
                container.AddFirst(zones);
                // add comments
                if (this.VerboseXMLInput)
                {
                    // Added one by one with AddFirst, these comments end up reversed. The written
                    // block starts with "A zone can be defined as follows." and ends with the
                    // UnitType note, ahead of the Zone elements.
                    zones.AddFirst(new XComment("\"UnitType\" tag and \"PageCoordinates\" tag must be defined to specify the position properly."));
                    zones.AddFirst(new XComment("e.g. -1 means the last page."));
                    zones.AddFirst(new XComment("If \"value\" is a negative integer then indexing starts from last page."));
                    zones.AddFirst(new XComment("\"value\" attribute of the \"SourcePage\" tag can be any integer or any value from Normenex.JalveRix.CSDK.IproPlus.JobDesign.SPECIALINDEX enumeration"));
                    zones.AddFirst(new XComment("For details see Normenex.JalveRix.CSDK.IproPlus.Page.GetImage and Normenex.JalveRix.CSDK.IproPlus.Image.GetOrigin."));
                    zones.AddFirst(new XComment("The refered page is defined with its origin i.e its source file and its index in the source file."));
                    zones.AddFirst(new XComment("\"value\" attribute of the \"RecognitionModule\" tag. See Normenex.JalveRix.CSDK.IproPlus.UserZone.Module."));
                    zones.AddFirst(new XComment("\"value\" attribute of the \"FillingMethod\" tag. See Normenex.JalveRix.CSDK.IproPlus.UserZone.ZoneFillingMethod."));
                    zones.AddFirst(new XComment("\"value\" attribute of the \"Name\" tag is optional. See Normenex.JalveRix.CSDK.IproPlus.UserZone.FormFieldName."));
                    zones.AddFirst(new XComment("Zone's position in attributes of the \"Zone\" tag."));
                    zones.AddFirst(new XComment("\"value\" attribute of the \"Zone\" tag. See Normenex.JalveRix.CSDK.IproPlus.UserZone.Type."));
                    zones.AddFirst(new XComment("A zone can be defined as follows."));
                    container.AddFirst(new XComment("Definition of the zones."));
                }
            }
            // zone definitions can be removed
            XElement removezones = new XElement("RemoveZones");
            // RemoveZones is written whether or not zones exist, because Load throws when its
            // value attribute is missing. bool.ToString writes "True" or "False" with a capital
            // letter, unlike the lowercase form XAttribute gives a bool directly.
            removezones.Add(new XAttribute("type", "boolean"));
            removezones.Add(new XAttribute("value", this.RemoveZones.ToString()));
            // Added last at the front, RemoveZones and its comment precede the zone comment and
            // Zones in the output.
            container.AddFirst(removezones);
            // add comments
            if (this.VerboseXMLInput)
            {
                container.AddFirst(new XComment("Declare removing existing zones before applying the new ones."));
            }
            return container;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override List<XComment> Comments()
        {
            // Returns null, not an empty list, when VerboseXMLInput is off.
            List<XComment> comments = null;
            if (this.VerboseXMLInput)
            {
                comments = base.Comments();
                comments.Add(new XComment(String.Format("\"{0}\" job item zones the required page(s).", this.GetType().Name)));
                comments.Add(new XComment("For details see Normenex.JalveRix.CSDK.IproPlus.Page.UserZones."));
            }
            return comments;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public override void Load(XElement node)
        {
            base.Load(node);
            // zone definitions can be removed
            var removezones_node = node.XPathEvaluate(".//RemoveZones/@value").Cast<XAttribute>().FirstOrDefault();
            // Zones may be absent, but a missing RemoveZones value stops loading with an
            // exception.
            if (removezones_node == null) throw new Exception("Missing attribute: RemoveZones/@value");
            this.RemoveZones = removezones_node.Value.ParseBoolean();
            // zones
            this.Zones = new List<QualifiedZone>();
            // The list is replaced on each Load, so a node with no Zone elements gives an empty
            // list instead of keeping earlier zones.
            var zone_nodes = node.XPathEvaluate(".//Zones/Zone").Cast<XElement>();
            foreach (XElement zone_node in zone_nodes)
            {
                QualifiedZone zone = new QualifiedZone();
                zone.Load(zone_node);
                this.Zones.Add(zone);
            }
        }
    }
}
