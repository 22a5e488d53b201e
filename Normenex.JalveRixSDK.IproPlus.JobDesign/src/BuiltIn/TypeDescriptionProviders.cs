/*
 * The type description providers that decide which properties the
 * designer's property grid shows. For a Job in the designer the connection properties appear only
 * when the job runs on the server; for a Workflow item the converter and output only with an
 * export step and the input files only with a load step. The CSDK.Properties object shows the
 * properties of its Converters object as its own, one per converter, and the provider a Workflow
 * item attaches to its Properties object narrows that list to the item's converter. The provider a
 * Workflow item attaches to its Parameters object shows the parameters of its steps only.
 * While a job is being saved (Job.typedescriptorfallback) every property is described as usual.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// Describes a type with some of its properties left out.
    /// </summary>
    internal class FilteredTypeDescriptor : CustomTypeDescriptor
    {
        /// <summary>
        /// The predicate is applied to each property, and true keeps it. It is called anew on every
        /// GetProperties call, so it can read state that changes between calls.
        /// </summary>
        private readonly Func<PropertyDescriptor, bool> show;

        public FilteredTypeDescriptor(ICustomTypeDescriptor parent, Func<PropertyDescriptor, bool> show)
            : base(parent)
        {
            this.show = show;
        }

        /// <summary>
        /// Both overloads filter, because callers may use either one.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties()
        {
            return this.Filter(base.GetProperties());
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return this.Filter(base.GetProperties(attributes));
        }

        private PropertyDescriptorCollection Filter(PropertyDescriptorCollection properties)
        {
            // The result keeps the parent's order and is read-only. If the predicate rejects
            // everything, the collection is empty.
            return new PropertyDescriptorCollection(properties.Cast<PropertyDescriptor>().Where(this.show).ToArray(), true);
        }
    }

    internal class JobTypeDescriptionProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// These names are matched exactly and case-sensitively by Contains.
        /// </summary>
        private static readonly string[] connection = { "JalveRixServiceEndPoint", "JalveRixServiceUserName", "JalveRixServiceSecurePassword", "JalveRixServiceDomain" };

        /// <summary>
        /// Chaining to the provider for object means anything not overridden here comes from the
        /// default reflection-based description.
        /// </summary>
        public JobTypeDescriptionProvider()
            : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor parent = base.GetTypeDescriptor(objectType, instance);
            Job job = instance as Job;
            // A null or non-Job instance, as in a type-only query, gets the full description, and
            // so does a job being saved.
            if (job == null || job.typedescriptorfallback)
                return parent;
            // JobLauncher is read when the list is asked for, not when the descriptor is made.
            // Example: with a launcher other than SERVER, JalveRixServiceEndPoint and the other
            // three connection names are dropped, and every other property stays.
            return new FilteredTypeDescriptor(parent, property => job.JobLauncher == JOBLAUNCHER.SERVER || !connection.Contains(property.Name));
        }
    }

    internal class WorkflowTypeDescriptionProvider : TypeDescriptionProvider
    {
        public WorkflowTypeDescriptionProvider()
            : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor parent = base.GetTypeDescriptor(objectType, instance);
            Workflow workflow = instance as Workflow;
            // Without a parent job the item is not filtered at all. The Properties and Parameters
            // providers below still filter in that case.
            if (workflow == null || workflow.ParentJob == null || workflow.ParentJob.typedescriptorfallback)
                return parent;
            return new FilteredTypeDescriptor(parent, property =>
            {
                switch (property.Name)
                {
                    case "Converter":
                    case "Output":
                    case "Properties":
                        // Type is a bit set. Example: a Type with only CWFF_LOADIMG hides
                        // Converter, Output and Properties and shows Inputs; with both bits set,
                        // all four appear.
                        return (workflow.Type & WORKFLOWTYPE.CWFF_EXPORTDOC) != 0;
                    case "Inputs":
                        return (workflow.Type & WORKFLOWTYPE.CWFF_LOADIMG) != 0;
                    default:
                        return true;
                }
            });
        }
    }

    /// <summary>
    /// Describes one property of the Converters object as a property of the CSDK.Properties
    /// object that holds it.
    /// </summary>
    internal class ConverterPropertyDescriptor : PropertyDescriptor
    {
        private readonly PropertyDescriptor inner;

        public ConverterPropertyDescriptor(PropertyDescriptor inner)
            : base(inner)
        {
            this.inner = inner;
        }

        /// <summary>
        /// Reporting CSDK.Properties as the component type lets this descriptor sit in that
        /// object's list, while GetValue and SetValue reach through to its Converters object.
        /// </summary>
        public override Type ComponentType { get { return typeof(CSDK.Properties); } }

        public override bool IsReadOnly { get { return this.inner.IsReadOnly; } }

        public override Type PropertyType { get { return this.inner.PropertyType; } }

        /// <summary>
        /// No reset is offered. ShouldSerializeValue returns false, so no value shows as changed
        /// from its default and designer serialization does not write it.
        /// </summary>
        public override bool CanResetValue(object component) { return false; }

        /// <summary>
        /// The component must be a CSDK.Properties, or the cast throws. Converters is read on each
        /// call, so a replaced Converters object is followed.
        /// </summary>
        public override object GetValue(object component) { return this.inner.GetValue(((CSDK.Properties)component).Converters); }

        public override void ResetValue(object component) { }

        public override void SetValue(object component, object value) { this.inner.SetValue(((CSDK.Properties)component).Converters, value); }

        public override bool ShouldSerializeValue(object component) { return false; }
    }

    internal class PropertiesTypeDescriptionProvider : TypeDescriptionProvider
    {
        public PropertiesTypeDescriptionProvider()
            : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor parent = base.GetTypeDescriptor(objectType, instance);
            CSDK.Properties properties = instance as CSDK.Properties;
            // Without a Converters object, the default description with the object's own
            // properties is kept.
            if (properties == null || properties.Converters == null)
                return parent;
            // The replacement lists only the Converters properties; the Properties object's own
            // properties no longer appear.
            return new ConvertersTypeDescriptor(parent, properties.Converters);
        }

        private class ConvertersTypeDescriptor : CustomTypeDescriptor
        {
            private readonly object converters;

            public ConvertersTypeDescriptor(ICustomTypeDescriptor parent, object converters)
                : base(parent)
            {
                this.converters = converters;
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                // This goes through whatever providers are registered for the converters object,
                // so their filtering applies before wrapping.
                return this.Wrap(TypeDescriptor.GetProperties(this.converters));
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                return this.Wrap(TypeDescriptor.GetProperties(this.converters, attributes));
            }

            private PropertyDescriptorCollection Wrap(PropertyDescriptorCollection properties)
            {
                // Each property is wrapped one to one, and names and order are kept.
                return new PropertyDescriptorCollection(properties.Cast<PropertyDescriptor>().Select(property => (PropertyDescriptor)new ConverterPropertyDescriptor(property)).ToArray(), true);
            }
        }
    }

    internal class PropertiesObjectTypeDescriptionProvider : TypeDescriptionProvider
    {
        private readonly Workflow workflow;

        /// <summary>
        /// The base is the provider for CSDK.Properties at construction time. It includes the
        /// flattening provider above if that is registered by then; a provider added later is not
        /// in this chain.
        /// </summary>
        public PropertiesObjectTypeDescriptionProvider(Workflow workflow)
            : base(TypeDescriptor.GetProvider(typeof(CSDK.Properties)))
        {
            this.workflow = workflow;
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor parent = base.GetTypeDescriptor(objectType, instance);
            // A null ParentJob still filters; only a job being saved gets the full list.
            if (this.workflow.ParentJob != null && this.workflow.ParentJob.typedescriptorfallback)
                return parent;
            // Dots become underscores before the exact, case-sensitive name comparison. Example:
            // Converters.Text.PlainText keeps only the property named Converters_Text_PlainText. A
            // null Converter gives an empty name, which keeps only a property whose name is empty.
            string converter = (this.workflow.Converter ?? "").Replace('.', '_');
            return new FilteredTypeDescriptor(parent, property => property.Name == converter);
        }
    }

    /// <summary>
    /// A parameter belongs to the step its name starts with: SP_LDI_ to loading, SP_RCG_ to
    /// recognition, SP_ZON_ to zoning, SP_EXP_ to export; other parameters are always shown.
    /// </summary>
    internal class ParametersObjectTypeDescriptionProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// All four prefixes are seven characters long and distinct, so a name matches at most one
        /// of them, and the dictionary's order does not affect the result.
        /// </summary>
        private static readonly Dictionary<string, WORKFLOWTYPE> steps = new Dictionary<string, WORKFLOWTYPE>()
        {
            { "SP_LDI_", WORKFLOWTYPE.CWFF_LOADIMG },
            { "SP_RCG_", WORKFLOWTYPE.CWFF_RECOGNIZE },
            { "SP_ZON_", WORKFLOWTYPE.CWFF_ZONEIMG },
            { "SP_EXP_", WORKFLOWTYPE.CWFF_EXPORTDOC }
        };

        private readonly Workflow workflow;

        public ParametersObjectTypeDescriptionProvider(Workflow workflow)
            : base(TypeDescriptor.GetProvider(typeof(CSDK.Parameters)))
        {
            this.workflow = workflow;
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor parent = base.GetTypeDescriptor(objectType, instance);
            CSDK.Parameters parameters = instance as CSDK.Parameters;
            // Instances other than CSDK.Parameters, and jobs being saved, get the default
            // description. A missing ParentJob still filters.
            if (parameters == null || (this.workflow.ParentJob != null && this.workflow.ParentJob.typedescriptorfallback))
                return parent;
            return new ParameterListTypeDescriptor(parent, this.workflow);
        }

        /// <summary>
        /// Shows the Parameter object with a converter that lists only the parameters of the
        /// item's steps when it is expanded.
        /// </summary>
        private class ParameterListTypeDescriptor : CustomTypeDescriptor
        {
            private readonly Workflow workflow;

            public ParameterListTypeDescriptor(ICustomTypeDescriptor parent, Workflow workflow)
                : base(parent)
            {
                this.workflow = workflow;
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return this.Wrap(base.GetProperties());
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                return this.Wrap(base.GetProperties(attributes));
            }

            private PropertyDescriptorCollection Wrap(PropertyDescriptorCollection properties)
            {
                // Only the property named Parameter is replaced; the others pass through
                // unchanged.
                return new PropertyDescriptorCollection(properties.Cast<PropertyDescriptor>().Select(property =>
                    property.Name == "Parameter" ? new StepParametersPropertyDescriptor(property, this.workflow) : property).ToArray(), true);
            }
        }

        /// <summary>
        /// Forwards every member to the wrapped descriptor except Converter. Values, reset and
        /// serialization therefore behave as before, and only the expanded child list differs.
        /// </summary>
        private class StepParametersPropertyDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor inner;
            private readonly Workflow workflow;

            public StepParametersPropertyDescriptor(PropertyDescriptor inner, Workflow workflow)
                : base(inner)
            {
                this.inner = inner;
                this.workflow = workflow;
            }

            /// <summary>
            /// A new converter is made on each access, and the workflow's Type is read when the
            /// grid expands the value.
            /// </summary>
            public override TypeConverter Converter { get { return new StepParametersConverter(this.workflow); } }

            public override Type ComponentType { get { return this.inner.ComponentType; } }

            public override bool IsReadOnly { get { return this.inner.IsReadOnly; } }

            public override Type PropertyType { get { return this.inner.PropertyType; } }

            public override bool CanResetValue(object component) { return this.inner.CanResetValue(component); }

            public override object GetValue(object component) { return this.inner.GetValue(component); }

            public override void ResetValue(object component) { this.inner.ResetValue(component); }

            public override void SetValue(object component, object value) { this.inner.SetValue(component, value); }

            public override bool ShouldSerializeValue(object component) { return this.inner.ShouldSerializeValue(component); }
        }

        /// <summary>
        /// ExpandableObjectConverter lists the properties of the value itself; this subclass drops
        /// those of the steps the item does not perform.
        /// </summary>
        private class StepParametersConverter : ExpandableObjectConverter
        {
            private readonly Workflow workflow;

            public StepParametersConverter(Workflow workflow)
            {
                this.workflow = workflow;
            }

            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                return new PropertyDescriptorCollection(base.GetProperties(context, value, attributes).Cast<PropertyDescriptor>().Where(this.Shown).ToArray(), true);
            }

            private bool Shown(PropertyDescriptor property)
            {
                // The prefix match is ordinal. Example: with Type = CWFF_LOADIMG | CWFF_RECOGNIZE,
                // a name starting with SP_RCG_ is shown and one starting with SP_EXP_ is hidden.
                foreach (KeyValuePair<string, WORKFLOWTYPE> step in steps)
                    if (property.Name.StartsWith(step.Key, StringComparison.Ordinal))
                        return (this.workflow.Type & step.Value) != 0;
                // Names with none of the four prefixes are shown whatever the Type.
                return true;
            }
        }
    }
}
