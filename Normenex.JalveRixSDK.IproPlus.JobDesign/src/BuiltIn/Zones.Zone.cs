/*
 * Models a rectangular recognition zone with its settings and converts it to and from a Zone XML
 * element. Load reads the element's attributes and the values of its descendant elements, and
 * accepts enum values either as integers or as names. Store writes enum names, so its output can
 * be read back by Load. Page handling goes through the virtual LoadPage/StorePage pair, which Load
 * and Store call midway; the two source-qualified variants override this pair to nest the page
 * under a Source element that also carries a file name. Each Clone builds a new instance of its
 * own class and copies properties across.
 */
using System;
using System.Linq;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    /// <summary>
    /// Defines a zone on the InputFile.  See the Help documentation for a detailed description.
    /// </summary>
    public class Zone : ICloneable
    {
        /// <summary>
        /// (External) Name of the Zone
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// (External) Zone on the Page
        /// </summary>
        public System.Drawing.Rectangle Rectangle { get; set; }

        /// <summary>
        /// (External) Defines the target station of the data after zonal recognition.
        /// </summary>
        public ZONETYPE Type { get; set; }

        /// <summary>
        /// (External) Defines where should the recognition results be injected in the ACR Output document.
        /// </summary>
        public FILLINGMETHOD Method { get; set; }

        /// <summary>
        /// (External) Specifies the recognition module that will recognize the zone.
        /// </summary>
        public RECOGNITIONMODULE Module { get; set; }

        /// <summary>
        /// (External) defines the Zone's associated page within the InputFile.
        /// </summary>
        /// <remarks>
        /// Page value is Zero-based: the First page of the input file is page 0, the second is page 1, etc.<br />
        /// Empty Page value means ALL PAGES at the proper RectangleF, which may be the same or different than the iSource pages rectangles.
        /// </remarks>
        public Index Page { get; set; }

        /// <summary>
        /// (External) Specifies what coordinate system defines the InputPage Rectangle (Rect property).
        /// </summary>
        public IMAGEINDEX Coordinates { get; set; }

        /// <summary>
        /// (External) Specifies the unit of the Rectangle Property.
        /// </summary>
        public UNITTYPE Unit { get; set; }

        /// <summary>
        /// initializes a new instance.
        /// </summary>
        public Zone()
        {
            // These defaults give a zone created without Load an image index and a non-null Page;
            // per the Page remarks, an empty Index stands for all pages.
            Coordinates = IMAGEINDEX.II_ORIGINAL;
            Page = new Index();
        }

        /// <summary>
        /// Creates a copy of this Zone.
        /// </summary>
        /// <returns>
        /// a copy of this Zone
        /// </returns>
        public virtual object Clone()
        {
            // The copy starts with the constructor's defaults, so anything skipped below keeps
            // them: Name stays null and Page stays a fresh empty Index.
            var target = new Zone();

            // An empty Name is not copied, so a zone named "" clones to one with a null Name;
            // ToString treats both the same way.
            if (!string.IsNullOrEmpty(Name))
                target.Name = (string)Name.Clone();

            // Rectangle is a struct and the enum properties are values, so plain assignment gives
            // the copy its own data.
            target.Rectangle = Rectangle;
            target.Type = Type;
            target.Method = Method;
            target.Module = Module;
            // Guards against a Page set to null through the public setter, where calling
            // Page.Clone() would throw.
            if (Page != null)
                target.Page = (Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Index)Page.Clone();
            target.Coordinates = Coordinates;
            target.Unit = Unit;
            return target;
        }

        /// <summary> 
        /// Returns the Name of this Item in the project.
        /// If no name is available, or name is not visible to the user, then the default class name is returned.
        /// </summary>
        /// <returns>
        /// Name or Default classname
        /// </returns>
        public override string ToString()
        {
            // Falls back when Name is null or empty: in developer mode it returns the runtime
            // class name, such as "QualifiedZone", and otherwise a prompt asking the user for a
            // name.
            return
                !string.IsNullOrEmpty(Name)
                    ? Name
                    : (Personalization.DeveloperMode
                        ? GetType().Name
                        : "Enter a name!");
        }

        /// <summary>
        /// Hidden from IntelliSense; Load calls it midway, and subclasses override it to change
        /// where the page value is read from.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal virtual void LoadPage(System.Xml.Linq.XElement node)
        {
            // XPathEvaluate returns an object that, for an attribute path, enumerates XAttribute,
            // so Cast and FirstOrDefault pick the first Page/@value among all descendants in
            // document order, or null when there is none.
            var page = ((System.Collections.IEnumerable)System.Xml.XPath.Extensions.XPathEvaluate(node, ".//Page/@value")).Cast<System.Xml.Linq.XAttribute>().FirstOrDefault();
            // The base zone requires a Page element; Store always writes one for this class
            // because the base StorePage never returns null.
            if (page == null)
                throw new Exception("Missing attribute: Page/@value");
            Page = Index.Parse(page.Value);
        }

        /// <summary>
        /// Loads the Zone's properties from the supplied XML
        /// </summary>
        /// <param name="node">Zone Definitions in XML format</param>
        public virtual void Load(System.Xml.Linq.XElement node)
        {
            // Shared scratch variable for the five integer-or-name enum parses below.
            int value;
            // The zone type is the value attribute of the Zone element itself, while the other
            // enums sit in child elements.
            var att = node.Attribute("value");
            if (att == null)
                throw new Exception("Missing attribute: value");
            // Accepts both forms: a number such as "2" is range-checked with IsDefined before
            // conversion, while a name, as Store writes it, goes to Enum.Parse, which throws on an
            // unknown name.
            if (int.TryParse(att.Value, out value))
            {
                if (!Enum.IsDefined(typeof(ZONETYPE), value))
                    throw new Exception("Invalid ZONETYPE value");
                Type = (ZONETYPE)Enum.ToObject(typeof(ZONETYPE), value);
            }
            else
                Type = (ZONETYPE)Enum.Parse(typeof(ZONETYPE), att.Value);

            System.Drawing.Rectangle rect = new System.Drawing.Rectangle();
            att = node.Attribute("left");
            if (att == null)
                throw new Exception("Missing attribute: left");
            rect.X = int.Parse(att.Value);
            att = node.Attribute("top");
            if (att == null)
                throw new Exception("Missing attribute: top");
            rect.Y = int.Parse(att.Value);
            att = node.Attribute("right");
            if (att == null)
                throw new Exception("Missing attribute: right");
            // Width is derived from the right edge: left 10 and right 110 give X 10 and Width 100.
            // Store writes Rectangle.Right, which is X + Width, so 110 round-trips. Left must be
            // read before right for this subtraction to work.
            rect.Width = int.Parse(att.Value) - rect.X;
            att = node.Attribute("bottom");
            if (att == null)
                throw new Exception("Missing attribute: bottom");
            rect.Height = int.Parse(att.Value) - rect.Y;
            // Rectangle is a struct property, so the value is built in a local and assigned once.
            Rectangle = rect;
            att = ((System.Collections.IEnumerable)System.Xml.XPath.Extensions.XPathEvaluate(node, ".//Name/@value")).Cast<System.Xml.Linq.XAttribute>().FirstOrDefault();
            // Name is the only optional child; Store omits it when empty, so such zones reload
            // with a null Name.
            Name = att != null ? att.Value : null;

            att = ((System.Collections.IEnumerable)System.Xml.XPath.Extensions.XPathEvaluate(node, ".//FillingMethod/@value")).Cast<System.Xml.Linq.XAttribute>().FirstOrDefault();
            if (att == null)
                throw new Exception("Missing attribute: FillingMethod/@value");
            if (int.TryParse(att.Value, out value))
            {
                if (!Enum.IsDefined(typeof(FILLINGMETHOD), value))
                    throw new Exception("Invalid FILLINGMETHOD value");
                Method = (FILLINGMETHOD)Enum.ToObject(typeof(FILLINGMETHOD), value);
            }
            else
                Method = (FILLINGMETHOD)Enum.Parse(typeof(FILLINGMETHOD), att.Value);
            att = ((System.Collections.IEnumerable)System.Xml.XPath.Extensions.XPathEvaluate(node, ".//RecognitionModule/@value")).Cast<System.Xml.Linq.XAttribute>().FirstOrDefault();
            if (att == null)
                throw new Exception("Missing attribute: RecognitionModule/@value");
            if (int.TryParse(att.Value, out value))
            {
                if (!Enum.IsDefined(typeof(RECOGNITIONMODULE), value))
                    throw new Exception("Invalid RECOGNITIONMODULE value");
                Module = (RECOGNITIONMODULE)Enum.ToObject(typeof(RECOGNITIONMODULE), value);
            }
            else
                Module = (RECOGNITIONMODULE)Enum.Parse(typeof(RECOGNITIONMODULE), att.Value);

            // Virtual dispatch: the base reads Page directly, while the qualified variants read an
            // optional Source element. It runs after Type, Rectangle, Name, Method and Module are
            // set, so an exception from here on leaves those earlier properties already updated.
            LoadPage(node);

            att = ((System.Collections.IEnumerable)System.Xml.XPath.Extensions.XPathEvaluate(node, ".//UnitType/@value")).Cast<System.Xml.Linq.XAttribute>().FirstOrDefault();
            if (att == null)
                throw new Exception("Missing attribute: UnitType/@value");
            if (int.TryParse(att.Value, out value))
            {
                if (!Enum.IsDefined(typeof(UNITTYPE), value))
                    throw new Exception("Invalid UNITTYPE value");
                Unit = (UNITTYPE)Enum.ToObject(typeof(UNITTYPE), value);
            }
            else
                Unit = (UNITTYPE)Enum.Parse(typeof(UNITTYPE), att.Value);
            // Like every child lookup here, a missing PageCoordinates throws, so XML without it is
            // rejected even though the constructor supplies a default.
            att = ((System.Collections.IEnumerable)System.Xml.XPath.Extensions.XPathEvaluate(node, ".//PageCoordinates/@value")).Cast<System.Xml.Linq.XAttribute>().FirstOrDefault();
            if (att == null)
                throw new Exception("Missing attribute: PageCoordinates/@value");
            if (int.TryParse(att.Value, out value))
            {
                if (!Enum.IsDefined(typeof(IMAGEINDEX), value))
                    throw new Exception("Invalid IMAGEINDEX value");
                Coordinates = (IMAGEINDEX)Enum.ToObject(typeof(IMAGEINDEX), value);
            }
            else
                Coordinates = (IMAGEINDEX)Enum.Parse(typeof(IMAGEINDEX), att.Value);
        }

        /// <summary>
        /// Counterpart of LoadPage, called from Store; a null return makes Store write no page
        /// element.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal virtual System.Xml.Linq.XElement StorePage(ref int? inputfileindex)
        {
            // The text comes from Index.ToString(), and LoadPage parses it back with Index.Parse,
            // so the two must stay compatible. The inputfileindex argument is not used in this
            // base version.
            var node = new System.Xml.Linq.XElement("Page");
            node.Add(new System.Xml.Linq.XAttribute("type", "integer"));
            node.Add(new System.Xml.Linq.XAttribute("value", Page.ToString()));
            return node;
        }

        /// <summary>
        /// Stores the ZONE's properties in Xml, which could be used with Load().
        /// </summary>
        /// <param name="inputfileindex">InputFile index, to load the appropriate page (bitmap). For null value no specific file is loaded (used in LoadSettings)</param>
        /// <returns>the Xml content</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal virtual System.Xml.Linq.XElement Store(ref int? inputfileindex)
        {
            // The "type" marker attributes written here are not read by Load, which only looks at
            // value attributes.
            var node = new System.Xml.Linq.XElement("Zone");
            node.Add(new System.Xml.Linq.XAttribute("type", "integer"));
            // Enum properties are written as names through ToString(), even though they are marked
            // integer; the Enum.Parse branch in Load reads them back.
            node.Add(new System.Xml.Linq.XAttribute("value", Type.ToString()));
            // Edges are stored rather than width and height; Load turns right and bottom back into
            // Width and Height.
            node.Add(new System.Xml.Linq.XAttribute("left", Rectangle.Left));
            node.Add(new System.Xml.Linq.XAttribute("top", Rectangle.Top));
            node.Add(new System.Xml.Linq.XAttribute("right", Rectangle.Right));
            node.Add(new System.Xml.Linq.XAttribute("bottom", Rectangle.Bottom));

            if (!string.IsNullOrEmpty(Name))
            {
                var sub = new System.Xml.Linq.XElement("Name");
                sub.Add(new System.Xml.Linq.XAttribute("type", "string"));
                sub.Add(new System.Xml.Linq.XAttribute("value", Name));
                node.Add(sub);
            }

            var elem = new System.Xml.Linq.XElement("FillingMethod");
            elem.Add(new System.Xml.Linq.XAttribute("type", "integer"));
            elem.Add(new System.Xml.Linq.XAttribute("value", Method.ToString()));
            node.Add(elem);
            elem = new System.Xml.Linq.XElement("RecognitionModule");
            elem.Add(new System.Xml.Linq.XAttribute("type", "integer"));
            elem.Add(new System.Xml.Linq.XAttribute("value", Module.ToString()));
            node.Add(elem);

            // A null result, which the qualified variants return when Source is empty, means the
            // zone is stored without any page element.
            elem = StorePage(ref inputfileindex);
            if (elem != null)
                node.Add(elem);

            // The order here matches the read order in Load, although Load finds children by
            // descendant path and does not depend on order.
            elem = new System.Xml.Linq.XElement("UnitType");
            elem.Add(new System.Xml.Linq.XAttribute("type", "integer"));
            elem.Add(new System.Xml.Linq.XAttribute("value", Unit.ToString()));
            node.Add(elem);
            elem = new System.Xml.Linq.XElement("PageCoordinates");
            elem.Add(new System.Xml.Linq.XAttribute("type", "integer"));
            elem.Add(new System.Xml.Linq.XAttribute("value", Coordinates.ToString()));
            node.Add(elem);
            return node;
        }
    }

    /// <summary>
    /// A Zone qualified with a Source filename.
    /// </summary>
    /// <remarks>
    /// This class is used within ZoneFiles designed earlier than the project-based general Zone, to also include an JalveRix page source.  See <see cref="NamedZone"/>.
    /// </remarks>
    public class QualifiedZone : Zone
    {
        /// <summary>
        /// (External) Filename of the Source
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FileNameEditor),
                                      typeof(System.Drawing.Design.UITypeEditor))]
        public string Source { get; set; }

        /// <summary>
        /// initializes a new instance.
        /// </summary>
        public QualifiedZone()
        {
            Coordinates = IMAGEINDEX.II_ORIGINAL;
            Page = new Index();
        }

        /// <summary>
        /// Creates a copy of this Zone.
        /// </summary>
        /// <returns>
        /// a copy of this Zone
        /// </returns>
        public override object Clone()
        {
            // The same copy as Zone.Clone plus Source; an empty Source stays null in the copy.
            var target = new QualifiedZone();

            if (!string.IsNullOrEmpty(Name))
                target.Name = (string)Name.Clone();

            target.Rectangle = Rectangle;
            target.Type = Type;
            target.Method = Method;
            target.Module = Module;
            if (Page != null)
                target.Page = (Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Index)Page.Clone();
            if (!string.IsNullOrEmpty(Source))
                target.Source = (string)Source.Clone();
            target.Coordinates = Coordinates;
            target.Unit = Unit;
            return target;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void LoadPage(System.Xml.Linq.XElement node)
        {
            System.Xml.Linq.XAttribute att;

            // Here Source is optional, and its presence decides whether a page is read at all. The
            // SourcePage lookup is scoped to the Source element through att.Parent, so a
            // SourcePage elsewhere in the zone is ignored.
            att = ((System.Collections.IEnumerable)System.Xml.XPath.Extensions.XPathEvaluate(node, ".//Source/@value")).Cast<System.Xml.Linq.XAttribute>().FirstOrDefault();
            if (att != null)
            {
                Source = att.Value;

                att = ((System.Collections.IEnumerable)System.Xml.XPath.Extensions.XPathEvaluate(att.Parent, ".//SourcePage/@value")).Cast<System.Xml.Linq.XAttribute>().FirstOrDefault();
                // A Source element without a nested SourcePage is rejected.
                if (att == null)
                    throw new Exception("Missing attribute: SourcePage/@value");
                Page = Index.Parse(att.Value);
            }
            else
            {
                // Without Source, any Page element is ignored and the zone is reset to no source
                // and an empty Index, which matches StorePage writing nothing when Source is
                // empty.
                Source = null;
                Page = new Index();
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override System.Xml.Linq.XElement StorePage(ref int? inputfileindex)
        {
            // The page is written only inside a Source element, so a zone without Source loses its
            // Page value on store, and LoadPage then yields an empty Index.
            if (!string.IsNullOrEmpty(Source))
            {
                var elem = new System.Xml.Linq.XElement("Source");
                elem.Add(new System.Xml.Linq.XAttribute("type", "string"));
                // With an input file index, the value comes from JobItem.ParameterInputFile, which
                // receives the index by reference, and not from Source. With null, Source is
                // written with environment variables expanded, so the stored text has no %VAR%
                // placeholders, and on reload Source holds the expanded path.
                if (inputfileindex.HasValue)
                    elem.Add(new System.Xml.Linq.XAttribute("value", JobItem.ParameterInputFile(ref inputfileindex)));
                else
                    elem.Add(new System.Xml.Linq.XAttribute("value", Environment.ExpandEnvironmentVariables(Source)));
                // SourcePage is nested inside Source because that is where LoadPage looks for it.
                elem.Add(new System.Xml.Linq.XElement("SourcePage", new System.Xml.Linq.XAttribute("type", "integer"),
                                                      new System.Xml.Linq.XAttribute("value", Page.ToString())));
                return elem;
            }
            else
                return null;
        }
    }

    /// <summary>
    /// A Zone with a name definition, used for template and external sources.
    /// </summary>
    /// <remarks>
    /// This class is used for template or database zones.  See <see cref="QualifiedZone"/>.
    /// </remarks>
    public class QualifiedNamedZone : NamedZone
    {
        /// <summary>
        /// (External) Filename of the Source
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FileNameEditor),
                                      typeof(System.Drawing.Design.UITypeEditor))]
        public string Source { get; set; }

        /// <summary>
        /// initializes a new instance.
        /// </summary>
        public QualifiedNamedZone()
        {
            Coordinates = IMAGEINDEX.II_ORIGINAL;
            Page = new Index();
        }

        /// <summary>
        /// Creates a copy of this Zone.
        /// </summary>
        /// <returns>
        /// a copy of this Zone
        /// </returns>
        public override object Clone()
        {
            // As in the other Clone methods, an empty Name or Source stays null in the copy, and a
            // null Page leaves the constructor's empty Index.
            var target = new QualifiedNamedZone();

            if (!string.IsNullOrEmpty(Name))
                target.Name = (string)Name.Clone();

            if (Page != null)
                target.Page = (Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Index)Page.Clone();
            target.Coordinates = Coordinates;
            target.Unit = Unit;
            if (!string.IsNullOrEmpty(Source))
                target.Source = (string)Source.Clone();
            return target;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override void LoadPage(System.Xml.Linq.XElement node)
        {
            System.Xml.Linq.XAttribute att;

            // The same rules as QualifiedZone.LoadPage apply: a page is read only from a
            // SourcePage nested under a Source element, and a missing Source resets both Source
            // and Page.
            att = ((System.Collections.IEnumerable)System.Xml.XPath.Extensions.XPathEvaluate(node, ".//Source/@value")).Cast<System.Xml.Linq.XAttribute>().FirstOrDefault();
            if (att != null)
            {
                Source = att.Value;

                att = ((System.Collections.IEnumerable)System.Xml.XPath.Extensions.XPathEvaluate(att.Parent, ".//SourcePage/@value")).Cast<System.Xml.Linq.XAttribute>().FirstOrDefault();
                if (att == null)
                    throw new Exception("Missing attribute: SourcePage/@value");
                Page = Index.Parse(att.Value);
            }
            else
            {
                Source = null;
                Page = new Index();
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal override System.Xml.Linq.XElement StorePage(ref int? inputfileindex)
        {
            // The output has the same shape as QualifiedZone.StorePage, so each of the two classes
            // can read the other's Source element.
            if (!string.IsNullOrEmpty(Source))
            {
                var elem = new System.Xml.Linq.XElement("Source");
                elem.Add(new System.Xml.Linq.XAttribute("type", "string"));
                // The inputfileindex argument is passed on by reference, so any change
                // ParameterInputFile makes to it reaches the caller of Store.
                if (inputfileindex.HasValue)
                    elem.Add(new System.Xml.Linq.XAttribute("value", JobItem.ParameterInputFile(ref inputfileindex)));
                else
                    elem.Add(new System.Xml.Linq.XAttribute("value", Environment.ExpandEnvironmentVariables(Source)));
                elem.Add(new System.Xml.Linq.XElement("SourcePage", new System.Xml.Linq.XAttribute("type", "integer"),
                                                      new System.Xml.Linq.XAttribute("value", Page.ToString())));
                return elem;
            }
            else
                return null;
        }
    }
}
