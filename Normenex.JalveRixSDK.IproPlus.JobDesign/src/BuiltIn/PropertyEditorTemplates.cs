/*
 * Supplies a Workflow designer dialog editor for string properties marked as XML or C# script, and
 * several zone types that copy themselves and read from or write to job XML. The editor defers its
 * work to the current synchronization context, checks that the designer is editable and that the
 * property carries a TextTypeAttribute, then shows a TextView and writes back the text only when
 * the dialog returns OK. Each zone type has a Load that reads its XML, a Store that writes it, and
 * a pair of virtual LoadPage/StorePage hooks. The Qualified subclasses override only those hooks,
 * replacing the plain Page element with a Source element that nests a SourcePage element.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Activities.Presentation;
using System.Activities.Presentation.Hosting;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;

using Normenex.JalveRix.CSDK.IproPlus;
using Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties;


namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
	/// <summary>
	/// Dialog editor for script text: the inline template shows the value in the property grid, and
	/// ShowDialog opens a separate text window for editing.
	/// </summary>
	internal class TextPropertyValueEditor : DialogPropertyValueEditor
	{
        /// <summary>
        /// Synchronization context captured on each ShowDialog call and used to post the dialog
        /// work.
        /// </summary>
        SynchronizationContext  context;
        /// <summary>
        /// Resource dictionary that supplies the inline template by key; each editor instance
        /// creates its own.
        /// </summary>
        PropertyEditorResources propertyeditorresources = new PropertyEditorResources();

		public TextPropertyValueEditor()
		{
			// Looked up with "as", so the template is null if the key maps to something other than
			// a DataTemplate.
			this.InlineEditorTemplate = propertyeditorresources["TextEditorTemplate"] as DataTemplate;
		}

		public override void ShowDialog(System.Activities.Presentation.PropertyEditing.PropertyValue propertyValue, System.Windows.IInputElement commandSource)
		{
            // Captured here because the callback below is posted to this context and runs after
            // ShowDialog has returned.
            context = SynchronizationContext.Current;

            // propertyValue is passed as the callback state, but the body reads the captured
            // propertyValue directly.
            context.Post(new SendOrPostCallback((obj) =>
            {
                TextTypeAttribute textTypeValue = null;
                PropertyValue     value = (PropertyValue)obj;
                // Resolves the activity that owns the edited property so its type and editing
                // context can be inspected.
                ModelItem         modelItem = (ModelItem)new ModelPropertyEntryToOwnerActivityConverter().Convert(propertyValue.ParentProperty, typeof(ModelItem), false, null);
                if (modelItem != null)
                {
                    var editingContext = modelItem.GetEditingContext();
                    // A read-only designer state ends the callback before any dialog is shown, so
                    // the value stays unchanged.
                    if (editingContext != null && editingContext.Items.GetValue<ReadOnlyState>().IsReadOnly)
                        return;
                }
                if (modelItem != null)
                    textTypeValue = (TextTypeAttribute)Attribute.GetCustomAttribute(modelItem.ItemType.GetProperty(propertyValue.ParentProperty.PropertyName), typeof(TextTypeAttribute));
                // Without an owner or without the attribute there is nothing to choose an editor
                // by, so no dialog appears.
                if (textTypeValue == null)
                    return;
                PersistText persistText = null;
                string title = null;
                string text = propertyValue.Value as string;

                // A null or empty value is passed through as it is; only a non-empty string is
                // cloned.
                if (!String.IsNullOrEmpty(text))
                    text = (string)text.Clone();

                // The attribute's TextType selects the persist-text class, the external editor
                // setting from Settings.Default and the window title.
                switch (textTypeValue.TextType)
                {
                    case TextType.XML:
                        persistText = new XMLPersistText(text, true);
                        persistText.Editor = Settings.Default.XMLEditor;
                        title = "XML Script";
                        break;
                    case TextType.CSharp:
                        persistText = new CSharpPersistText(text, true);
                        persistText.Editor = Settings.Default.CSEditor;
                        title = "C# Script";
                        break;
                }

                using (var textDialogue = new TextView(persistText))
                {
                    textDialogue.Text = title;

                    // Any result other than OK, such as a cancelled dialog, returns without touching
                    // the property.
                    if (textDialogue.ShowDialog() != DialogResult.OK)
                        return;

                    // Assigning through PropertyValue pushes the edited text back into the designer
                    // model.
                    propertyValue.Value = textDialogue.PersistText.Text;
                }
            }), propertyValue);
		}
	}

	/// <summary>
	/// Marks a string property with the kind of script it holds, so TextPropertyValueEditor can
	/// choose how to edit it.
	/// </summary>
	internal class TextTypeAttribute : Attribute
	{
		public TextTypeAttribute(TextType type)
		{
            this.TextType = type;
		}

        public TextType TextType
        {
            get;
            set;
        }
	}


    /// <summary>
    /// Rectangular zone with an optional name, a page, a unit and a coordinate space; Load and
    /// Store map it to a Zone element that holds left/top/right/bottom attributes.
    /// </summary>
    [DisplayName("Rectangle")]
    public class ZoneRectangle : ICloneable
    {
        public string Name
        {
            get;
            set;
        }

        public Rectangle Rectangle
        {
            get;
            set;
        }

        public Index Page
        {
            get;
            set;
        }

        public UNITTYPE Unit
        {
            get;
            set;
        }

        public IMAGEINDEX Coordinates
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults: Coordinates is ORIGINAL and Page is a new Index, while Unit keeps the enum's
        /// default value and Name stays null.
        /// </summary>
        public ZoneRectangle()
        {
            Coordinates = IMAGEINDEX.II_ORIGINAL;
            Page        = new Index();
        }

        /// <summary>
        /// Rectangle is a struct and is copied by assignment; Page is copied through Index.Clone.
        /// An empty Name is left null in the copy, which ToString and Store treat the same as
        /// empty.
        /// </summary>
        public virtual object Clone()
        {
            var rectangle = new ZoneRectangle();

            if (!String.IsNullOrEmpty(Name)) 
                rectangle.Name = (string)Name.Clone();
            rectangle.Rectangle   = Rectangle;
            if (Page != null) 
                rectangle.Page    = (Index)Page.Clone();
            rectangle.Unit        = Unit;
            rectangle.Coordinates = Coordinates;
            return rectangle;
        }

        /// <summary>
        /// An unnamed zone shows its type name in developer mode and a prompt to enter a name
        /// otherwise.
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrEmpty(Name))
                return Name;
            return Personalization.DeveloperMode ? GetType().Name : "Enter a name!";
        }

        /// <summary>
        /// Virtual hook so QualifiedZoneRectangle can read a Source/SourcePage pair instead; this
        /// version requires a Page element and throws if none is found.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void LoadPage(XElement node)
        {
            var xml = ((IEnumerable)node.XPathEvaluate(".//Page/@value")).Cast<XAttribute>().FirstOrDefault();
            if (xml == null)
                throw(new Exception("Missing attribute: Page/@value"));
            Page = Index.Parse(xml.Value);
        }

        /// <summary>
        /// Reads the four edge attributes, the optional Name, the page through LoadPage, then
        /// UnitType and PageCoordinates; any missing required item throws before the later fields
        /// are set.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void Load(XElement node)
        {
            // The local shadows the Rectangle property; the property is set only after all four
            // edges have parsed.
            var Rectangle = new Rectangle();
            var xml       = node.Attribute("left");
            if (xml == null)
                throw(new Exception("Missing attribute: left"));
            Rectangle.X = int.Parse(xml.Value);

            xml = node.Attribute("top");
            if (xml == null)
                throw(new Exception("Missing attribute: top"));
            Rectangle.Y = int.Parse(xml.Value);

            xml = node.Attribute("right");
            if (xml == null)
                throw(new Exception("Missing attribute: right"));
            // Width and height are computed from the opposite edges: left=10 and right=50 give
            // Width 40, which Store writes back as Right = 10 + 40 = 50.
            Rectangle.Width = int.Parse(xml.Value) - Rectangle.X;

            xml = node.Attribute("bottom");
            if (xml == null)
                throw(new Exception("Missing attribute: bottom"));
            Rectangle.Height = int.Parse(xml.Value) - Rectangle.Y;

            this.Rectangle = Rectangle;
            // The ".//" path searches all descendants, so a Name element nested anywhere under the
            // node is accepted; a missing one leaves Name null.
            xml = ((IEnumerable)node.XPathEvaluate(".//Name/@value")).Cast<XAttribute>().FirstOrDefault();
            Name = xml != null ? xml.Value : null;

            // Dispatches virtually, so a subclass's page format is read here without Load itself
            // being overridden.
            LoadPage(node);

            xml = ((IEnumerable)node.XPathEvaluate(".//UnitType/@value")).Cast<XAttribute>().FirstOrDefault();
            if (xml == null)
                throw(new Exception("Missing attribute: UnitType/@value"));
            int number;
            // Accepts either a number, which must be a defined UNITTYPE value, or a member name;
            // an unknown name makes Enum.Parse throw.
            if (int.TryParse(xml.Value, out number))
            {
                if (!Enum.IsDefined(typeof(UNITTYPE), number))
                    throw(new Exception("Invalid UNITTYPE value"));
                Unit = (UNITTYPE)Enum.ToObject(typeof(UNITTYPE), number);
            }
            else
                Unit = (UNITTYPE)Enum.Parse(typeof(UNITTYPE), xml.Value);

            // Same rule as UnitType: a numeric value must be defined in IMAGEINDEX, otherwise the
            // text is parsed as a member name.
            xml = ((IEnumerable)node.XPathEvaluate(".//PageCoordinates/@value")).Cast<XAttribute>().FirstOrDefault();
            if (xml == null)
                throw(new Exception("Missing attribute: PageCoordinates/@value"));
            if (int.TryParse(xml.Value, out number))
            {
                if (!Enum.IsDefined(typeof(IMAGEINDEX), number))
                    throw(new Exception("Invalid IMAGEINDEX value"));
                Coordinates = (IMAGEINDEX)Enum.ToObject(typeof(IMAGEINDEX), number);
            }
            else
                Coordinates = (IMAGEINDEX)Enum.Parse(typeof(IMAGEINDEX), xml.Value);
        }

        /// <summary>
        /// Returns the Page element for Store; subclasses may return null so that no page element
        /// is written at all.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual XElement StorePage(ref int? inputfileindex)
        {
            var page = new XElement("Page");
            page.Add(new XAttribute("type"  , "integer"));
            page.Add(new XAttribute("value" , Page.ToString()));
            return page;
        }

        /// <summary>
        /// inputfileindex is passed by ref to StorePage, so any change made there reaches the
        /// caller of Store.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual XElement Store(ref int? inputfileindex)
        {
            var node = new XElement("Zone");

            // Right and Bottom are derived values (X + Width, Y + Height), which is the form Load
            // expects back.
            node.Add(new XAttribute("left"  , Rectangle.Left));
            node.Add(new XAttribute("top"   , Rectangle.Top));
            node.Add(new XAttribute("right" , Rectangle.Right));
            node.Add(new XAttribute("bottom", Rectangle.Bottom));

            // Name is written only when it is non-empty, which matches Load's handling of it as
            // optional.
            if (!String.IsNullOrEmpty(Name))
            {
                var name = new XElement("Name");
                name.Add(new XAttribute("type" , "string"));
                name.Add(new XAttribute("value", Name));
                node.Add(name);
            }

            XElement xml;

            xml = StorePage(ref inputfileindex);
            if (xml != null)
                node.Add(xml);

            // Enum ToString writes the member name, or the number when the value is not defined;
            // Load accepts both forms.
            xml = new XElement("UnitType");
            xml.Add(new XAttribute("type" , "integer"));
            xml.Add(new XAttribute("value", Unit.ToString()));
            node.Add(xml);

            xml = new XElement("PageCoordinates");
            xml.Add(new XAttribute("type" , "integer"));
            xml.Add(new XAttribute("value", Coordinates.ToString()));
            node.Add(xml);

            return node;
        }
    }

    /// <summary>
    /// Rectangle zone that can refer to a source file; only the page hooks and Clone differ from
    /// ZoneRectangle.
    /// </summary>
    public class QualifiedZoneRectangle : ZoneRectangle
    {
        /// <summary>
        /// The Windows Forms FileNameEditor lets the designer pick the source path through a file
        /// dialog.
        /// </summary>
        [Editor(typeof(FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Source
        {
            get;
            set;
        }

        /// <summary>
        /// Copies the same fields as the base Clone plus Source, so any new base field must also be
        /// added here.
        /// </summary>
        public override object Clone()
        {
            var rectangle = new QualifiedZoneRectangle();

            if (!String.IsNullOrEmpty(Name)) 
                rectangle.Name   = (string)Name.Clone();
            rectangle.Rectangle  = Rectangle;
            if (Page != null) 
                rectangle.Page   = (Index)Page.Clone();
            rectangle.Unit       = Unit;
            rectangle.Coordinates=Coordinates;
            if (!String.IsNullOrEmpty(Source))
                rectangle.Source = (string)Source.Clone();

            return rectangle;
        }

        /// <summary>
        /// The Source element is optional; when it is present, the SourcePage nested under it is
        /// required.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override void LoadPage(XElement node)
        {
            var xml = ((IEnumerable)node.XPathEvaluate(".//Source/@value")).Cast<XAttribute>().FirstOrDefault();
            if (xml != null)
            {
                Source  = xml.Value;
                // xml.Parent is the Source element that owns the value attribute, so the search
                // stays inside that Source element.
                xml     = ((IEnumerable)xml.Parent.XPathEvaluate(".//SourcePage/@value")).Cast<XAttribute>().FirstOrDefault();
                if (xml == null)
                    throw(new Exception("Missing attribute: SourcePage/@value"));
                Page    = Index.Parse(xml.Value);
            }
            else
            {
                // With no Source the page is reset to a fresh Index, because no page is written
                // for a zone without a source.
                Source  = null;
                Page    = new Index();
            }
        }

        /// <summary>
        /// Writes nothing when Source is null or empty, so such a zone's Page does not appear in
        /// the stored Zone element.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override XElement StorePage(ref int? inputfileindex)
        {
            if (!String.IsNullOrEmpty(Source))
            {
                var source = new XElement("Source");
                source.Add(new XAttribute("type"  , "string"));
                // With a value in inputfileindex, the Source value comes from
                // JobItem.ParameterInputFile instead of Source; otherwise environment variables
                // are expanded, so "%TEMP%\a.tif" is stored as the full path.
                if (inputfileindex.HasValue)
                    source.Add(new XAttribute("value" ,JobItem.ParameterInputFile(ref inputfileindex)));
                else
                    source.Add(new XAttribute("value" ,Environment.ExpandEnvironmentVariables(Source)));
                // SourcePage is nested inside Source, which is where LoadPage looks for it.
                var sourcepage = new XElement("SourcePage");
                sourcepage.Add(new XAttribute("type" , "integer"));
                sourcepage.Add(new XAttribute("value", Page.ToString()));
                source.Add(sourcepage);

                return source;
            }

            return null;
        }
    }

    /// <summary>
    /// Zone chosen by page and index rather than by a rectangle; it is stored as a Zone element
    /// with Page, Index, UnitType and PageCoordinates.
    /// </summary>
    [DisplayName("Zone")]
    public class IndexedZone : ICloneable
    {
        public Index Page
        {
            get;
            set;
        }

        public Index Index
        {
            get;
            set;
        }

        public IMAGEINDEX Coordinates
        {
            get;
            set;
        }

        public UNITTYPE Unit
        {
            get;
            set;
        }
 
       /// <summary>
       /// Defaults: both Page and Index are new Index objects and Coordinates is ORIGINAL; Unit
       /// keeps its default value.
       /// </summary>
       public IndexedZone()
        {
            Coordinates = IMAGEINDEX.II_ORIGINAL;
            Page        = new Index();
            Index       = new Index();
        }

        /// <summary>
        /// Page and Index are each copied through Index.Clone; a null value is left at the new
        /// zone's default Index.
        /// </summary>
        public virtual object Clone()
        {
            var zone = new IndexedZone();

            if (Page != null) 
                zone.Page   = (Index)Page.Clone();
            if (Index != null) 
                zone.Index  = (Index)Index.Clone();
            zone.Coordinates=Coordinates;
            zone.Unit       =Unit;

            return zone;
        }

        /// <summary>
        /// No name exists, so the label is fixed apart from the developer-mode type name.
        /// </summary>
        public override string ToString()
        {
            return Personalization.DeveloperMode ? GetType().Name : "Zone";
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void LoadPage(XElement node)
        {
            var xml = ((IEnumerable)node.XPathEvaluate(".//Page/@value")).Cast<XAttribute>().FirstOrDefault();
            if (xml == null)
                throw(new Exception("Missing attribute: Page/@value"));
            Page = Index.Parse(xml.Value);
        }

        /// <summary>
        /// Reads the page first through the LoadPage hook, then the required Index, UnitType and
        /// PageCoordinates; the first missing element throws.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void Load(XElement node)
        {
            LoadPage(node);

            var xml = ((IEnumerable)node.XPathEvaluate(".//Index/@value")).Cast<XAttribute>().FirstOrDefault();
            if (xml == null)
                throw(new Exception("Missing attribute: Index/@value"));
            Index = Index.Parse(xml.Value);

            xml = ((IEnumerable)node.XPathEvaluate(".//UnitType/@value")).Cast<XAttribute>().FirstOrDefault();
            if (xml == null)
                throw(new Exception("Missing attribute: UnitType/@value"));
            int number;
            if (int.TryParse(xml.Value, out number))
            {
                if (!Enum.IsDefined(typeof(UNITTYPE), number))
                    throw(new Exception("Invalid UNITTYPE value"));
                Unit = (UNITTYPE)Enum.ToObject(typeof(UNITTYPE), number);
            }
            else
                Unit = (UNITTYPE)Enum.Parse(typeof(UNITTYPE), xml.Value);

            xml = ((IEnumerable)node.XPathEvaluate(".//PageCoordinates/@value")).Cast<XAttribute>().FirstOrDefault();
            if (xml == null)
                throw(new Exception("Missing attribute: PageCoordinates/@value"));
            if (int.TryParse(xml.Value, out number))
            {
                if (!Enum.IsDefined(typeof(IMAGEINDEX), number))
                    throw(new Exception("Invalid IMAGEINDEX value"));
                Coordinates = (IMAGEINDEX)Enum.ToObject(typeof(IMAGEINDEX), number);
            }
            else
                Coordinates = (IMAGEINDEX)Enum.Parse(typeof(IMAGEINDEX), xml.Value);
        }

        /// <summary>
        /// Base page format used by Store; QualifiedIndexedZone overrides it with the Source form.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual XElement StorePage(ref int? inputfileindex)
        {
            var page = new XElement("Page");
            page.Add(new XAttribute("type"  , "integer"));
            page.Add(new XAttribute("value" , Page.ToString()));
            return page;
        }

        /// <summary>
        /// Writes the page element only when StorePage returns one, then Index, UnitType and
        /// PageCoordinates in a fixed order.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual XElement Store(ref int? inputfileindex)
        {
            var node = new XElement("Zone");

            XElement xml;

            xml = StorePage(ref inputfileindex);
            if (xml != null)
                node.Add(xml);

            xml = new XElement("Index");
            xml.Add(new XAttribute("type" , "integer"));
            xml.Add(new XAttribute("value", Index.ToString()));
            node.Add(xml);

            xml = new XElement("UnitType");
            xml.Add(new XAttribute("type" , "integer"));
            xml.Add(new XAttribute("value", Unit.ToString()));
            node.Add(xml);

            xml = new XElement("PageCoordinates");
            xml.Add(new XAttribute("type" , "integer"));
            xml.Add(new XAttribute("value", Coordinates.ToString()));
            node.Add(xml);

            return node;
        }
    }

    /// <summary>
    /// Indexed zone that can refer to a source file; it reads and writes its page through a nested
    /// Source/SourcePage pair.
    /// </summary>
    public class QualifiedIndexedZone : IndexedZone
    {
        [Editor(typeof(FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Source
        {
            get;
            set;
        }

        /// <summary>
        /// Must copy every base field itself, because it builds a new QualifiedIndexedZone instead
        /// of calling the base Clone.
        /// </summary>
        public override object Clone()
        {
            var zone = new QualifiedIndexedZone();

            if (Page != null) 
                zone.Page   = (Index)Page.Clone();
            if (Index != null) 
                zone.Index  = (Index)Index.Clone();
            zone.Coordinates=Coordinates;
            zone.Unit       =Unit;
            if (!String.IsNullOrEmpty(Source))
                zone.Source = (string)Source.Clone();

            return zone;
        }

        /// <summary>
        /// Source is optional, but a present Source must contain a SourcePage; without Source the
        /// page is reset to a new Index.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override void LoadPage(XElement node)
        {
            var xml = ((IEnumerable)node.XPathEvaluate(".//Source/@value")).Cast<XAttribute>().FirstOrDefault();
            if (xml != null)
            {
                Source  = xml.Value;
                xml     = ((IEnumerable)xml.Parent.XPathEvaluate(".//SourcePage/@value")).Cast<XAttribute>().FirstOrDefault();
                if (xml == null)
                    throw(new Exception("Missing attribute: SourcePage/@value"));
                Page    = Index.Parse(xml.Value);
            }
            else
            {
                Source  = null;
                Page    = new Index();
            } 
        }

        /// <summary>
        /// Writes nothing for an empty Source; otherwise the value comes from the input-file
        /// parameter or the expanded path, with SourcePage nested inside.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override XElement StorePage(ref int? inputfileindex)
        {
            if (!String.IsNullOrEmpty(Source))
            {
                var source = new XElement("Source");
                source.Add(new XAttribute("type"  , "string"));
                if (inputfileindex.HasValue)
                    source.Add(new XAttribute("value" ,JobItem.ParameterInputFile(ref inputfileindex)));
                else
                    source.Add(new XAttribute("value" ,Environment.ExpandEnvironmentVariables(Source)));
                var sourcepage = new XElement("SourcePage");
                sourcepage.Add(new XAttribute("type" , "integer"));
                sourcepage.Add(new XAttribute("value", Page.ToString()));
                source.Add(sourcepage);

                return source;
            }

            return null;
        }
    }

    /// <summary>
    /// Zone that is identified by an optional name and a page, with no rectangle or index.
    /// </summary>
    [DisplayName("Zone")]
    public class NamedZone : ICloneable
    {
        public string Name
        {
            get;
            set;
        }

        public Index Page
        {
            get;
            set;
        }

        public IMAGEINDEX Coordinates
        {
            get;
            set;
        }

        public UNITTYPE Unit
        {
            get;
            set;
        }

        public NamedZone()
        {
            Coordinates = IMAGEINDEX.II_ORIGINAL;
            Page        = new Index();
        }

        /// <summary>
        /// An empty Name is left null in the copy; Page is copied only when it is not null.
        /// </summary>
        public virtual object Clone()
        {
            var zone = new NamedZone();

            if (!String.IsNullOrEmpty(Name)) 
                zone.Name    = (string)Name.Clone();
            if (Page != null) 
                zone.Page    = (Index)Page.Clone();
            zone.Coordinates = Coordinates;
            zone.Unit        = Unit;

            return zone;
        }

        public override string ToString()
        {
            if (!String.IsNullOrEmpty(Name))
                return Name;
            return Personalization.DeveloperMode ? GetType().Name : "Enter a name!";
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void LoadPage(XElement node)
        {
            var xml = ((IEnumerable)node.XPathEvaluate(".//Page/@value")).Cast<XAttribute>().FirstOrDefault();
            if (xml == null)
                throw(new Exception("Missing attribute: Page/@value"));
            Page = Index.Parse(xml.Value);
        }

        /// <summary>
        /// Name is optional and is read first, then the page through LoadPage, then the required
        /// UnitType and PageCoordinates.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void Load(XElement node)
        {
            var xml = ((IEnumerable)node.XPathEvaluate(".//Name/@value")).Cast<XAttribute>().FirstOrDefault();
            Name    = xml != null ? xml.Value : null;

            LoadPage(node);

            xml = ((IEnumerable)node.XPathEvaluate(".//UnitType/@value")).Cast<XAttribute>().FirstOrDefault();
            if (xml == null)
                throw(new Exception("Missing attribute: UnitType/@value"));
            int number;
            if (int.TryParse(xml.Value, out number))
            {
                if (!Enum.IsDefined(typeof(UNITTYPE), number))
                    throw(new Exception("Invalid UNITTYPE value"));
                Unit = (UNITTYPE)Enum.ToObject(typeof(UNITTYPE), number);
            }
            else
                Unit = (UNITTYPE)Enum.Parse(typeof(UNITTYPE), xml.Value);

            xml = ((IEnumerable)node.XPathEvaluate(".//PageCoordinates/@value")).Cast<XAttribute>().FirstOrDefault();
            if (xml == null)
                throw(new Exception("Missing attribute: PageCoordinates/@value"));
            if (int.TryParse(xml.Value, out number))
            {
                if (!Enum.IsDefined(typeof(IMAGEINDEX), number))
                    throw(new Exception("Invalid IMAGEINDEX value"));
                Coordinates = (IMAGEINDEX)Enum.ToObject(typeof(IMAGEINDEX), number);
            }
            else
                Coordinates = (IMAGEINDEX)Enum.Parse(typeof(IMAGEINDEX), xml.Value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual XElement StorePage(ref int? inputfileindex)
        {
            var page = new XElement("Page");
            page.Add(new XAttribute("type"  , "integer"));
            page.Add(new XAttribute("value" , Page.ToString()));
            return page;
        }

        /// <summary>
        /// Same layout as ZoneRectangle.Store without the edge attributes: optional Name, page
        /// element from StorePage, then UnitType and PageCoordinates.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual XElement Store(ref int? inputfileindex)
        {
            var node = new XElement("Zone");

            XElement xml;

            if (!String.IsNullOrEmpty(Name))
            {
                xml = new XElement("Name");
                xml.Add(new XAttribute("type" , "string"));
                xml.Add(new XAttribute("value", Name));
                node.Add(xml);
            }

            xml = StorePage(ref inputfileindex);
            if (xml != null)
                node.Add(xml);

            xml = new XElement("UnitType");
            xml.Add(new XAttribute("type" , "integer"));
            xml.Add(new XAttribute("value", Unit.ToString()));
            node.Add(xml);

            xml = new XElement("PageCoordinates");
            xml.Add(new XAttribute("type" , "integer"));
            xml.Add(new XAttribute("value", Coordinates.ToString()));
            node.Add(xml);

            return node;
        }
    }
}
