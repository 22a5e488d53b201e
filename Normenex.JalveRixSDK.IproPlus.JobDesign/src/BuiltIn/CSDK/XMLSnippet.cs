/*
 * The base of the objects whose values go into a job item's XML as a
 * list of named, typed values (converter properties, document settings, workflow parameters).
 * GetXML writes every browsable value that differs from its DefaultValue, recursing into nested snippets;
 * SetXML reads such a list back, finding each value by its dotted name. The derived classes decide
 * the element names (GetRoot, GetChildName), the name attribute (GetAttribName) and how enums are
 * read (ParseEnum).
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.XPath;

    public abstract class XMLSnippet
    {
        /// <summary>
        /// The root element with one child per changed value, or null when nothing changed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual XElement GetXML(bool verbose, string parameter = null)
        {
            XElement root = this.GetRoot();
            if (!this.GetXML(root, verbose))
                return null;
            return root;
        }

        /// <summary>
        /// Adds the changed values of this object and of its nested snippets to root and tells
        /// whether anything was added.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool GetXML(XElement root, bool verbose)
        {
            bool written = false;
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                if (!property.IsBrowsable)
                    continue;
                object value = property.GetValue(this);
                if (value == null)
                    continue;
                XMLSnippet snippet = value as XMLSnippet;
                if (snippet != null)
                    written |= snippet.GetXML(root, verbose);
                else
                    written |= this.GetXML(root, property, value, verbose);
            }
            return written;
        }

        /// <summary>
        /// Writes one value as an element named after GetChildName with the name, type and value
        /// attributes; values equal to their DefaultValue and unsupported types are left out.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual bool GetXML(XElement root, PropertyDescriptor propertyinfo, object value, bool verbose)
        {
            DefaultValueAttribute defaultvalue = propertyinfo.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
            if (defaultvalue != null && object.Equals(value, defaultvalue.Value))
                return false;
            string type = TypeName(propertyinfo.PropertyType);
            if (type == null)
                return false;
            XElement element = new XElement(this.GetChildName().Split('/').Last());
            element.Add(new XAttribute(this.GetAttribName(), propertyinfo.Name));
            element.Add(new XAttribute("type", type));
            element.Add(new XAttribute("value", value is Enum ? value.ToString().Replace(", ", "|") : value));
            root.Add(element);
            return true;
        }

        /// <summary>
        /// The XML type token of a value type, or null when such values are not written.
        /// </summary>
        internal static string TypeName(Type type)
        {
            if (type == typeof(int) || type.IsEnum)
                return "integer";
            if (type == typeof(double))
                return "double";
            if (type == typeof(string))
                return "string";
            if (type == typeof(bool))
                return "boolean";
            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual string GetAttribName()
        {
            return "name";
        }

        /// <summary>
        /// Reads an enum value written as a number or as names joined with '|'.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual object ParseEnum(PropertyDescriptor propertyinfo, string value)
        {
            return Enum.Parse(propertyinfo.PropertyType, value.Replace('|', ','));
        }

        /// <summary>
        /// The snippet whose values SetXML fills for parameter; this object by default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual XMLSnippet GetRoot(string parameter = null)
        {
            return this;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual XElement GetRoot()
        {
            return new XElement(this.GetType().Name);
        }

        /// <summary>
        /// XPath of the value elements below a job item element.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual string GetChildName()
        {
            return ".//Value";
        }

        /// <summary>
        /// Sets the values listed below node (a job item element) on GetRoot(parameter). A value
        /// whose name matches no property is skipped; a value that cannot be read throws.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void SetXML(XElement node, string parameter)
        {
            XMLSnippet target = this.GetRoot(parameter);
            if (target == null)
                return;
            foreach (XElement element in node.XPathSelectElements(this.GetChildName()))
            {
                XAttribute name = element.Attribute(target.GetAttribName());
                XAttribute value = element.Attribute("value");
                if (name == null || value == null)
                    continue;
                target.SetValue(name.Value.Split('.'), 0, value.Value);
            }
        }

        /// <summary>
        /// Follows the dotted name through the nested snippets, creating missing ones; when the
        /// path does not lead to a property, the first value named like the last part is used.
        /// </summary>
        private bool SetValue(string[] path, int position, string text)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);
            PropertyDescriptor property = properties.Find(path[position], false);
            if (property != null && position == path.Length - 1 && TypeName(property.PropertyType) != null)
            {
                property.SetValue(this, this.ReadValue(property, text));
                return true;
            }
            if (property != null && position < path.Length - 1 && typeof(XMLSnippet).IsAssignableFrom(property.PropertyType))
            {
                XMLSnippet child = this.Child(property);
                if (child != null && child.SetValue(path, position + 1, text))
                    return true;
            }
            if (position != 0)
                return false;
            return this.SetByName(path[path.Length - 1], text);
        }

        private bool SetByName(string name, string text)
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                if (typeof(XMLSnippet).IsAssignableFrom(property.PropertyType))
                {
                    XMLSnippet child = this.Child(property);
                    if (child != null && child.SetByName(name, text))
                        return true;
                }
                else if (property.Name == name && TypeName(property.PropertyType) != null)
                {
                    property.SetValue(this, this.ReadValue(property, text));
                    return true;
                }
            }
            return false;
        }

        private XMLSnippet Child(PropertyDescriptor property)
        {
            XMLSnippet child = property.GetValue(this) as XMLSnippet;
            if (child == null && property.PropertyType.GetConstructor(Type.EmptyTypes) != null)
            {
                child = (XMLSnippet)Activator.CreateInstance(property.PropertyType);
                property.SetValue(this, child);
            }
            return child;
        }

        private object ReadValue(PropertyDescriptor property, string text)
        {
            Type type = property.PropertyType;
            if (type.IsEnum)
            {
                int number;
                if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                    return Enum.ToObject(type, number);
                return Enum.ToObject(type, Convert.ToInt32(this.ParseEnum(property, text), CultureInfo.InvariantCulture));
            }
            if (type == typeof(bool))
                return text.ParseBoolean();
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
