/*
 * Wraps the engine's settings tree. SettingManager is the root of named settings and SettingNode
 * is one node, and each holds a single COM reference. Values are read and written either by full
 * name through the manager or by index on a node. Every add, lookup, clone or document call that
 * returns an engine object puts it in a new .NET wrapper, or returns null when the engine returns
 * null. Children can be enumerated through SettingNodeEnumerator or fetched by key with GetItem.
 * Both classes release their reference on Dispose and set it to null, so later calls that use it
 * throw NullReferenceException.
 */
using Normenex.JalveRix.CSDK;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Normenex.JalveRix.CSDK.IproPlus
{

    #region SettingManager CoClass
    public class SettingManager : IproPlusClass, IDisposable
    {
        /// <summary>
        /// COM interface reference for the settings manager; it is null after either release path.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ISettingManager pInterface;
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return this.pInterface;
            }
        }

        // Methods
        internal SettingManager(object p)
        {
            this.strStack = null;
            // The cast throws InvalidCastException for any object that is not an ISettingManager.
            this.pInterface = (ISettingManager)p;
            CDebugObjects.Debug(this);
        }

        /// <summary>
        /// Releases the reference, ignores release errors, and sets the field to null so a second
        /// Dispose does nothing.
        /// </summary>
        private void ReleaseOnDispose()
        {
            try
            {
                ISettingManager p = this.pInterface;
                if (p != null)
                {
                    Marshal.ReleaseComObject(p);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }

        /// <summary>
        /// Finalize path: writes strStack to debug output when it is set, then releases like the
        /// dispose path.
        /// </summary>
        private void ReleaseOnFinalize()
        {
            if (this.strStack != null)
            {
                Debug.Write(this.strStack);
            }
            try
            {
                ISettingManager p = this.pInterface;
                if (p != null)
                {
                    Marshal.ReleaseComObject(p);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }
 
        /// <summary>
        /// Hands the engine's enumerator to SettingNodeEnumerator for use with foreach.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new SettingNodeEnumerator(this.pInterface.GetEnumerator());
        }

        // Properties
        public int Count
        {
            get
            {
                return this.pInterface.Count;
            }
        }

        /// <summary>
        /// Item goes to the engine unchanged. The node found is put in a new SettingNode on every
        /// call, or null is returned.
        /// </summary>
        public void GetItem(object Item, out SettingNode SettingNode)
        {
            SettingNode helper;
            ISettingNode settingNode = this.pInterface[Item];
            if (settingNode != null)
            {
                helper = new SettingNode(settingNode);
            }
            else
            {
                helper = null;
            }
            SettingNode = helper;
        }

        /// <summary>
        /// Addresses the setting by full name through the manager, so no SettingNode wrapper is
        /// needed, unlike SettingNode.SetValue, which writes the node itself.
        /// </summary>
        public void SetSettingValue([In] string FullName, [In] int Index, [In] object SettingValue)
        {
            this.pInterface.SetSettingValue(FullName, Index, SettingValue);
        }

        /// <summary>
        /// When Index is omitted, -1 is passed on. The value comes back as an object that the
        /// caller must cast.
        /// </summary>
        public object GetSettingValue([In] string FullName, [In, Optional, DefaultParameterValue(-1)] int Index)
        {
            return this.pInterface.GetSettingValue(FullName, Index);
        }

        public void GetEngine(out Engine Engine)
        {
            Engine helper;
            IEngine engine = this.pInterface.Engine;
            if (engine != null)
            {
                helper = new Engine(engine);
            }
            else
            {
                helper = null;
            }
            Engine = helper;
        }

        /// <summary>
        /// Full and Append default to false and are marshalled as one-byte booleans.
        /// </summary>
        public void Save([In] string FileName, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.U1)] bool Full, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.U1)] bool Append)
        {
            this.pInterface.Save(FileName, Full, Append);
        }

        public void Load([In] string FileName)
        {
            this.pInterface.Load(FileName);
        }

        public void SetDefaults()
        {
            this.pInterface.SetDefaults();
        }

        /// <summary>
        /// Adds a single-valued setting under FullName and wraps the node the engine returns. Here
        /// Flags is an optional STSAPICONSTANTS, whereas the SettingNode versions take an int that
        /// defaults to 0.
        /// </summary>
        public void AddBasicSetting([In] string FullName, [In] object DefaultValue, [In, Optional] STSAPICONSTANTS Flags, out SettingNode SettingNode)
        {
            SettingNode helper;
            ISettingNode node = this.pInterface.AddBasicSetting(FullName, DefaultValue, Flags);
            if (node != null)
            {
                helper = new SettingNode(node);
            }
            else
            {
                helper = null;
            }
            SettingNode = helper;
        }

        /// <summary>
        /// DefaultValues is passed as one object; the returned node is wrapped as in
        /// AddBasicSetting.
        /// </summary>
        public void AddArraySetting([In] string FullName, [In] object DefaultValues, [In, Optional] STSAPICONSTANTS Flags, out SettingNode SettingNode)
        {
            SettingNode helper;
            ISettingNode node = this.pInterface.AddArraySetting(FullName, DefaultValues, Flags);
            if (node != null)
            {
                helper = new SettingNode(node);
            }
            else
            {
                helper = null;
            }
            SettingNode = helper;
        }

        /// <summary>
        /// DefaultValue is an int, while EnumValues and EnumNames are passed as plain objects; the
        /// returned node is wrapped as in the other Add methods.
        /// </summary>
        public void AddEnumSetting([In] string FullName, [In] int DefaultValue, [In] object EnumValues, [In] object EnumNames, [In, Optional] STSAPICONSTANTS Flags, out SettingNode SettingNode)
        {
            SettingNode helper;
            ISettingNode node = this.pInterface.AddEnumSetting(FullName, DefaultValue, EnumValues, EnumNames, Flags);
            if (node != null)
            {
                helper = new SettingNode(node);
            }
            else
            {
                helper = null;
            }
            SettingNode = helper;
        }

        /// <summary>
        /// Recursive defaults to false.
        /// </summary>
        public void DeleteSetting([In] string FullName, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.U1)] bool Recursive)
        {
            this.pInterface.DeleteSetting(FullName, Recursive);
        }

        /// <summary>
        /// The returned manager gets its own SettingManager wrapper, with its own Dispose, separate
        /// from this one.
        /// </summary>
        public void Clone(out SettingManager SettingManager)
        {
            SettingManager helper;
            ISettingManager manager = this.pInterface.Clone();
            if (manager != null)
            {
                helper = new SettingManager(manager);
            }
            else
            {
                helper = null;
            }
            SettingManager = helper;
        }

        /// <summary>
        /// Reads the default rather than the current value; when Index is omitted, -1 is passed on,
        /// as in GetSettingValue.
        /// </summary>
        public object DefaultSettingValue([In] string FullName, [In, Optional, DefaultParameterValue(-1)] int Index)
        {
            return this.pInterface.DefaultSettingValue(FullName, Index);
        }

        /// <summary>
        /// A null CopyTo passes null through the null-conditional access; otherwise the target's
        /// interface is passed.
        /// </summary>
        public void CopySetting([In] string FullName, [In] SettingManager CopyTo, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.U1)] bool Recursive)
        {
            this.pInterface.CopySetting(FullName, CopyTo?.pInterface, Recursive);
        }

        /// <summary>
        /// Puts the engine's document in a new Document wrapper, or returns null.
        /// </summary>
        public void GetDocument(out Document Document)
        {
            Document helper;
            IDocument document = this.pInterface.Document;
            if (document != null)
            {
                helper = new Document(document);
            }
            else
            {
                helper = null;
            }
            Document = helper;
        }

        /// <summary>
        /// true comes from Dispose; false selects the finalize path.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        public void Dispose()
        {
            // The reference is released here, so finalization is suppressed.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion

  

    #region SettingNode CoClass
    /// <summary>
    /// Wrapper for one node of the settings tree, exposing its value, type, flags and child nodes.
    /// </summary>
    public class SettingNode : IproPlusClass, IDisposable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal ISettingNode pInterface;

        [DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return this.pInterface;
            }
        }

        // Methods
        internal SettingNode(object p)
        {
            this.strStack = null;
            // Throws InvalidCastException if the object is not an ISettingNode.
            this.pInterface = (ISettingNode)p;
            CDebugObjects.Debug(this);
        }

        /// <summary>
        /// Same release rules as the manager: release errors are ignored and the field is set to
        /// null.
        /// </summary>
        private void ReleaseOnDispose()
        {
            try
            {
                ISettingNode p = this.pInterface;
                if (p != null)
                {
                    Marshal.ReleaseComObject(p);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }

        // Finalizer
        private void ReleaseOnFinalize()
        {
            // Writes strStack when it is set, then releases.
            if (this.strStack != null)
            {
                Debug.Write(this.strStack);
            }
            try
            {
                ISettingNode p = this.pInterface;
                if (p != null)
                {
                    Marshal.ReleaseComObject(p);
                }
            }
            catch
            {
            }
            this.pInterface = null;
        }

        // Properties
        public string Name
        {
            get
            {
                return this.pInterface.Name;
            }
        }

        public string FullName
        {
            get
            {
                return this.pInterface.FullName;
            }
        }

        public bool HasSetting
        {
            // The getter's result is marshalled as a one-byte boolean.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.pInterface.HasSetting;
            }
        }

        public STSTYPES Type
        {
            get
            {
                return this.pInterface.Type;
            }
        }

        public int ArraySize
        {
            get
            {
                return this.pInterface.ArraySize;
            }
        }

        /// <summary>
        /// When Index is omitted, -1 is passed on, the same default that GetValue uses.
        /// </summary>
        public object DefaultValue([In, Optional, DefaultParameterValue(-1)] int Index)
        {
            return this.pInterface.DefaultValue(Index);
        }
 
        /// <summary>
        /// Index is required here, unlike in GetValue and DefaultValue, where it is optional.
        /// </summary>
        public void SetValue([In] int Index, [In] object Value)
        {
            this.pInterface.SetValue(Index, Value);
        }

        public object GetValue([In, Optional, DefaultParameterValue(-1)] int Index)
        {
            return this.pInterface.GetValue(Index);
        }

        public string SymbolicValue
        {
            get
            {
                return this.pInterface.SymbolicValue;
            }
        }

        /// <summary>
        /// The result is marshalled as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFlagSet([In] STSAPICONSTANTS Flag)
        {
            return this.pInterface.IsFlagSet(Flag);
        }
 
        /// <summary>
        /// Enumerates this node's children through SettingNodeEnumerator.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new SettingNodeEnumerator(this.pInterface.GetEnumerator());
        }

        public int Count
        {
            get
            {
                return this.pInterface.Count;
            }
        }

        /// <summary>
        /// Looks up a child node; each call puts the result in a new SettingNode, or returns null.
        /// </summary>
        public void GetItem(object Item, out SettingNode SettingNode)
        {
            SettingNode helper;
            ISettingNode settingNode = this.pInterface[Item];
            if (settingNode != null)
            {
                helper = new SettingNode(settingNode);
            }
            else
            {
                helper = null;
            }
            SettingNode = helper;
        }

        /// <summary>
        /// Same parameters and defaults as SettingManager.Save, but called on this node.
        /// </summary>
        public void Save([In] string FileName, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.U1)] bool Full, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.U1)] bool Append)
        {
            this.pInterface.Save(FileName, Full, Append);
        }

        /// <summary>
        /// Recursive defaults to false; SetToDefaultAt resets a single Index instead.
        /// </summary>
        public void SetToDefault([In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.U1)] bool Recursive)
        {
            this.pInterface.SetToDefault(Recursive);
        }

        public void SetToDefaultAt([In] int Index)
        {
            this.pInterface.SetToDefaultAt(Index);
        }

        /// <summary>
        /// Flags is an int that defaults to 0, and the new setting is given by Name rather than
        /// FullName; the returned child is wrapped as in the manager's versions.
        /// </summary>
        public void AddBasicSetting([In] string Name, [In] object DefaultValue, [In, Optional, DefaultParameterValue(0)] int Flags, out SettingNode SettingNode)
        {
            SettingNode helper;
            ISettingNode node = this.pInterface.AddBasicSetting(Name, DefaultValue, Flags);
            if (node != null)
            {
                helper = new SettingNode(node);
            }
            else
            {
                helper = null;
            }
            SettingNode = helper;
        }

        public void AddArraySetting([In] string Name, [In] object DefaultValues, [In, Optional, DefaultParameterValue(0)] int Flags, out SettingNode SettingNode)
        {
            SettingNode helper;
            ISettingNode node = this.pInterface.AddArraySetting(Name, DefaultValues, Flags);
            if (node != null)
            {
                helper = new SettingNode(node);
            }
            else
            {
                helper = null;
            }
            SettingNode = helper;
        }

        public void AddEnumSetting([In] string Name, [In] int DefaultValue, [In] object EnumValues, [In] object EnumNames, [In, Optional, DefaultParameterValue(0)] int Flags, out SettingNode SettingNode)
        {
            SettingNode helper;
            ISettingNode node = this.pInterface.AddEnumSetting(Name, DefaultValue, EnumValues, EnumNames, Flags);
            if (node != null)
            {
                helper = new SettingNode(node);
            }
            else
            {
                helper = null;
            }
            SettingNode = helper;
        }

        public void DeleteSetting([In] string Name, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.U1)] bool Recursive)
        {
            this.pInterface.DeleteSetting(Name, Recursive);
        }

        /// <summary>
        /// Both values come back as plain objects through out parameters.
        /// </summary>
        public void GetEnumInfo(out object EnumValues, out object EnumNames)
        {
            this.pInterface.GetEnumInfo(out EnumValues, out EnumNames);
        }
 

		 

        /// <summary>
        /// Dispose(true) releases directly; Dispose(false) writes strStack first.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.ReleaseOnFinalize();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
  
    #endregion

 
}
