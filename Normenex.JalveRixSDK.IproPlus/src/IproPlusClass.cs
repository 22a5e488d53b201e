/*
 * Base of every wrapper class: it holds the creation trace that the finalizer path writes, and
 * gives code working at this level the wrapped COM interface as a plain object.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;

    public abstract class IproPlusClass
    {
        /// <summary>
        /// Where the wrapper was created, filled by CDebugObjects.Debug; a wrapper that reaches its
        /// finalizer undisposed writes it to the debug output.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string strStack;

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal abstract object IproPlusInterface { get; }
    }

    /// <summary>
    /// Records the creation trace of a wrapper in debug builds.
    /// </summary>
    internal static class CDebugObjects
    {
        [Conditional("DEBUG")]
        internal static void Debug(object obj)
        {
            IproPlusClass wrapper = obj as IproPlusClass;
            if (wrapper != null)
            {
                wrapper.strStack = wrapper.GetType().FullName + " was not disposed; created at:" + Environment.NewLine + Environment.StackTrace + Environment.NewLine;
            }
        }
    }
}
