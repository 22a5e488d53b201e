/*
 * JobDesign (parts 004/005): the classes of the job designer that run without WF and WPF.
 * Job, the job items, the designers and PasswordConverter need System.Activities or WPF, which
 * Mono lacks; they are compiled only.
 */
namespace Normenex.JalveRixSDK.Tests
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Xml.Linq;
    using Normenex.JalveRix.CSDK.IproPlus;
    using Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn;
    using Xunit;

    public class JobDesignTests
    {
        [Fact]
        public void PersistTextSavesAndLoadsItsTextOnlyWhenEditable()
        {
            // Path.GetTempFileName creates an empty file on disk; Save fills it with the read-only
            // instance's text, so a text that is not editable can still be saved.
            string file = Path.GetTempFileName();
            new XMLPersistText("<Job/>", false).Save(file);
            XMLPersistText editable = new XMLPersistText("", true);
            XMLPersistText readOnly = new XMLPersistText("<Old/>", false);
            List<string> changes = new List<string>();
            // Both instances report to one list, so the order of its entries follows the order of
            // the two Load calls below.
            editable.TextChanged += changes.Add;
            readOnly.TextChanged += changes.Add;

            editable.Load(file);
            // Loading into the read-only text keeps "<Old/>", yet TextChanged is still raised with
            // the kept text, which is why the list ends with "<Old/>" instead of holding one
            // entry.
            readOnly.Load(file);

            Assert.Equal("<Job/>", editable.Text);
            Assert.Equal("<Old/>", readOnly.Text);
            Assert.Equal(new[] { "<Job/>", "<Old/>" }, changes);
            File.Delete(file);
        }

        [Fact]
        public void PersistTextTakesBackWhatTheExternalEditorWrote()
        {
            // The editor is the shell, which runs the temporary file: the script rewrites itself a
            // moment later (an editor that quits at once is refused).
            CSharpPersistText text = new CSharpPersistText("sleep 1; echo 'class Edited {}' > \"$0\"", true) { Editor = "/bin/sh" };
            ManualResetEventSlim ended = new ManualResetEventSlim();
            bool started = false;
            // A false seen before any true is ignored through the started flag, so the event is
            // set only once editing has begun and then ended.
            text.Editing += editing => { if (editing) started = true; else if (started) ended.Set(); };

            text.Edit();

            // The test waits up to 10 seconds for the editor to finish; Trim drops the newline
            // that echo appends.
            Assert.True(ended.Wait(10000));
            Assert.Equal("class Edited {}", text.Text.Trim());
        }

        [Fact]
        public void PersistTextEditFailsAndEndsEditingWithoutAnEditor()
        {
            CSharpPersistText text = new CSharpPersistText("class A {}", true) { Editor = "/nonexistent/editor" };
            List<bool> editing = new List<bool>();
            text.Editing += editing.Add;

            // With an editor path that does not exist, Edit throws; the test expects Editing to be
            // raised with false twice and never with true, and the text to stay as it was.
            Assert.ThrowsAny<Exception>(() => text.Edit());
            Assert.Equal(new[] { false, false }, editing);
            Assert.Equal("class A {}", text.Text);
        }

        [Fact]
        public void WorkflowTypeFlagsConvertToTheirDisplayNamesAndBack()
        {
            // The converter is looked up through TypeDescriptor for the enum type, so the tests
            // below pin down whatever converter that lookup returns.
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(WORKFLOWTYPE));
            ITypeDescriptorContext context = new Context();
            WORKFLOWTYPE steps = WORKFLOWTYPE.CWFF_LOADIMG | WORKFLOWTYPE.CWFF_RECOGNIZE | WORKFLOWTYPE.CWFF_EXPORTDOC;

            // Set flags become display names joined by ", ", so LOADIMG | RECOGNIZE | EXPORTDOC
            // gives "Load, Recognize, Export".
            Assert.Equal("Load, Recognize, Export", converter.ConvertTo(context, CultureInfo.InvariantCulture, steps, typeof(string)));
            Assert.Equal("Unknown", converter.ConvertTo(context, CultureInfo.InvariantCulture, WORKFLOWTYPE.CWFF_UNKNOWN, typeof(string)));
            // Parsing ignores case, order and the space after a comma: "export, LOAD,Recognize"
            // combines back into the same three flags, and a name with no flag, such as "Print",
            // makes ConvertFrom throw.
            Assert.Equal(steps, converter.ConvertFrom(context, CultureInfo.InvariantCulture, "export, LOAD,Recognize"));
            Assert.ThrowsAny<Exception>(() => converter.ConvertFrom(context, CultureInfo.InvariantCulture, "Load, Print"));
            // For RM_FLAGS the test expects a zero value to print as "0", not as a name.
            Assert.Equal("0", new CustomEnumConverter(typeof(RM_FLAGS)).ConvertTo(context, CultureInfo.InvariantCulture, (RM_FLAGS)0, typeof(string)));
        }

        [Fact]
        public void ZoneXmlLoadsBackWhatWasStoredAndRefusesBadValues()
        {
            // Each stored property is set to a value other than its default, so each one proves
            // the round trip; Coordinates is left unset and must come back as II_ORIGINAL.
            Zone zone = new Zone() { Name = "Total", Rectangle = new Rectangle(10, 20, 100, 50), Type = ZONETYPE.WT_TABLE, Method = FILLINGMETHOD.FM_OMNIFONT, Module = RECOGNITIONMODULE.RM_ASIAN, Page = new Index(2), Unit = UNITTYPE.MILLIMETER };
            int? inputfileindex = null;
            XElement xml = zone.Store(ref inputfileindex);

            Zone loaded = new Zone();
            loaded.Load(xml);

            Assert.Equal(new object[] { "Total", zone.Rectangle, ZONETYPE.WT_TABLE, FILLINGMETHOD.FM_OMNIFONT, RECOGNITIONMODULE.RM_ASIAN, 2, UNITTYPE.MILLIMETER, IMAGEINDEX.II_ORIGINAL },
                new object[] { loaded.Name, loaded.Rectangle, loaded.Type, loaded.Method, loaded.Module, loaded.Page.Value, loaded.Unit, loaded.Coordinates });
            // The root's value attribute holds the zone type, and a number is accepted in place of
            // the name: the test expects "1" to load as WT_TABLE.
            xml.SetAttributeValue("value", "1");
            loaded.Load(xml);
            Assert.Equal(ZONETYPE.WT_TABLE, loaded.Type);
            // 99 is not a ZONETYPE value, so Load throws with the message "Invalid ZONETYPE
            // value".
            xml.SetAttributeValue("value", "99");
            Assert.Equal("Invalid ZONETYPE value", Assert.ThrowsAny<Exception>(() => loaded.Load(xml)).Message);
            xml.SetAttributeValue("value", "WT_TABLE");
            // With the type restored, the Page child element is removed, and Load names the
            // missing path "Page/@value" in its message.
            xml.Element("Page").Remove();
            Assert.Equal("Missing attribute: Page/@value", Assert.ThrowsAny<Exception>(() => loaded.Load(xml)).Message);
        }

        /// <summary>
        /// A minimal ITypeDescriptorContext: each member returns null or does nothing, and
        /// OnComponentChanging allows the change, so the converters run with no container, instance
        /// or property.
        /// </summary>
        private class Context : ITypeDescriptorContext
        {
            public IContainer Container { get { return null; } }
            public object Instance { get { return null; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() { return true; }
            public object GetService(Type serviceType) { return null; }
        }
    }
}
