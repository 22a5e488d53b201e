/*
 * Public wrappers of the converter interfaces and of the barcode types. Converters is the engine's
 * list of output converters; a Converter gives its settings by name as ConverterProperty objects,
 * which nest as a tree and list their allowed values as ConverterEnumValues of ConverterEnumValue.
 * BarcodeTypes lists BarcodeType objects. Each wrapper holds its interface in pInterface, forwards
 * every member to it, and releases it on Dispose or in its finalizer; every item handed out is a
 * new wrapper that the caller should dispose separately.
 */
namespace Normenex.JalveRix.CSDK.IproPlus
{
    using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Collections;

    /// <summary>
    /// Supports access to the output converters of the engine.
    /// </summary>
    public class Converters : IproPlusClass, System.IDisposable
    {
        /// <summary>
        /// Wrapped interface; null after release.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IConverters pInterface;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        /// <summary>
        /// Casts the untyped argument, failing here with InvalidCastException if it is not an
        /// IConverters.
        /// </summary>
        internal Converters(object p)
        {
            strStack = null;
            pInterface = (IConverters)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Explicit-dispose path: releases the collection interface, swallows release errors, and clears the field.
        /// </summary>
        private void DisposeInterface()
        {
            try
            {
                IConverters pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Finalizer path: writes any stored stack text to the debug output, then releases the same
        /// way.
        /// </summary>
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                IConverters pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Enables enumerating through the Converter objects of the engine. A new enumerator wrapper is made on
        /// each call, and each item it gives is a new Converter to be disposed by the caller.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return ((System.Collections.IEnumerator)(new ConverterEnumerator(pInterface.GetEnumerator())));
        }
        /// <summary>
        /// Returns a converter by index or by its name. The index goes to the engine unchanged; a null result yields a null out
        /// value, otherwise a new Converter that should be disposed separately.
        /// </summary>
        public void GetItem(object Index, out Normenex.JalveRix.CSDK.IproPlus.Converter Converter)
        {
            Normenex.JalveRix.CSDK.IproPlus.Converter poer;
            Normenex.JalveRix.CSDK.IproPlus.IConverter ITEM;
            ITEM = pInterface[Index];
            if (ITEM != null)
                poer = new Normenex.JalveRix.CSDK.IproPlus.Converter((object)ITEM);
            else
                poer = null;
            Converter = poer;
        }
        /// <summary>
        /// Returns the number of Converter objects that can be accessed by index; read from the
        /// engine on each access.
        /// </summary>
        public int Count
        {
            get
            {
                return pInterface.Count;
            }
        }
        /// <summary>
        /// Returns the engine that owns the converters, as a new Engine wrapper, or null.
        /// </summary>
        public void GetEngine(out Normenex.JalveRix.CSDK.IproPlus.Engine Engine)
        {
            Normenex.JalveRix.CSDK.IproPlus.Engine pol;
            Normenex.JalveRix.CSDK.IproPlus.IEngine ENGINE;
            ENGINE = pInterface.Engine;
            if (ENGINE != null)
                pol = new Normenex.JalveRix.CSDK.IproPlus.Engine((object)ENGINE);
            else
                pol = null;
            Engine = pol;
        }
        /// <summary>
        /// Sets the settings of all converters back to their defaults.
        /// </summary>
        public void SetDefaults()
        {
            pInterface.SetDefaults();
        }
        /// <summary>
        /// Loads the settings of the converters from a file.
        /// </summary>
        public void LoadSettings(string FileName)
        {
            pInterface.LoadSettings(FileName);
        }
        /// <summary>
        /// Saves the settings of the converters to a file.
        /// </summary>
        public void SaveSettings(string FileName)
        {
            pInterface.SaveSettings(FileName);
        }
        /// <summary>
        /// Removes a converter made by CloneConverter. Item is an index, a name or a Converter; a
        /// Converter is unwrapped to its interface before it goes to the engine.
        /// </summary>
        public void RemoveClonedConverter(object Item)
        {
            pInterface.RemoveClonedConverter(ConverterClassMarshaler.ObjectToObject(Item));
        }
        /// <summary>
        /// Makes a copy of Source under a new Name; the copy is returned as a new Converter wrapper,
        /// or null when the engine gives none.
        /// </summary>
        public void CloneConverter(Normenex.JalveRix.CSDK.IproPlus.Converter Source, string Name, out Normenex.JalveRix.CSDK.IproPlus.Converter Converter)
        {
            Converter = ConverterInterfaceMarshaler.InterfaceToClass(pInterface.CloneConverter(ConverterClassMarshaler.ClassToInterface(Source), Name));
        }

        /// <summary>
        /// Called automatically before this object is destructed to perform deallocation tasks.
        /// </summary>
        /// <param name="p">
        /// True if called from an explicit Dispose() call.
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
                DisposeInterface();
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~Converters()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Supports access to one output converter and its settings.
    /// </summary>
    public class Converter : IproPlusClass, System.IDisposable
    {
        /// <summary>
        /// Wrapped interface; null after release.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IConverter pInterface;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        /// <summary>
        /// Casts the untyped argument, failing here with InvalidCastException if it is not an
        /// IConverter.
        /// </summary>
        internal Converter(object p)
        {
            strStack = null;
            pInterface = (IConverter)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Explicit-dispose path: releases the interface, swallows release errors, and clears the field.
        /// </summary>
        private void DisposeInterface()
        {
            try
            {
                IConverter pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Finalizer path: writes any stored stack text to the debug output, then releases the same
        /// way.
        /// </summary>
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                IConverter pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Returns the name by which the converter is found in Converters.
        /// </summary>
        public string Name
        {
            get
            {
                return pInterface.Name;
            }
        }
        /// <summary>
        /// Returns the name of the converter for display.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return pInterface.DisplayName;
            }
        }
        /// <summary>
        /// Returns a setting of the converter by its name as a new ConverterProperty, or null when
        /// the engine gives none; "." gives the property holding the converter's top-level options.
        /// An unknown name throws the engine's COMException.
        /// </summary>
        public void Item(string Name, out Normenex.JalveRix.CSDK.IproPlus.ConverterProperty Property)
        {
            Property = ConverterPropertyInterfaceMarshaler.InterfaceToClass(pInterface[Name]);
        }

        /// <summary>
        /// Called automatically before this object is destructed to perform deallocation tasks.
        /// </summary>
        /// <param name="p">
        /// True if called from an explicit Dispose() call.
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
                DisposeInterface();
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~Converter()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Supports access to one setting of a converter and to the settings below it.
    /// </summary>
    public class ConverterProperty : IproPlusClass, System.IDisposable
    {
        /// <summary>
        /// Wrapped interface; null after release.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IConverterProperty pInterface;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        /// <summary>
        /// Casts the untyped argument, failing here with InvalidCastException if it is not an
        /// IConverterProperty.
        /// </summary>
        internal ConverterProperty(object p)
        {
            strStack = null;
            pInterface = (IConverterProperty)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Explicit-dispose path: releases the interface, swallows release errors, and clears the field.
        /// </summary>
        private void DisposeInterface()
        {
            try
            {
                IConverterProperty pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Finalizer path: writes any stored stack text to the debug output, then releases the same
        /// way.
        /// </summary>
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                IConverterProperty pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Enables enumerating through the ConverterProperty objects below this property. A new enumerator wrapper is made on
        /// each call, and each item it gives is a new ConverterProperty to be disposed by the caller.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return ((System.Collections.IEnumerator)(new ConverterPropertyEnumerator(pInterface.GetEnumerator())));
        }
        /// <summary>
        /// The value of the setting, typed as the engine reports it (bool, int, double, string, or
        /// int for an enum). Setting it hands the value to the engine, which decides whether to accept it.
        /// </summary>
        public object Value
        {
            get
            {
                return pInterface.Value;
            }
            set
            {
                pInterface.Value = value;
            }
        }
        /// <summary>
        /// Returns the name of the setting.
        /// </summary>
        public string Name
        {
            get
            {
                return pInterface.Name;
            }
        }
        /// <summary>
        /// Returns the dotted path of the setting within its converter.
        /// </summary>
        public string FullName
        {
            get
            {
                return pInterface.FullName;
            }
        }
        /// <summary>
        /// Returns the name of the setting for display.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return pInterface.DisplayName;
            }
        }
        /// <summary>
        /// Returns the type of the setting's value; PROPERTYTYPE_ITEM marks a group of settings.
        /// </summary>
        public PROPERTYTYPE Type
        {
            get
            {
                return pInterface.Type;
            }
        }
        /// <summary>
        /// Returns the allowed values of an enum-typed setting as a new ConverterEnumValues, or null.
        /// </summary>
        public void GetEnumValues(out Normenex.JalveRix.CSDK.IproPlus.ConverterEnumValues EnumValues)
        {
            EnumValues = ConverterEnumValuesInterfaceMarshaler.InterfaceToClass(pInterface.EnumValues);
        }
        /// <summary>
        /// Returns a child setting by index or by name. The index goes to the engine unchanged; a null result yields a null out
        /// value, otherwise a new ConverterProperty that should be disposed separately.
        /// </summary>
        public void GetItem(object Index, out Normenex.JalveRix.CSDK.IproPlus.ConverterProperty Property)
        {
            Normenex.JalveRix.CSDK.IproPlus.ConverterProperty poer;
            Normenex.JalveRix.CSDK.IproPlus.IConverterProperty ITEM;
            ITEM = pInterface[Index];
            if (ITEM != null)
                poer = new Normenex.JalveRix.CSDK.IproPlus.ConverterProperty((object)ITEM);
            else
                poer = null;
            Property = poer;
        }
        /// <summary>
        /// Returns the number of child ConverterProperty objects that can be accessed by index; read from the
        /// engine on each access.
        /// </summary>
        public int Count
        {
            get
            {
                return pInterface.Count;
            }
        }
        /// <summary>
        /// Returns whether the setting can be changed.
        /// </summary>
        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return pInterface.Enabled;
            }
        }
        /// <summary>
        /// Returns whether the setting is shown to users.
        /// </summary>
        public bool Visible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return pInterface.Visible;
            }
        }
        /// <summary>
        /// Returns the category of the setting.
        /// </summary>
        public PROPERTYCATEGORY Category
        {
            get
            {
                return pInterface.Category;
            }
        }

        /// <summary>
        /// Called automatically before this object is destructed to perform deallocation tasks.
        /// </summary>
        /// <param name="p">
        /// True if called from an explicit Dispose() call.
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
                DisposeInterface();
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~ConverterProperty()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Supports access to the allowed values of an enum-typed converter setting.
    /// </summary>
    public class ConverterEnumValues : IproPlusClass, System.IDisposable
    {
        /// <summary>
        /// Wrapped interface; null after release.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IConverterEnumValues pInterface;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        /// <summary>
        /// Casts the untyped argument, failing here with InvalidCastException if it is not an
        /// IConverterEnumValues.
        /// </summary>
        internal ConverterEnumValues(object p)
        {
            strStack = null;
            pInterface = (IConverterEnumValues)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Explicit-dispose path: releases the collection interface, swallows release errors, and clears the field.
        /// </summary>
        private void DisposeInterface()
        {
            try
            {
                IConverterEnumValues pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Finalizer path: writes any stored stack text to the debug output, then releases the same
        /// way.
        /// </summary>
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                IConverterEnumValues pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Enables enumerating through the ConverterEnumValue objects of this list. A new enumerator wrapper is made on
        /// each call, and each item it gives is a new ConverterEnumValue to be disposed by the caller.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return ((System.Collections.IEnumerator)(new ConverterEnumValueEnumerator(pInterface.GetEnumerator())));
        }
        /// <summary>
        /// Returns an allowed value by index or by name. The index goes to the engine unchanged; a null result yields a null out
        /// value, otherwise a new ConverterEnumValue that should be disposed separately.
        /// </summary>
        public void GetItem(object Index, out Normenex.JalveRix.CSDK.IproPlus.ConverterEnumValue EnumValue)
        {
            Normenex.JalveRix.CSDK.IproPlus.ConverterEnumValue poer;
            Normenex.JalveRix.CSDK.IproPlus.IConverterEnumValue ITEM;
            ITEM = pInterface[Index];
            if (ITEM != null)
                poer = new Normenex.JalveRix.CSDK.IproPlus.ConverterEnumValue((object)ITEM);
            else
                poer = null;
            EnumValue = poer;
        }
        /// <summary>
        /// Returns the number of ConverterEnumValue objects that can be accessed by index; read from the
        /// engine on each access.
        /// </summary>
        public int Count
        {
            get
            {
                return pInterface.Count;
            }
        }

        /// <summary>
        /// Called automatically before this object is destructed to perform deallocation tasks.
        /// </summary>
        /// <param name="p">
        /// True if called from an explicit Dispose() call.
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
                DisposeInterface();
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~ConverterEnumValues()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Supports access to one allowed value of an enum-typed converter setting.
    /// </summary>
    public class ConverterEnumValue : IproPlusClass, System.IDisposable
    {
        /// <summary>
        /// Wrapped interface; null after release.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IConverterEnumValue pInterface;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        /// <summary>
        /// Casts the untyped argument, failing here with InvalidCastException if it is not an
        /// IConverterEnumValue.
        /// </summary>
        internal ConverterEnumValue(object p)
        {
            strStack = null;
            pInterface = (IConverterEnumValue)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Explicit-dispose path: releases the interface, swallows release errors, and clears the field.
        /// </summary>
        private void DisposeInterface()
        {
            try
            {
                IConverterEnumValue pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Finalizer path: writes any stored stack text to the debug output, then releases the same
        /// way.
        /// </summary>
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                IConverterEnumValue pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Returns the value that the property takes when this member is chosen.
        /// </summary>
        public int Value
        {
            get
            {
                return pInterface.Value;
            }
        }
        /// <summary>
        /// Returns the name of the member.
        /// </summary>
        public string Name
        {
            get
            {
                return pInterface.Name;
            }
        }
        /// <summary>
        /// Returns the name of the member for display.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return pInterface.DisplayName;
            }
        }

        /// <summary>
        /// Called automatically before this object is destructed to perform deallocation tasks.
        /// </summary>
        /// <param name="p">
        /// True if called from an explicit Dispose() call.
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
                DisposeInterface();
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~ConverterEnumValue()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Supports access to the barcode types of the engine or of a document.
    /// </summary>
    public class BarcodeTypes : IproPlusClass, System.IDisposable
    {
        /// <summary>
        /// Wrapped interface; null after release.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IBarcodeTypes pInterface;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        /// <summary>
        /// Casts the untyped argument, failing here with InvalidCastException if it is not an
        /// IBarcodeTypes.
        /// </summary>
        internal BarcodeTypes(object p)
        {
            strStack = null;
            pInterface = (IBarcodeTypes)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Explicit-dispose path: releases the collection interface, swallows release errors, and clears the field.
        /// </summary>
        private void DisposeInterface()
        {
            try
            {
                IBarcodeTypes pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Finalizer path: writes any stored stack text to the debug output, then releases the same
        /// way.
        /// </summary>
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                IBarcodeTypes pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Enables enumerating through the BarcodeType objects of this collection. A new enumerator wrapper is made on
        /// each call, and each item it gives is a new BarcodeType to be disposed by the caller.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return ((System.Collections.IEnumerator)(new BarcodeTypeEnumerator(pInterface.GetEnumerator())));
        }
        /// <summary>
        /// Returns a barcode type by index. The index goes to the engine unchanged; a null result yields a null out
        /// value, otherwise a new BarcodeType that should be disposed separately.
        /// </summary>
        public void GetItem(object Index, out Normenex.JalveRix.CSDK.IproPlus.BarcodeType BarcodeType)
        {
            Normenex.JalveRix.CSDK.IproPlus.BarcodeType poer;
            Normenex.JalveRix.CSDK.IproPlus.IBarcodeType ITEM;
            ITEM = pInterface[Index];
            if (ITEM != null)
                poer = new Normenex.JalveRix.CSDK.IproPlus.BarcodeType((object)ITEM);
            else
                poer = null;
            BarcodeType = poer;
        }
        /// <summary>
        /// Returns the number of BarcodeType objects that can be accessed by index; read from the
        /// engine on each access.
        /// </summary>
        public int Count
        {
            get
            {
                return pInterface.Count;
            }
        }

        /// <summary>
        /// Called automatically before this object is destructed to perform deallocation tasks.
        /// </summary>
        /// <param name="p">
        /// True if called from an explicit Dispose() call.
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
                DisposeInterface();
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~BarcodeTypes()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Represents one barcode type.
    /// </summary>
    public class BarcodeType : IproPlusClass, System.IDisposable
    {
        /// <summary>
        /// Wrapped interface; null after release.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IBarcodeType pInterface;
        [EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal override object IproPlusInterface
        {
            get
            {
                return pInterface;
            }
        }
        /// <summary>
        /// Casts the untyped argument, failing here with InvalidCastException if it is not an
        /// IBarcodeType.
        /// </summary>
        internal BarcodeType(object p)
        {
            strStack = null;
            pInterface = (IBarcodeType)p;
            Normenex.JalveRix.CSDK.IproPlus.CDebugObjects.Debug(this);
        }
        /// <summary>
        /// Explicit-dispose path: releases the interface, swallows release errors, and clears the field.
        /// </summary>
        private void DisposeInterface()
        {
            try
            {
                IBarcodeType pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }
        /// <summary>
        /// Finalizer path: writes any stored stack text to the debug output, then releases the same
        /// way.
        /// </summary>
        private void FinalizeInterface()
        {
            if (strStack != null)
                System.Diagnostics.Debug.Write(strStack);
            try
            {
                IBarcodeType pore;
                pore = pInterface;
                if (pore != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(pore);
            }
            catch
            {
            }
            pInterface = null;
        }

        /// <summary>
        /// Called automatically before this object is destructed to perform deallocation tasks.
        /// </summary>
        /// <param name="p">
        /// True if called from an explicit Dispose() call.
        /// </param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
                DisposeInterface();
            else
                FinalizeInterface();
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~BarcodeType()
        {
            Dispose(false);
        }
    }
}
