/*
 * Builds, at runtime, typed settings classes for the installed output converters and turns their
 * changed values into XML job properties. Initialize reads the configured converters from the
 * engine, mirrors each one's option tree in ConverterWrapper nodes, and emits one XMLProperty
 * subclass per converter and per option group with Reflection.Emit. It also emits an
 * OutputConverters type that holds one property per converter. The static constructor loads that
 * type from CSDK.ConvertersAssembly when one exists and fills the shared converter name lists and
 * display-name map. At save time, Properties.GetXML finds the requested converter's instance, and
 * XMLProperty.GetXML writes a Property element for each leaf value that differs from its emitted
 * DefaultValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.Properties;
using System.Xml.Linq;
using System.Reflection;
using Normenex.JalveRix.CSDK.IproPlus;
using System.Reflection.Emit;
using Normenex.JalveRix.Server.ConversionServiceMeta;
using Normenex.JalveRix.Server.CommonMeta;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn.CSDK
{
    /// <summary>
    /// The provider type decides which properties TypeDescriptor reports for this class, so GetXML
    /// and GetRoot below see the names that provider exposes.
    /// </summary>
    [TypeDescriptionProvider(typeof(PropertiesTypeDescriptionProvider))]
    [DisplayName("")]
    public class Properties : XMLSnippet
    {
        #region Public interface
        /// <summary>
        /// The generated OutputConverters type; the instance constructor needs it to be set first,
        /// either by the static constructor or by Initialize, because Activator.CreateInstance
        /// throws on a null type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static System.Type ConvertersType = null;

        // All properties will be interpreted as XMLProperty.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class XMLProperty : XMLSnippet
        {
            /// <summary>
            /// Every emitted option class calls this parameterless constructor first, from the IL
            /// that CreateClass writes, before it assigns its own fields.
            /// </summary>
            public XMLProperty()
            {

            }

            /// <summary>
            /// Returns false and adds nothing when the value equals its default or its type is
            /// unsupported. Otherwise it appends one Property element with propertyname, type and
            /// value attributes to root and returns true.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            internal override bool GetXML(XElement root, PropertyDescriptor propertyinfo, object value, bool verbose)
            {
                // "_fullname" is the private field CreateClass emits on every generated class, so
                // it is read by reflection from the runtime type. It holds the option group's
                // engine FullName, or "" on a converter's top-level class.
                string fullname = (string)GetType().GetField("_fullname", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(this);

                // Get the default value of the property, which is defined in the DefaultValueAttribute.
                object defaultvalue = null;
                // The first DefaultValueAttribute found wins; if there is none, defaultvalue stays
                // null and any non-null value counts as changed.
                foreach (object attrib in propertyinfo.Attributes)
                {
                    DefaultValueAttribute defaultvalueattrib = attrib as DefaultValueAttribute;
                    if (defaultvalueattrib != null)
                    {
                        defaultvalue = defaultvalueattrib.Value;
                        break;
                    }
                }

                // If a value equals to the default value, we don't need put it to the job definition.
                bool isenum = false;
                Type trueEnumType = null;
                if (propertyinfo.PropertyType.IsEnum)
                {
                    isenum = true;
                    // CreateClassProperty stores enum defaults with the int constructor of
                    // DefaultValueAttribute, so the boxed enum is unboxed to int before comparing.
                    // A boxed enum never Equals a boxed int, so without this cast every enum would
                    // look changed. Example: default 2 and value 2 give true, and nothing is
                    // written.
                    if (((int)value).Equals(defaultvalue))
                        return false;
                    else
                    {
                        // Matches on the emitted enum's short name, which is the option name plus
                        // "Enum", such as "FileOptionEnum" for an option named FileOption.
                        foreach (var kvp in TrueEnums)
                        {
                            if (kvp.Key == propertyinfo.PropertyType.Name)
                            {
                                trueEnumType = kvp.Value;
                                break;
                            }
                        }
                    }
                }
                else if (value.Equals(defaultvalue))
                {
                    // An unchanged scalar is left out, which keeps the job definition down to
                    // changed values.
                    return false;
                }

                // Joins group path and property name with a dot. With _fullname "A.B" and property
                // "Dpi" the name is "A.B.Dpi"; on a top-level class with an empty _fullname it is
                // just "Dpi".
                if (!String.IsNullOrEmpty(fullname))
                    fullname += ".";
                fullname += propertyinfo.Name;

                // Maps the CLR type to the type token written to XML; enums are written as
                // "integer" alongside int.
                string type = "";
                if (propertyinfo.PropertyType == typeof(int))
                {
                    type = "integer";
                }
                else if (propertyinfo.PropertyType == typeof(double))
                {
                    type = "double";
                }
                else if (propertyinfo.PropertyType == typeof(string))
                {
                    // A password option is recognised by the EditorAttribute that
                    // CreateClassProperty adds for PROPERTYCATEGORY_PASSWORD. Matching relies on
                    // the editor's assembly-qualified name being exactly the one EditorAttribute
                    // stores.
                    EditorAttribute editorattrib = propertyinfo.Attributes[typeof(EditorAttribute)] as EditorAttribute;
                    if (editorattrib != null && editorattrib.EditorTypeName == typeof(PasswordPropertyValueEditor).AssemblyQualifiedName)
                        type = "securedstring";
                    else
                        type = "string";

                }
                else if (propertyinfo.PropertyType == typeof(bool))
                {
                    type = "boolean";
                }
                else if (propertyinfo.PropertyType.IsEnum)
                {
                    type = "integer";
                }
                else
                {
                    // Other property types, such as nested option groups, are not written by this
                    // method and report false.
                    return false;
                }

                XElement property = new XElement("Property");
                property.Add(new XAttribute("propertyname", fullname));
                property.Add(new XAttribute("type", type));

                if (isenum)
                {
                    // Enums without a matching SDK enum are written as their int. Mapped ones are
                    // written as the SDK enum's name through Enum.ToObject, so a flags combination
                    // becomes a comma-separated list of names.
                    if (trueEnumType == null)
                        property.Add(new XAttribute("value", (int)value));
                    else
                        property.Add(new XAttribute("value", Enum.ToObject(trueEnumType, (int)value).ToString()));               
                }
                else
                {
                    // Non-enum values are written as they are, so int, double, bool and string
                    // values take the formatting that XAttribute applies.
                    property.Add(new XAttribute("value", value));     
                }
                
                root.Add(property);
                return true;
            }

            /// <summary>
            /// The attribute name under which GetXML stores each property's full dotted name.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            internal override string GetAttribName()
            {
                return "propertyname";
            }

            /// <summary>
            /// Reverses the name form written by GetXML for the enums listed in TrueEnums; every
            /// other enum goes to the base parser.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            internal override object ParseEnum(PropertyDescriptor propertyinfo, string value)
            {
                foreach (var kvp in TrueEnums)
                {
                    if (kvp.Key == propertyinfo.PropertyType.Name)
                    {
                        // '|' is turned into ',' so a value such as "A|B" parses as the flags
                        // combination "A,B", which Enum.Parse accepts.
                        return Enum.Parse(kvp.Value, value.Replace('|', ','));
                    }
                }

                return base.ParseEnum(propertyinfo, value);
            }
        }

        /// <summary>
        /// An instance of the generated OutputConverters type, with one property per converter, set
        /// by the constructor.
        /// </summary>
        public object Converters { get; set; }

        /// <summary>
        /// Maps the names of emitted enum types to the SDK enums with the same values, so those
        /// options can be written and read as names instead of raw integers. The keys are option
        /// names plus the "Enum" suffix that CreateClassProperty gives each emitted enum.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        static Dictionary<string, Type> TrueEnums = new Dictionary<string, Type>{
            {"FileOptionEnum", typeof(Normenex.JalveRix.CSDK.IproPlus.CONV_FILEOPTIONS)},
            {"OutputModeEnum", typeof(Normenex.JalveRix.CSDK.IproPlus.CONV_FORMATLEVEL)},
            {"ColorQualityEnum", typeof(Normenex.JalveRix.CSDK.IproPlus.TColorQValues)},
            {"PicturesEnum", typeof(Normenex.JalveRix.CSDK.IproPlus.R2_PICTURES_DPI)},
            {"UseMRCEnum", typeof(Normenex.JalveRix.CSDK.IproPlus.TMRCTypeValues)},
            {"PictureColorEnum", typeof(Normenex.JalveRix.CSDK.IproPlus.R2_PICTURES_BPP)}
        };

		/// <summary>
		/// Names of every usable converter in dotted form, such as "X.Text.Y"; filled by the static
		/// constructor or replaced by Initialize.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static List<string> ConverterListAll { get; private set; } = new List<string>();

        /// <summary>
        /// Dotted converter name to display name. Dictionary.Add throws if the same converter name
        /// arrives twice.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Dictionary<string, string> ConverterMapAll { get; private set; } = new Dictionary<string, string>();

        /// <summary>
        /// Converters whose name contains ".Image."; the static constructor also puts here any name
        /// that lacks ".Text.".
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static List<string> ConverterListImage { get; private set; } = new List<string>();

        /// <summary>
        /// Converters whose name contains ".Text.".
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static List<string> ConverterListText { get; private set; } = new List<string>();

        /// <summary>
        /// Each Properties instance gets its own OutputConverters object; which converter
        /// sub-objects exist at first depends on Settings.Default.AutoCreate at the time the type
        /// was emitted.
        /// </summary>
        public Properties()
            : base()
        {
            Converters = Activator.CreateInstance(ConvertersType);
        }
        #endregion

        #region Framework Properties
        #region Serial XML Interface
        /// <summary>
        /// parameter is a dotted converter name. Null is returned when it is empty, when no
        /// property matches, when the converter object is null, or when the snippet reports false,
        /// which leaves the caller with no element for that converter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override XElement GetXML(bool verbose, string parameter = null)
        {
            if (string.IsNullOrEmpty(parameter))
                return null;

            // Generated property names use '_' where the converter name has '.', so the name is
            // converted before matching.
            string convertername = parameter.Replace('.', '_');
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                if (property.Name == convertername)
                {
                    XElement root = GetRoot();
                    // The value is an emitted XMLProperty subclass, which is why the cast to
                    // XMLSnippet succeeds for converter properties.
                    XMLSnippet converterproperty = property.GetValue(this) as XMLSnippet;
                    if (converterproperty == null)
                        return null;

                    // The converter's properties are written under a fresh "Properties" element
                    // from GetRoot.
                    if (!converterproperty.GetXML(root, verbose))
                        return null;

                    return root;
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike GetXML, this creates and stores the converter object when it is null. That
        /// happens when the types were emitted with AutoCreate off, so the constructor stored null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override XMLSnippet GetRoot(string parameter = null)
        {
            if (string.IsNullOrEmpty(parameter))
                return null;

            string convertername = parameter.Replace('.', '_');
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                if (property.Name == convertername)
                {
                    var value = property.GetValue(this);
                    // Activator needs the property type's parameterless constructor, which
                    // CreateClass and Initialize always define.
                    if (value == null)
                    {
                        value = Activator.CreateInstance(property.PropertyType);
                        property.SetValue(this, value);
                    }
                    return value as XMLSnippet;
                }
            }

            return null;
        }

        /// <summary>
        /// The container element name shared by every converter's XML output.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override XElement GetRoot()
        {
            return new XElement("Properties");
        }

        /// <summary>
        /// XPath for finding the Property elements that XMLProperty.GetXML writes, at any depth.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override string GetChildName()
        {
            return ".//Property";
        }
        #endregion

        /// <summary>
        /// In-memory tree of one converter's options read from the engine. BuildConverter and
        /// BuilConverterTree fill it, then CreateClass and CreateClassProperty turn each node into
        /// a generated class or property.
        /// </summary>
        class ConverterWrapper
        {
            public object Value { get; private set; }

            public string Name { get; private set; }

            public string FullName { get; private set; }

            public string DisplayName { get; private set; }

            /// <summary>
            /// Engine type of the node; PROPERTYTYPE_ITEM marks a group whose options are in
            /// Children, while the other types carry a scalar or enum Value.
            /// </summary>
            public PROPERTYTYPE PorpertyType { get; private set; }

            public PROPERTYCATEGORY PropertyCategory { get; private set; }

            public List<ConverterWrapper> Children { get; private set; }

            /// <summary>
            /// Decides whether CreateClass emits a nested class for this node (true) or a plain
            /// property (false).
            /// </summary>
            public bool HasChildren { get { return Children.Count > 0; } }

            /// <summary>
            /// EnumValues, EnumNames and EnumDescriptions are parallel arrays, filled only for enum
            /// nodes; entry i of each describes the same enum member.
            /// </summary>
            public int[] EnumValues { get; private set; }

            public string[] EnumNames { get; private set; }

            public string[] EnumDescriptions { get; private set; }

            /// <summary>
            /// A new node counts as an empty group until BuilConverterTree sets its real type.
            /// </summary>
            public ConverterWrapper()
            {
                Children = new List<ConverterWrapper>();
                PorpertyType = PROPERTYTYPE.PROPERTYTYPE_ITEM;
                PropertyCategory = PROPERTYCATEGORY.PROPERTYCATEGORY_NONE;
            }

            /// <summary>
            /// Fills a converter's root node in a fixed order: FileOption, then OutputMode if the
            /// converter has one, then the visible options under ".". The order of Children is the
            /// order of the generated properties.
            /// </summary>
            public static void BuildConverter(ConverterWrapper converterwrapper, Normenex.JalveRix.CSDK.IproPlus.Converter converter)
            {
                converterwrapper.Name = converter.Name;
                // An empty FullName gives the top-level class an empty _fullname, so its direct
                // options are written with no prefix.
                converterwrapper.FullName = "";
                ConverterProperty fileOption = null;
                // FileOption has no try/catch, so a converter without it makes Item throw and
                // stops Initialize.
                converter.Item("FileOption", out fileOption);

                using (fileOption)
                {
                    ConverterWrapper converterproperty = new ConverterWrapper();
                    BuilConverterTree(converterproperty, fileOption);
                    converterwrapper.Children.Add(converterproperty);
                }

                ConverterProperty outputMode = null;
                // A missing OutputMode is ignored by catching whatever Item throws, and the
                // converter is built without that child.
                try
                {
                    converter.Item("OutputMode", out outputMode);
                    using (outputMode)
                    {
                        ConverterWrapper converterproperty = new ConverterWrapper();
                        BuilConverterTree(converterproperty, outputMode);
                        converterwrapper.Children.Add(converterproperty);
                    }
                }
                catch
                {
                    // Some converters have no OutputMode; they are used without it.
                }

                ConverterProperty options = null;
                // "." asks the converter for its collection of top-level options, which is
                // enumerated below.
                converter.Item(".", out options);

                using (options)
                {
                    foreach (ConverterProperty option in options)
                    {
                        // The node is made before the visibility check, and a skipped node is just
                        // dropped; "continue" inside the using still disposes the option.
                        ConverterWrapper converterproperty = new ConverterWrapper();
                        using (option)
                        {
                            if (!option.Visible)
                                continue;
                            BuilConverterTree(converterproperty, option);

                            // If one node has no child nodes and the type is "ITEM", then we skip it.
                            if (!converterproperty.HasChildren && converterproperty.PorpertyType == PROPERTYTYPE.PROPERTYTYPE_ITEM)
                                continue;

                            converterwrapper.Children.Add(converterproperty);
                        }
                    }
                }
            }

            /// <summary>
            /// Copies one engine property into the node and recurses through PROPERTYTYPE_ITEM
            /// groups, so the node ends up holding the whole visible subtree.
            /// </summary>
            public static void BuilConverterTree(ConverterWrapper converter, ConverterProperty converterproperty)
            {
                ConverterEnumValues enumvalues = null;
                converter.FullName = converterproperty.FullName;
                converter.DisplayName = converterproperty.DisplayName;
                converter.Name = converterproperty.Name;
                converter.PorpertyType = converterproperty.Type;
                // If reading Category fails, the node keeps PROPERTYCATEGORY_NONE, so it is never
                // treated as a password option.
                try // Somehow this exception may happen when call this function, so we add a "try-catch" to handle that.
                {
                    converter.PropertyCategory = converterproperty.Category;
                }
                catch { }
                // Any type not listed here keeps a null Value and no children, and
                // CreateClassProperty later defines no property for it.
                switch (converter.PorpertyType)
                {
                    case PROPERTYTYPE.PROPERTYTYPE_BOOL:
                        converter.Value = converterproperty.Value;
                        break;
                    case PROPERTYTYPE.PROPERTYTYPE_STRING:
                        converter.Value = converterproperty.Value;
                        break;
                    case PROPERTYTYPE.PROPERTYTYPE_INT:
                        converter.Value = converterproperty.Value;
                        break;
                    case PROPERTYTYPE.PROPERTYTYPE_DOUBLE:
                        converter.Value = converterproperty.Value;
                        break;
                    // The current value becomes the default of the generated property, and the
                    // allowed members are copied into the three parallel arrays.
                    case PROPERTYTYPE.PROPERTYTYPE_ENUM:
                        converter.Value = converterproperty.Value;
                        converterproperty.GetEnumValues(out enumvalues);
                        using (enumvalues)
                        {
                            List<int> valuelist = new List<int>();
                            List<string> namelist = new List<string>();
                            List<string> descriptionlist = new List<string>();

                            foreach (ConverterEnumValue values in enumvalues)
                            {
                                using (values)
                                {
                                    valuelist.Add(values.Value);
                                    namelist.Add(values.Name);
                                    descriptionlist.Add(values.DisplayName);
                                }
                            }

                            converter.EnumValues = valuelist.ToArray();
                            converter.EnumNames = namelist.ToArray();
                            converter.EnumDescriptions = descriptionlist.ToArray();
                        }
                        break;
                    // Groups recurse with the same filter as BuildConverter: hidden children and
                    // groups that end up empty are dropped.
                    case PROPERTYTYPE.PROPERTYTYPE_ITEM:
                        foreach (ConverterProperty property in converterproperty)
                        {
                            ConverterWrapper propertyconverter = new ConverterWrapper();
                            using (property)
                            {
                                if (!property.Visible)
                                    continue;

                                BuilConverterTree(propertyconverter, property);

                                // If one node has no child nodes and the type is "ITEM", then we skip it.
                                if (!propertyconverter.HasChildren && propertyconverter.PorpertyType == PROPERTYTYPE.PROPERTYTYPE_ITEM)
                                    continue;

                                converter.Children.Add(propertyconverter);
                            }
                        }
                        break;
                }
            }

            /// <summary>
            /// Adds one leaf option to a class under construction: a hidden backing field,
            /// constructor IL that sets the field to the engine's current value, and a property
            /// whose DefaultValue equals that same value. Because of this match, XMLProperty.GetXML
            /// writes only values that differ from what the engine reported.
            /// </summary>
            public static void CreateClassProperty(TypeBuilder typebuilder, ILGenerator ilconstructor, ConverterWrapper converter, string name)
            {
                // Public (6), Family (4) and FamANDAssem (2) are all access values, and OR-ed
                // together they equal Public, so the accessors are public; SpecialName marks them
                // as property accessors.
                MethodAttributes attrib = MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig | MethodAttributes.Family | MethodAttributes.FamANDAssem;
                Type type = null;
                TypeBuilder enumbuilder = null;
                FieldBuilder fieldbuilder = null;
                CustomAttributeBuilder attribbuilder = null;

                // Loads "this" for the Stfld emitted after the switch; each case then pushes the
                // default value onto the stack.
                ilconstructor.Emit(OpCodes.Ldarg_0);

                switch (converter.PorpertyType)
                {
                    case PROPERTYTYPE.PROPERTYTYPE_INT:
                        // The Ldc_I4 constant and the DefaultValue are taken from the same Value,
                        // so a freshly built instance starts at its default.
                        ilconstructor.Emit(OpCodes.Ldc_I4, (int)converter.Value);
                        type = typeof(int);
                        attribbuilder = new CustomAttributeBuilder(typeof(DefaultValueAttribute).GetConstructor(new Type[] { type }), new object[] { (int)converter.Value });
                        break;
                    case PROPERTYTYPE.PROPERTYTYPE_BOOL:
                        // IL has no bool constant, so true or false is pushed as 1 or 0.
                        ilconstructor.Emit(OpCodes.Ldc_I4, Convert.ToInt32((bool)converter.Value));
                        type = typeof(bool);
                        attribbuilder = new CustomAttributeBuilder(typeof(DefaultValueAttribute).GetConstructor(new Type[] { type }), new object[] { (bool)converter.Value });
                        break;
                    case PROPERTYTYPE.PROPERTYTYPE_DOUBLE:
                        ilconstructor.Emit(OpCodes.Ldc_R8, (double)converter.Value);
                        type = typeof(double);
                        attribbuilder = new CustomAttributeBuilder(typeof(DefaultValueAttribute).GetConstructor(new Type[] { type }), new object[] { (double)converter.Value });
                        break;
                    case PROPERTYTYPE.PROPERTYTYPE_STRING:
                        type = typeof(string);
                        ilconstructor.Emit(OpCodes.Ldstr, (string)converter.Value);
                        attribbuilder = new CustomAttributeBuilder(typeof(DefaultValueAttribute).GetConstructor(new Type[] { type }), new object[] { (string)converter.Value });
                        break;
                    case PROPERTYTYPE.PROPERTYTYPE_ENUM:

                        // Emits a nested enum named after the option plus "Enum". That name is
                        // what TrueEnums and XMLProperty look up.
                        enumbuilder = typebuilder.DefineNestedType(name + "Enum", TypeAttributes.NestedPublic | TypeAttributes.Sealed, typeof(Enum));

                        // "value__" with SpecialName is the instance field the CLR requires on
                        // every enum; it fixes the underlying type as int.
                        fieldbuilder = enumbuilder.DefineField("value__", typeof(int), FieldAttributes.Private | FieldAttributes.SpecialName);
                        fieldbuilder.SetConstant(converter.Value);

                        for (int i = 0; i < converter.EnumValues.Count(); i++)
                        {
                            // Literal | Static makes each member a constant field. The access bits
                            // Family | FamANDAssem OR to Public, so the members are public.
                            fieldbuilder = enumbuilder.DefineField(converter.EnumNames[i], enumbuilder, FieldAttributes.Literal | FieldAttributes.Static | FieldAttributes.FamANDAssem | FieldAttributes.Family);
                            fieldbuilder.SetConstant(converter.EnumValues[i]);
                            if (!String.IsNullOrEmpty(converter.EnumDescriptions[i]))
                            {
                                attribbuilder = new CustomAttributeBuilder(typeof(DescriptionAttribute).GetConstructor(new Type[] { typeof(string) }), new object[] { converter.EnumDescriptions[i] });
                                fieldbuilder.SetCustomAttribute(attribbuilder);
                            }
                        }

                        // The converter attribute is given as an assembly-qualified type name
                        // string, the form TypeConverterAttribute(string) takes, built from the
                        // generic converter closed over the new enum.
                        Type enumconvertertype = typeof(CustomizedEnumConverter<>).MakeGenericType(enumbuilder);
                        attribbuilder = new CustomAttributeBuilder(typeof(TypeConverterAttribute).GetConstructor(new Type[] { typeof(string) }), new object[] { enumconvertertype.AssemblyQualifiedName });
                        enumbuilder.SetCustomAttribute(attribbuilder);

                        enumbuilder.CreateType();

                        // The enum field is set from the raw int, which the runtime accepts
                        // because int is the enum's underlying type.
                        ilconstructor.Emit(OpCodes.Ldc_I4, (int)converter.Value);
                        type = enumbuilder;
                        // The default is stored as an int, not as the enum, which is why
                        // XMLProperty.GetXML compares with ((int)value).
                        attribbuilder = new CustomAttributeBuilder(typeof(DefaultValueAttribute).GetConstructor(new Type[] { typeof(int) }), new object[] { (int)converter.Value });
                        break;
                    default:
                        ilconstructor.Emit(OpCodes.Pop);
                        return;
                }

                // The backing field is named "_" plus the option name and hidden from IntelliSense
                // and the debugger.
                fieldbuilder = typebuilder.DefineField("_" + name, type, FieldAttributes.Private);
                CustomAttributeBuilder attribbuilderBrowsable = new CustomAttributeBuilder(typeof(EditorBrowsableAttribute).GetConstructor(new Type[] { typeof(EditorBrowsableState) }), new object[] { EditorBrowsableState.Never });
                CustomAttributeBuilder attribbuilderDebucBrowsable = new CustomAttributeBuilder(typeof(DebuggerBrowsableAttribute).GetConstructor(new Type[] { typeof(DebuggerBrowsableState) }), new object[] { DebuggerBrowsableState.Never });
                fieldbuilder.SetCustomAttribute(attribbuilderBrowsable);
                fieldbuilder.SetCustomAttribute(attribbuilderDebucBrowsable);

                ilconstructor.Emit(OpCodes.Stfld, fieldbuilder);

                // A property with this name must not already exist on the type; each child name in
                // a group therefore needs to be unique.
                PropertyBuilder propertybuilder = typebuilder.DefineProperty(name, PropertyAttributes.HasDefault, type, null);
                propertybuilder.SetCustomAttribute(attribbuilder);

                if (!String.IsNullOrEmpty(converter.DisplayName))
                {
                    attribbuilder = new CustomAttributeBuilder(typeof(DisplayNameAttribute).GetConstructor(new Type[] { typeof(string) }), new object[] { converter.DisplayName });
                    propertybuilder.SetCustomAttribute(attribbuilder);
                }


                // Password options get the password editor, which XMLProperty.GetXML checks to
                // write "securedstring", plus hint and tooltip text.
                if (converter.PropertyCategory == PROPERTYCATEGORY.PROPERTYCATEGORY_PASSWORD)
                {
                    attribbuilder = new CustomAttributeBuilder(typeof(EditorAttribute).GetConstructor(new Type[] { typeof(Type), typeof(Type) }), new object[] { typeof(PasswordPropertyValueEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor) });
                    propertybuilder.SetCustomAttribute(attribbuilder);
                    attribbuilder = new CustomAttributeBuilder(typeof(HintTextAttribute).GetConstructor(new Type[] { typeof(string) }), new object[] { "Enter password" });
                    propertybuilder.SetCustomAttribute(attribbuilder);
                    attribbuilder = new CustomAttributeBuilder(typeof(ToolTipTextAttribute).GetConstructor(new Type[] { typeof(string) }), new object[] { "Enter password" });
                    propertybuilder.SetCustomAttribute(attribbuilder);
                }

                // The getter just returns the backing field.
                MethodBuilder getnameconverter = typebuilder.DefineMethod("get_" + name, attrib, type, new Type[] { });
                var ilgettername = getnameconverter.GetILGenerator();
                ilgettername.Emit(OpCodes.Ldarg_0);
                ilgettername.Emit(OpCodes.Ldfld, fieldbuilder);
                ilgettername.Emit(OpCodes.Ret);
                propertybuilder.SetGetMethod(getnameconverter);

                MethodBuilder setnameconverter = typebuilder.DefineMethod("set_" + name, attrib, null, new Type[] { type });
                var ilsetname = setnameconverter.GetILGenerator();

                // Write-only property taking a plain password and storing it encrypted
                if (converter.PropertyCategory == PROPERTYCATEGORY.PROPERTYCATEGORY_PASSWORD)
                {
                    // Extra write-only property "<name>Unsecured". Its setter passes the plain
                    // text through PasswordConverter.Encrypt, casts the result to string and calls
                    // the normal setter, so the backing field holds the encrypted form.
                    PropertyBuilder unsecurepropertybuilder
                        = typebuilder.DefineProperty(name + "Unsecured", PropertyAttributes.None, type, null);

                    MethodBuilder unsetnameconverter = typebuilder.DefineMethod("set_" + name + "Unsecured", attrib, null, new Type[] { type });
                    var ilunsetname = unsetnameconverter.GetILGenerator();
                    ilunsetname.Emit(OpCodes.Ldarg_0);
                    ilunsetname.Emit(OpCodes.Ldarg_1);
                    // Encrypt is looked up with public and non-public static flags, so it is found
                    // whatever its access level.
                    ilunsetname.Emit(OpCodes.Call, typeof(PasswordConverter).GetMethod("Encrypt", BindingFlags.NonPublic|BindingFlags.Static|BindingFlags.Public));
                    ilunsetname.Emit(OpCodes.Castclass, typeof(string));
                    ilunsetname.Emit(OpCodes.Call, setnameconverter);
                    ilunsetname.Emit(OpCodes.Ret);
                    unsecurepropertybuilder.SetSetMethod(unsetnameconverter);
                }

                // The normal setter stores its argument without any conversion; the encryption
                // only happens through the Unsecured path.
                ilsetname.Emit(OpCodes.Ldarg_0);
                ilsetname.Emit(OpCodes.Ldarg_1);
                ilsetname.Emit(OpCodes.Stfld, fieldbuilder);
                ilsetname.Emit(OpCodes.Ret);
                propertybuilder.SetSetMethod(setnameconverter);

            }

            /// <summary>
            /// Emits one class for a group node and returns the created type. Its constructor calls
            /// the XMLProperty constructor, stores FullName in _fullname, then sets each child
            /// field in Children order. Nested groups recurse into their own
            /// "&lt;FullName&gt;Property" class.
            /// </summary>
            public static Type CreateClass(ModuleBuilder modulebuilder, TypeBuilder typebuilder, ConverterWrapper converter, ConstructorBuilder constructorbuilder)
            {
                MethodAttributes attrib = MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig | MethodAttributes.Family | MethodAttributes.FamANDAssem;

                var ilconstructor = constructorbuilder.GetILGenerator();

                ilconstructor.Emit(OpCodes.Ldarg_0);
                // The base constructor has to run first on "this", which is the usual required
                // order for a constructor.
                ilconstructor.Emit(OpCodes.Call, typeof(XMLProperty).GetConstructor(new Type[] { }));

                // XMLProperty.GetXML reads this field by name through reflection, so the name
                // "_fullname" must stay as it is.
                FieldBuilder fieldbuilder = typebuilder.DefineField("_fullname", typeof(string), FieldAttributes.Private);
                CustomAttributeBuilder attribbuilderBrowsable = new CustomAttributeBuilder(typeof(EditorBrowsableAttribute).GetConstructor(new Type[] { typeof(EditorBrowsableState) }), new object[] { EditorBrowsableState.Never });
                CustomAttributeBuilder attribbuilderDebucBrowsable = new CustomAttributeBuilder(typeof(DebuggerBrowsableAttribute).GetConstructor(new Type[] { typeof(DebuggerBrowsableState) }), new object[] { DebuggerBrowsableState.Never });
                CustomAttributeBuilder attribbuilder = null;
                fieldbuilder.SetCustomAttribute(attribbuilderBrowsable);
                fieldbuilder.SetCustomAttribute(attribbuilderDebucBrowsable);
                ilconstructor.Emit(OpCodes.Ldarg_0);
                // Ldstr needs a string; a root node's FullName is "" from BuildConverter.
                ilconstructor.Emit(OpCodes.Ldstr, converter.FullName);
                ilconstructor.Emit(OpCodes.Stfld, fieldbuilder);

                foreach (ConverterWrapper child in converter.Children)
                {
                    // Leaf options become typed properties; nodes with children become properties
                    // whose type is a nested generated class.
                    if (!child.HasChildren)
                        CreateClassProperty(typebuilder, ilconstructor, child, child.Name);
                    else
                    {
                        // A group class is looked up by its FullName before it is defined, so a
                        // group whose FullName is already in the module reuses that class instead
                        // of defining a duplicate type name.
                        Type converterpropertytype = modulebuilder.GetType(child.FullName + "Property", false, false);

                        if (converterpropertytype == null)
                        {
                            // Group classes also derive from XMLProperty, so their leaves are
                            // written by the same GetXML logic with this group's FullName as
                            // prefix.
                            TypeBuilder convtypebuilder = modulebuilder.DefineType(child.FullName + "Property", TypeAttributes.Public, typeof(XMLProperty));
                            ConstructorBuilder convconstructorbuilder = convtypebuilder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, new Type[] { });
                            converterpropertytype = CreateClass(modulebuilder, convtypebuilder, child, convconstructorbuilder);
                        }

                        fieldbuilder = typebuilder.DefineField("_" + child.Name, converterpropertytype, FieldAttributes.Private);
                        fieldbuilder.SetCustomAttribute(attribbuilderBrowsable);
                        fieldbuilder.SetCustomAttribute(attribbuilderDebucBrowsable);

                        PropertyBuilder propertybuilder = typebuilder.DefineProperty(child.Name, PropertyAttributes.None, converterpropertytype, null);

                        attribbuilder = new CustomAttributeBuilder(typeof(TypeConverterAttribute).GetConstructor(new Type[] { typeof(Type) }), new object[] { typeof(ExpandableObjectConverter) });
                        propertybuilder.SetCustomAttribute(attribbuilder);

                        if (!String.IsNullOrEmpty(child.DisplayName))
                        {
                            attribbuilder = new CustomAttributeBuilder(typeof(DisplayNameAttribute).GetConstructor(new Type[] { typeof(string) }), new object[] { child.DisplayName });
                            propertybuilder.SetCustomAttribute(attribbuilder);
                        }

                        MethodBuilder getnameconverter = typebuilder.DefineMethod("get_" + child.Name, attrib, converterpropertytype, new Type[] { });
                        var ilgettername = getnameconverter.GetILGenerator();
                        ilgettername.Emit(OpCodes.Ldarg_0);
                        ilgettername.Emit(OpCodes.Ldfld, fieldbuilder);
                        ilgettername.Emit(OpCodes.Ret);
                        propertybuilder.SetGetMethod(getnameconverter);

                        MethodBuilder setnameconverter = typebuilder.DefineMethod("set_" + child.Name, attrib, null, new Type[] { converterpropertytype });
                        var ilsetname = setnameconverter.GetILGenerator();

                        ilsetname.Emit(OpCodes.Ldarg_0);
                        ilsetname.Emit(OpCodes.Ldarg_1);
                        ilsetname.Emit(OpCodes.Stfld, fieldbuilder);
                        ilsetname.Emit(OpCodes.Ret);
                        propertybuilder.SetSetMethod(setnameconverter);

                        ilconstructor.Emit(OpCodes.Ldarg_0);
                        // Settings.Default.AutoCreate is read while the IL is emitted, not when
                        // objects are built. Either every instance starts with sub-objects or
                        // every instance starts with nulls, until the types are emitted again.
                        if (BuiltIn.Properties.Settings.Default.AutoCreate)
                            ilconstructor.Emit(OpCodes.Newobj, converterpropertytype.GetConstructor(new Type[] { }));
                        else
                            ilconstructor.Emit(OpCodes.Ldnull);

                        ilconstructor.Emit(OpCodes.Stfld, fieldbuilder);
                    }
                }

                ilconstructor.Emit(OpCodes.Ret);

                // Gives the class a provider closed over its own type; the attribute takes an
                // assembly-qualified name string because the type is still being built.
                attribbuilder = new CustomAttributeBuilder(typeof(TypeDescriptionProviderAttribute).GetConstructor(new Type[] { typeof(string) }), new object[] { typeof(CustomizedClassTypeDescriptonProvider<>).MakeGenericType(typebuilder).AssemblyQualifiedName });
                typebuilder.SetCustomAttribute(attribbuilder);
                attribbuilder = new CustomAttributeBuilder(typeof(DisplayNameAttribute).GetConstructor(new Type[] { typeof(string) }), new object[] { "" });
                typebuilder.SetCustomAttribute(attribbuilder);

                // CreateType fixes the class, so all fields, properties and constructor IL must be
                // in place before this call.
                return typebuilder.CreateType();
            }
        }

        /// <summary>
        /// Resolves the configured converters against the engine, emits the OutputConverters type
        /// and every per-converter class, replaces the static lists, and saves the resolved names
        /// back to Settings.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static void Initialize()
        {
            List<string> ImageConverterList = new List<string>();
            List<string> TextConverterList = new List<string>();
            List<string> AmongConverterList = new List<string>();

            Dictionary<string, string> ConverterDisplayNameMaps = new Dictionary<string, string>();

            ModuleBuilder convertersmoudle = CSDK.ConvertersModuleBuilder;

            Converters convs = null;
            CSDK.Engine.GetConverters(out convs);
            using (convs)
            {
                // Names the engine cannot resolve are skipped, and the rewrite at the end removes
                // them from Settings.
                foreach (string conv in BuiltIn.Properties.Settings.Default.Converters)
                {
                    Converter cconv = null;
                    try
                    {
                        convs.GetItem(conv, out cconv);
                    }
                    catch
                    {
                        continue;
                    }
                    using (cconv)
                    {
                        string name = cconv.Name;
                        AmongConverterList.Add(name);
                        // Add throws on a converter name that is already present, such as a name
                        // listed twice in Settings.
                        ConverterDisplayNameMaps.Add(name, cconv.DisplayName);
                        // ".Text." is checked first, so a name holding both markers goes only into
                        // the text list; a name holding neither is kept only in the full list.
                        if (name.Contains(".Text."))
                        {
                            TextConverterList.Add(name);
                        }
                        else if(name.Contains(".Image."))
                        {
                            ImageConverterList.Add(name);
                        }
                    }
                }

                // The fallback runs only when nothing resolved, including when Settings holds no
                // names at all.
                if (AmongConverterList.Count == 0)
                {
                    // If totally no converter configured, we try to use the default value, normally happens by first open Job Editor
                    XmlReader reader = XmlReader.Create(new StringReader((string)BuiltIn.Properties.Settings.Default.Properties["Converters"].DefaultValue));
                    // The setting's declared default is XML for a StringCollection, so it is
                    // deserialized before use.
                    XmlSerializer serializer = new XmlSerializer(typeof(StringCollection));
                    StringCollection convertersdefaultvalue = (StringCollection)serializer.Deserialize(reader);
                    foreach (string conv in convertersdefaultvalue)
                    {
                        Converter cconv = null;
                        try
                        {
                            convs.GetItem(conv, out cconv);
                        }
                        catch
                        {
                            continue;
                        }
                        using (cconv)
                        {
                            string name = cconv.Name;
                            AmongConverterList.Add(name);
                            ConverterDisplayNameMaps.Add(name, cconv.DisplayName);
                            if (name.Contains(".Text."))
                            {
                                TextConverterList.Add(name);
                            }
                            else if (name.Contains(".Image."))
                            {
                                ImageConverterList.Add(name);
                            }
                        }
                    }
                }

                // The container type that Properties.Converters instantiates; it has no base type
                // besides object.
                TypeBuilder typebuilder = convertersmoudle.DefineType("OutputConverters", TypeAttributes.Public);
                // As in CreateClassProperty, the OR-ed access bits come to Public.
                MethodAttributes attrib = MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig | MethodAttributes.Family | MethodAttributes.FamANDAssem;

                var ilconstructor = typebuilder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, new Type[] { }).GetILGenerator();

                // The constructor first calls object's constructor, then sets one field per
                // converter in list order.
                ilconstructor.Emit(OpCodes.Ldarg_0);
                ilconstructor.Emit(OpCodes.Call, typeof(object).GetConstructor(new Type[] { }));

                foreach (string cname in AmongConverterList)
                {
                    Converter converter = null;
                    // Each name is looked up again; no exception handler is set up here, and these
                    // names already resolved once above.
                    convs.GetItem(cname, out converter);

                    using (converter)
                    {
                        ConverterWrapper converterwrapper = new ConverterWrapper();
                        ConverterWrapper.BuildConverter(converterwrapper, converter);

                        // The per-converter class takes the converter's dotted name as its type
                        // name, so dots act as namespace separators in the emitted module.
                        TypeBuilder propertytypebuilder = convertersmoudle.DefineType(converterwrapper.Name, TypeAttributes.Public, typeof(XMLProperty));
                        ConstructorBuilder constructorbuilder = propertytypebuilder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, new Type[] { });

                        ConverterWrapper.CreateClass(convertersmoudle, propertytypebuilder, converterwrapper, constructorbuilder);

                        // Property and field names cannot use the dotted form, so "A.B.C" becomes
                        // "A_B_C"; GetXML, GetRoot and the static constructor convert between the
                        // two forms.
                        string propertyname = converterwrapper.Name.Replace('.', '_');

                        FieldBuilder fieldbuilder = typebuilder.DefineField("_" + propertyname, propertytypebuilder, FieldAttributes.Private);

                        CustomAttributeBuilder attribbuilderBrowsable = new CustomAttributeBuilder(typeof(EditorBrowsableAttribute).GetConstructor(new Type[] { typeof(EditorBrowsableState) }), new object[] { EditorBrowsableState.Never });
                        CustomAttributeBuilder attribbuilderDebucBrowsable = new CustomAttributeBuilder(typeof(DebuggerBrowsableAttribute).GetConstructor(new Type[] { typeof(DebuggerBrowsableState) }), new object[] { DebuggerBrowsableState.Never });
                        fieldbuilder.SetCustomAttribute(attribbuilderBrowsable);
                        fieldbuilder.SetCustomAttribute(attribbuilderDebucBrowsable);
                        PropertyBuilder propertybuilder = typebuilder.DefineProperty(propertyname, PropertyAttributes.None, propertytypebuilder, null);

                        CustomAttributeBuilder attribbuilder = new CustomAttributeBuilder(typeof(TypeConverterAttribute).GetConstructor(new Type[] { typeof(Type) }), new object[] { typeof(ExpandableObjectConverter) });
                        propertybuilder.SetCustomAttribute(attribbuilder);

                        // DisplayName carries the engine's display name, and the static
                        // constructor reads it back into ConverterMapAll.
                        attribbuilder = new CustomAttributeBuilder(typeof(DisplayNameAttribute).GetConstructor(new Type[] { typeof(string) }), new object[] { converter.DisplayName });
                        propertybuilder.SetCustomAttribute(attribbuilder);

                        // DeveloperDisplayName keeps the raw dotted converter name next to the
                        // display name.
                        attribbuilder = new CustomAttributeBuilder(typeof(DeveloperDisplayNameAttribute).GetConstructor(new Type[] { typeof(string) }), new object[] { converterwrapper.Name });
                        propertybuilder.SetCustomAttribute(attribbuilder);

                        attribbuilder = new CustomAttributeBuilder(typeof(BrowsableAttribute).GetConstructor(new Type[] { typeof(bool) }), new object[] { true });
                        propertybuilder.SetCustomAttribute(attribbuilder);

                        MethodBuilder getnameconverter = typebuilder.DefineMethod("get_" + propertyname, attrib, propertytypebuilder, new Type[] { });
                        var ilgettername = getnameconverter.GetILGenerator();
                        ilgettername.Emit(OpCodes.Ldarg_0);
                        ilgettername.Emit(OpCodes.Ldfld, fieldbuilder);
                        ilgettername.Emit(OpCodes.Ret);
                        propertybuilder.SetGetMethod(getnameconverter);

                        MethodBuilder setnameconverter = typebuilder.DefineMethod("set_" + propertyname, attrib, null, new Type[] { propertytypebuilder });
                        var ilsetname = setnameconverter.GetILGenerator();

                        ilsetname.Emit(OpCodes.Ldarg_0);
                        ilsetname.Emit(OpCodes.Ldarg_1);
                        ilsetname.Emit(OpCodes.Stfld, fieldbuilder);
                        ilsetname.Emit(OpCodes.Ret);
                        propertybuilder.SetSetMethod(setnameconverter);

                        // Same AutoCreate choice as in CreateClass: a new converter object or null
                        // for every instance.
                        ilconstructor.Emit(OpCodes.Ldarg_0);
                        if (BuiltIn.Properties.Settings.Default.AutoCreate)
                            ilconstructor.Emit(OpCodes.Newobj, constructorbuilder);
                        else
                            ilconstructor.Emit(OpCodes.Ldnull);

                        ilconstructor.Emit(OpCodes.Stfld, fieldbuilder);
                    }
                }

                ilconstructor.Emit(OpCodes.Ret);

                // Stored so that later Properties instances are built from the newly emitted type.
                ConvertersType = typebuilder.CreateType();

            }

            // The static lists are replaced with the lists built here. These lists are in engine
            // lookup order, not sorted as in the static constructor.
            ConverterListAll = AmongConverterList;
            ConverterMapAll = ConverterDisplayNameMaps;
            ConverterListImage = ImageConverterList;
            ConverterListText = TextConverterList;

            // Settings is rewritten with only the names that resolved; if the default list was
            // used, those names are saved from now on.
            BuiltIn.Properties.Settings.Default.Converters.Clear();
            BuiltIn.Properties.Settings.Default.Converters.AddRange(AmongConverterList.ToArray());
            BuiltIn.Properties.Settings.Default.Save();

        }

        /// <summary>
        /// Runs once before first use. It fills the static lists only when CSDK.ConvertersAssembly
        /// is present; otherwise ConvertersType stays null until Initialize runs.
        /// </summary>
        static Properties()
        {


            // CSDK.Initialize is called before ConvertersAssembly is read.
            CSDK.Initialize();
            if (CSDK.ConvertersAssembly != null)
            {
                ConvertersType = CSDK.ConvertersAssembly.GetType("OutputConverters");
                // Every public property of OutputConverters counts as one converter, in the order
                // reflection returns them.
                foreach (var prop in ConvertersType.GetProperties())
                {
                    // Turns the property name back into dotted form by replacing every '_'. A
                    // converter name that itself contained '_' comes back with '.' in that place.
                    string name = prop.Name.Replace("_", ".");
                    // Unlike Initialize, any name without ".Text." goes into the image list,
                    // including names with neither marker.
                    if (name.Contains(".Text."))
                        ConverterListText.Add(name);
                    else
                        ConverterListImage.Add(name);
                    ConverterListAll.Add(name);
                    DisplayNameAttribute dnattrib = Attribute.GetCustomAttribute(prop, typeof(DisplayNameAttribute)) as DisplayNameAttribute;
                    // Falls back to the dotted name when the property has no DisplayNameAttribute;
                    // Add throws if two properties map to the same dotted name.
                    ConverterMapAll.Add(name, dnattrib == null ? name : dnattrib.DisplayName);
                }

                // Developer mode sorts by raw converter name with the default string comparison.
                if (Personalization.DeveloperMode)
                {
                    ConverterListText.Sort();
                    ConverterListImage.Sort();
                    ConverterListAll.Sort();
                }
                else
                {
                    // Otherwise each list is sorted by the string ConverterNameConverter makes for
                    // each name, so the order follows what users see rather than the raw names.
                    ConverterNameConverter converter = new ConverterNameConverter();
                    ConverterListText.Sort((a, b) =>
                    {
                        return converter.Convert(a, typeof(string), null, null).ToString().CompareTo(converter.Convert(b, typeof(string), null, null));
                    }
                    );
                    ConverterListImage.Sort((a, b) =>
                    {
                        return converter.Convert(a, typeof(string), null, null).ToString().CompareTo(converter.Convert(b, typeof(string), null, null));
                    }
                    );
                    ConverterListAll.Sort((a, b) =>
                    {
                        return converter.Convert(a, typeof(string), null, null).ToString().CompareTo(converter.Convert(b, typeof(string), null, null));
                    }
                    );
                }
            }
        }
        #endregion
    }
}
