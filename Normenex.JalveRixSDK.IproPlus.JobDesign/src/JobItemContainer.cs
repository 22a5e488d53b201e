/*
 * Activities that hold job items. JobItemContainer keeps the child
 * activities and forwards the job item calls (XML description, search, path test, error reset) to
 * them; Sequence runs its children one after the other, makes each child depend on the one before
 * it and builds its children from the descriptors of a job XML. JobItemDescriptor is one JobItem
 * element of such an XML with its type and the items that depend on it.
 */
namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign
{
    using System;
    using System.Activities;
    using System.Activities.Presentation.Model;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Xml.Linq;

    public abstract class JobItemContainer : NativeActivity, IJobItem
    {
        /// <summary>
        /// Default of VerboseXMLInput for containers created afterwards.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool VerboseInput = false;

        private readonly Collection<Activity> activities = new Collection<Activity>();

        protected JobItemContainer()
        {
            this.VerboseXMLInput = JobItemContainer.VerboseInput;
        }

        [Browsable(false)]
        public Collection<Activity> Activities
        {
            get { return this.activities; }
        }

        /// <summary>
        /// The property grid shows a fixed label; the text itself comes from InputXMLText.
        /// </summary>
        public virtual string InputXML
        {
            get { return "(XML content)"; }
            set { }
        }

        public virtual bool VerboseXMLInput { get; set; }

        public virtual string InputXMLText
        {
            get
            {
                XContainer container = this.InputXMLContainer();
                return container == null ? "" : container.ToString();
            }
        }

        /// <summary>
        /// The description with real file names, as InputXMLText and saving a job to .xml use it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public XContainer InputXMLContainer()
        {
            int? inputfileindex = null;
            int? outputfileindex = null;
            int? xmlfileindex = null;
            return this.InputXMLContainer(ref inputfileindex, ref outputfileindex, ref xmlfileindex);
        }

        /// <summary>
        /// One element named after the container's type with each child's comments and XML in
        /// child order.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual XContainer InputXMLContainer(ref int? inputfileindex, ref int? outputfileindex, ref int? xmlfileindex)
        {
            XElement result = new XElement(this.GetType().Name);
            foreach (Activity activity in this.Activities)
            {
                IJobItem item = activity as IJobItem;
                if (item == null)
                    continue;
                XContainer content = item.InputXMLContainer(ref inputfileindex, ref outputfileindex, ref xmlfileindex);
                if (content == null)
                    continue;
                List<XComment> comments = item.Comments();
                if (comments != null)
                    foreach (XComment comment in comments)
                        result.Add(comment);
                result.Add(content);
            }
            return result;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual List<XComment> Comments()
        {
            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public abstract string UpdateDependency(string id, ModelTreeManager manager);

        /// <summary>
        /// The first child item, at any depth, whose identifier is id; null when there is none.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public JobItem FindJobItem(string id)
        {
            foreach (Activity activity in this.Activities)
            {
                IJobItem item = activity as IJobItem;
                if (item == null)
                    continue;
                JobItem found = item.FindJobItem(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Whether an item of exactly jobitemtype runs before or at jobitemonpathend. The children
        /// are walked in order up to the end item; pathendfound tells the caller whether the end
        /// item was inside this container.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool IsJobItemTypeOnPath(JobItem jobitemonpathend, Type jobitemtype, out bool pathendfound)
        {
            bool result = false;
            foreach (Activity activity in this.Activities)
            {
                IJobItem item = activity as IJobItem;
                if (item == null)
                    continue;
                bool endfound;
                result |= item.IsJobItemTypeOnPath(jobitemonpathend, jobitemtype, out endfound);
                if (endfound)
                {
                    pathendfound = true;
                    return result;
                }
            }
            pathendfound = false;
            return result;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void CleanErrors()
        {
            foreach (Activity activity in this.Activities)
            {
                IJobItem item = activity as IJobItem;
                if (item != null)
                    item.CleanErrors();
            }
        }
    }

    public class Sequence : JobItemContainer
    {
        private readonly Variable<int> index = new Variable<int>();

        /// <summary>
        /// Each child depends on the child before it; the first one on id. Returns the identifier
        /// the next item after this sequence depends on.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string UpdateDependency(string id, ModelTreeManager manager)
        {
            foreach (Activity activity in this.Activities)
            {
                IJobItem item = activity as IJobItem;
                if (item != null)
                    id = item.UpdateDependency(id, manager);
            }
            return id;
        }

        /// <summary>
        /// Adds one job item per descriptor, each followed by the items that depend on it, depth
        /// first. A sequence holds one chain, so items that depend on the same item are put one
        /// after the other.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal void Load(List<JobItemDescriptor> descriptors)
        {
            foreach (JobItemDescriptor descriptor in descriptors)
            {
                JobItem item = (JobItem)Activator.CreateInstance(descriptor.type);
                item.Load(descriptor.content);
                this.Activities.Add(item);
                this.Load(descriptor.children);
            }
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            metadata.SetChildrenCollection(this.Activities);
            metadata.AddImplementationVariable(this.index);
        }

        protected override void Execute(NativeActivityContext context)
        {
            this.ScheduleChild(context, 0);
        }

        private void ScheduleChild(NativeActivityContext context, int position)
        {
            if (position >= this.Activities.Count)
                return;
            this.index.Set(context, position);
            context.ScheduleActivity(this.Activities[position], this.OnChildCompleted);
        }

        private void OnChildCompleted(NativeActivityContext context, ActivityInstance completedInstance)
        {
            this.ScheduleChild(context, this.index.Get(context) + 1);
        }
    }

    public class JobItemDescriptor
    {
        internal XElement content;
        internal Type type;
        internal List<JobItemDescriptor> children = new List<JobItemDescriptor>();
    }
}
