/*
 * Runs jobs on one private STA thread that pumps a Windows Forms message loop. Loading, saving,
 * unloading and starting the job are marshalled onto that thread with a blocking context.Send. The
 * constructor starts the thread and waits until its synchronization context is captured. LoadJob
 * then creates or opens a job and subscribes to its state changes. ExecuteJob revalidates through
 * UpdateJob, starts the job, and either waits on a handle or returns at once. When the job leaves
 * the running state, OnJobStateChanged walks the item tree into an XML report and then releases
 * the waiting caller or raises Ready.
 */
using System;
using System.Xml.Linq;
using System.Threading;
using System.Activities;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Activities.Presentation.Validation;
using System.IO;
using System.Reflection;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
  /// <summary>
  /// This object allows to execute noraml OCR Jobs
  /// </summary>
  public class JobExecutionUnit : IDisposable
  {
    // run OCR job in thread
    public JobExecutionUnit()
    {
      // start message thread
      thread = new Thread(() =>
      {
        // Installing the Windows Forms context before capturing it makes context deliver work into
        // this thread's message loop, which is what lets context.Send in the other methods run
        // code here.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        context = SynchronizationContext.Current;
        // initialize COM security
        InitializeSecurity();
        // run message loop
        waithandle.Set();
        Application.Run();
      });

      // set thread-state to STA (required by OCR Job Design)
      thread.SetApartmentState(ApartmentState.STA);
      // A background thread does not keep the process alive once the foreground threads have
      // ended.
      thread.IsBackground = true;
      thread.Start();
      // Without this wait, context could still be null when the first public method calls
      // context.Send.
      waithandle.WaitOne(); // wait until message loop is running
    }

    /// <summary>
    /// The finalizer passes false, so the managed wait handle is left alone while the job and
    /// thread are still released.
    /// </summary>
    ~JobExecutionUnit()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);      
    }

    protected virtual void Dispose(bool disposing)
    {
      // Unloading comes first, so the job is cancelled on the loop thread while that thread still
      // exists.
      UnloadJob();

      if (thread != null)
      {
        try
        {
          thread.Abort();
          // Join waits until the aborted thread has ended; exceptions from either call are
          // swallowed so disposal continues.
          thread.Join();
        }
        catch
        {
        }
        // Nulling the field makes a second Dispose skip this block, and the same holds for the
        // handle below.
        thread = null;
      }

      if (disposing && waithandle != null)
      {
        waithandle.Dispose();
        waithandle = null;
      }
    }

    /// <summary>
    /// Job if loaded
    /// </summary>
    public Job Job { get; internal set; }

    /// <summary>
    /// Has current job been finished with error
    /// </summary>
    public bool HasError { get; internal set; }

    /// <summary>
    /// Report of current job, if finished with error
    /// </summary>
    public XElement Report { get; internal set; }

    /// <summary>
    /// Unload job if loaded
    /// </summary>
    public void UnloadJob()
    {
      // With no job loaded this returns at once, so Dispose can call it unconditionally.
      if (Job == null)
        return;

      // Unsubscribing before Cancel means any state change raised by the cancellation no longer
      // reaches OnJobStateChanged.
      context.Send((obj) =>
      {
        // deregister
        Job.StateChanged -= OnJobStateChanged;

        // unload job
        Job.Cancel();
        Job = null;
      }, null);
    }

    /// <summary>
    /// Save job to file in XML- or OCRJobOBCX-format
    /// </summary>
    /// <param name="file">Path to new job file</param>
    public void SaveJob(string file)
    {
      // The guards run on the caller's thread before anything is marshalled; the extension test
      // ignores case, so .XML and .xml both take the XML branch.
      if (Job == null) throw new Exception("Job was not created.");
      if (running) throw new Exception("Job already running.");

      // An exception thrown inside the delegate, such as the unknown-type one, comes back out of
      // context.Send to the caller.
      context.Send((obj) =>
      {
        // save according file-format
        if (Path.GetExtension(file).ToLower() == ".xml")
          Job.InputXMLContainer().Document.Save(file);
        else if (Path.GetExtension(file).ToLower() == ".ocrjob")
        {
          // Flush writes pending designer edits into the designer's text before Save writes it to
          // the file.
          Job.WorkflowDesigner.Flush();
          Job.WorkflowDesigner.Save(file);
        }
        else
          throw new Exception("Unknown file type.");
      }, null);
    }

    /// <summary>
    /// Load job from file in XML- or OCRJobOBCX-format
    /// </summary>
    /// <param name="file">Path to job file</param>
    public Job LoadJob(string file)
    {
      // A unit holds one job at a time, so UnloadJob must be called before another load.
      if (Job != null) throw new Exception("Job already created.");
      if (running) throw new Exception("Job already running.");

      // Cleared so that a new empty job does not inherit the previous file's folder when
      // ExecuteJob restores it.
      ocrprojectdir = null;

      context.Send((obj) =>
      {
        Environment.SetEnvironmentVariable("MYDOCUMENTS", Environment.GetFolderPath(Environment.SpecialFolder.Personal));

        // create new job if file is not specified
        if (String.IsNullOrEmpty(file))
          Job = Job.New();
        else
        {
          // set working folder
          ocrprojectdir = Path.GetDirectoryName(file);
          // For example, for C:\Jobs\scan.ocrjob this is set to C:\Jobs. The value is kept in
          // ocrprojectdir because ExecuteJob sets it again before each run.
          Environment.SetEnvironmentVariable("OCRPROJECTDIR", ocrprojectdir);

          // open according file-format
          if (Path.GetExtension(file).ToLower() == ".ocrjob")
            Job = Job.LoadJob(file);
          else if (Path.GetExtension(file).ToLower() == ".xwf")
            Job = Job.LoadXWF(file);
          else if (Path.GetExtension(file).ToLower() == ".xml")
            Job = Job.LoadXML(file);
          else
            throw new Exception("Unknown job format.");
        }
      }, null);

      // Subscribed once per load and removed in UnloadJob; because of the guard above, a job never
      // holds two subscriptions from this unit.
      if (Job!=null)
        Job.StateChanged += OnJobStateChanged;

      // return job
      return Job;
    }

    [EditorBrowsable(EditorBrowsableState.Never)] [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SynchronizationContext context;
    [EditorBrowsable(EditorBrowsableState.Never)] [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Thread thread;
    /// <summary>
    /// Manual-reset handle used twice: first for the constructor's startup wait, then reset and
    /// reused as the completion signal of a blocking run.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)] [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal EventWaitHandle waithandle = new EventWaitHandle(false, EventResetMode.ManualReset);
    /// <summary>
    /// OnJobStateChanged reads this to choose between setting waithandle and raising Ready.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)] [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool synchron;
    /// <summary>
    /// Set by ExecuteJob and cleared when the job leaves RUNNING or fails to start; every public
    /// job operation except UnloadJob refuses to run while it is true.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)] [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool running;

    /// <summary>
    /// UpdateJob resets this handle before validating and blocks on it until OnValidateCompleted
    /// sets it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)] [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal EventWaitHandle waithandlevalidate = new EventWaitHandle(false, EventResetMode.ManualReset);

    internal void OnValidateCompleted(object sender, EventArgs args)
    {
      waithandlevalidate.Set();
    }

    [EditorBrowsable(EditorBrowsableState.Never)] [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string ocrprojectdir;

    /// <summary>
    /// Update job, by revalidating it
    /// </summary>
    public bool UpdateJob()
    {
      if (Job == null) throw new Exception("Job was not created.");
      if (running) throw new Exception("Job already running.");

      // prepare activity-validation
      var service = Job.WorkflowDesigner.Context.Services.GetService<ValidationService>();

      // ValidationCompleted is reached through reflection, including non-public members, so its
      // add and remove methods are invoked directly instead of using +=.
      var e = service.GetType().GetEvent("ValidationCompleted", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
      var m = e.GetAddMethod(true);

      // The delegate is built once and cached, so the same instance is both added and removed.
      if (onvalidationcompleted == null)
      {
        var n = GetType().GetMethod("OnValidateCompleted", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
        // CreateDelegate binds OnValidateCompleted to this instance under the event's own handler
        // type; its (object, EventArgs) signature must stay compatible with that type.
        onvalidationcompleted = Delegate.CreateDelegate(e.EventHandlerType, this, n);
      }

      var r = e.GetRemoveMethod(true);

      m.Invoke(service, new object[] { onvalidationcompleted });

      // validate activities
      waithandlevalidate.Reset();
      service.ValidateWorkflow();
      // The caller blocks here, so the JobState read below reflects the finished validation.
      waithandlevalidate.WaitOne();

      r.Invoke(service, new object[] { onvalidationcompleted });

      // Only INVALID counts as failure; every other state returns true.
      return Job.JobState != JOBSTATE.INVALID;
    }

    /// <summary>
    /// Execute loaded job
    /// </summary>
    /// <param name="asynchron">If false: wait until job finished</param>
    public void ExecuteJob(bool asynchron = false)
    {
      if (Job == null) throw new Exception("Job was not created.");
      if (running) throw new Exception("Job already running.");

      // The return value is not used, because the state check below makes the same decision.
      UpdateJob();
      if (Job.JobState == JOBSTATE.INVALID)
        throw new Exception("Job is invalid.");

      // set synchronous/asynchoronous mode
      running = true;
      // Both flags are set before the job starts, so a state change raised during Execute is
      // already handled by OnJobStateChanged.
      synchron = !asynchron;
      
      // clear error flag and report
      Report = null;
      HasError = false;

      // start job        
      waithandle.Reset ();
      try
      {
        // Send returns once Execute returns on the job thread; completion is reported through
        // OnJobStateChanged, not by Send returning.
        context.Send((obj) =>
        {
          if (ocrprojectdir != null)
            Environment.SetEnvironmentVariable("OCRPROJECTDIR", ocrprojectdir);

          // start job
          Job.Execute();
        }, null);

        // wait until job has finished
        if (synchron)
          waithandle.WaitOne();
      }
      catch (Exception ex)
      {
        // Clearing running lets a later call try again after a failed start.
        running = false;
        throw ex;
      }
    }

    /// <summary>
    /// Raised from OnJobStateChanged after an asynchronous run, once Report and HasError are final.
    /// </summary>
    public event System.Action Ready;

    [EditorBrowsable(EditorBrowsableState.Never)] [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Delegate onvalidationcompleted;

    /// <summary>
    /// Builds the report depth-first. Each nested container becomes an element named after its
    /// runtime type and is filled before being added, while each job item becomes a JobItem
    /// element. Children that are neither are skipped.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal void Evaluate(JobItemContainer container, XElement parent)
    {
      var activities = container.Activities;
      foreach (var child in activities)
        if (child is JobItemContainer)
        {
          var item = new XElement(child.GetType().Name);
          Evaluate(child as JobItemContainer, item);
          parent.Add(item);
        }
        else if (child is JobItem)
        {
          // HasError is only OR-ed here and never cleared, so one failing item anywhere marks the
          // whole job.
          var jobitem = child as JobItem;

          // determine if error occured
          HasError |= jobitem.StartError.Error != 0;

          // keep start error and error strings
          var item = new XElement("JobItem");
          item.Add(new XAttribute("Name", jobitem.GetType().Name));
          item.Add(new XAttribute("StartError", jobitem.StartError.Error));
          // Trim strips spaces and parentheses only at both ends, so " (Disk full) " becomes "Disk
          // full".
          item.Add(new XAttribute("StartErrorDescription", jobitem.StartError.ErrorString.Trim(new char[] { ' ', '(', ')' })));

          // extract all runtime errors from job item
          foreach (var runerr in jobitem.RuntimeErrors)
          {
            // Any runtime error marks the job as failed, even when the item's start error is zero.
            HasError = true;

            var itemrunerr = new XElement("RuntimeError");
            itemrunerr.Add(new XAttribute("What", runerr.What));
            itemrunerr.Add(new XAttribute("Where", runerr.Where));
            itemrunerr.Add(new XAttribute("With", runerr.With));

            item.Add(itemrunerr);
          }

          // add job-item to report
          parent.Add(item);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal void Evaluate()
    {
      Report = null;
      // The job's own start error seeds HasError before the recursion adds the items' errors.
      HasError = Job.StartError.Error != 0;

      var container = new XElement("OCRJob");

      container.Add(new XAttribute("StartError", Job.StartError.Error));
      container.Add(new XAttribute("StartErrorDescription", Job.StartError.ErrorString.Trim(new char[] { ' ', '(', ')' })));

      Evaluate(Job, container);

      // Report stays null after a run without errors, so callers can test either Report or
      // HasError.
      if (HasError)
      {
        Report = container;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal void OnJobStateChanged(JOBSTATE state)
    {
      // Notifications outside ExecuteJob, and RUNNING itself, are ignored; any other state ends
      // the run.
      if (!running || state == JOBSTATE.RUNNING)
        return;

      // evalute if job-state changed to non-running
      running = false;
      Evaluate();

      // return synchronously or asynchronously
      if (synchron)
        waithandle.Set();
      else if (Ready != null)
        Ready();
    }

    [EditorBrowsable(EditorBrowsableState.Never)] [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static bool securityinitialized;

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static int InitializeSecurity()
    {
      int returnCode = 0;
      // The static flag means only the first unit's thread makes the call; later units return 0.
      if (!securityinitialized)
      {
        // ensure this is only done once
        securityinitialized = true;
        // Any exception is swallowed and the return code stays 0; the constructor discards the
        // result either way.
        try
        {
          // COM security must be inited before any interface is marshalled, and it must allow marshalling with own interface, so we do
          // it here
          returnCode = CoInitializeSecurity(
                                new AccessControl(), // no access control, all access allowed
                                -1, // auto-selection of authentication method
                                IntPtr.Zero, // must be NULL
                                IntPtr.Zero, // reserved
                                2, // MCS_BASEAUTHNLEVEL_CONNECTED, integrity level? definition from source code
                                3, // MCS_BASEIMPERSONATIONLZEVEL_IDENTIFY, impersonation is used to identify clients, not let the server assume its rights
                                IntPtr.Zero, // we have no default proxy service
                                4, // EOAC_DYNAMIC_CLOAKING, from msdn
                                IntPtr.Zero // reserved
                                );
        }
        catch 
        {
        }
      }
      return returnCode;
    }

    /// <summary>
    /// Declares the native process-wide COM security call; an AccessControl instance is passed
    /// through the IAccessControl parameter.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DllImport("ole32.dll")]
    internal static extern int CoInitializeSecurity(IAccessControl pVoid, int cAuthSvc, IntPtr asAuthSvc, IntPtr pReserved1, int level, int impers, IntPtr pAuthList, int dwCapabilities, IntPtr pReserved3);
  }
}
