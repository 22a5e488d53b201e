/*
 * Type-description providers that put friendly names on enums and classes shown in the designer's
 * property grid. CustomEnumTypeDescriptionProvider wraps an enum's existing provider and hands out
 * CustomEnumTypeDescriptor objects, which return a CustomEnumConverter built with given names and
 * add a type-level display name. CustomizedClassTypeDescriptonProvider<T> wraps each property of T
 * in a CustomClassPropertyDescriptor, which passes every call to the original descriptor but
 * alters its attributes. Personalization.DeveloperMode chooses the names shown: display names
 * normally, DeveloperDisplayNameAttribute texts or plain member names in developer mode.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign.BuiltIn
{
  internal class CustomEnumTypeDescriptionProvider : TypeDescriptionProvider
  {
    private DisplayNameAttribute displaynameattribute;
    private	Dictionary<object, string> names;
	Type type;

    public CustomEnumTypeDescriptionProvider(Type enumtype, string displayname, Dictionary<object, string> displaynames) :
      base(TypeDescriptor.GetProvider(enumtype))
    {
      displaynameattribute = new DisplayNameAttribute(displayname);
      names = displaynames;
	  type = enumtype;
    }

    public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, Object instance )
    {
      // A new descriptor and converter are built per request; the converter reuses the cached enum
      // names once the type is known, so the first names registered stay in effect.
      return new CustomEnumTypeDescriptor(base.GetTypeDescriptor(objectType, instance), type,
        displaynameattribute, names);
    }
  }

  internal class CustomEnumTypeDescriptor : CustomTypeDescriptor
  {
    private DisplayNameAttribute attribute;
	TypeConverter converter;

    public CustomEnumTypeDescriptor(ICustomTypeDescriptor parent, Type type,
		DisplayNameAttribute displaynameattribute, Dictionary<object, string> displaynames) : base(parent)
    {
      attribute = displaynameattribute;
	  converter = new CustomEnumConverter(type, displaynames);
    }

    public override TypeConverter GetConverter()
    {
	  return converter;
    }

    public override AttributeCollection GetAttributes()
    {
      AttributeCollection collection = base.GetAttributes();
      DisplayNameAttribute _attribute = (DisplayNameAttribute)collection[typeof(DisplayNameAttribute)];
      // A display name counts only if its text is non-empty. Developer mode removes such an
      // attribute so the type's own name shows; otherwise the stored display name is added only
      // when the type has none of its own.
      bool hasdispattr = _attribute != null && !string.IsNullOrEmpty(_attribute.DisplayName);
      if (Personalization.DeveloperMode)
      {
        if (hasdispattr)
        {
          List<Attribute> newcollection = new List<Attribute>();
          foreach (var attr in collection)
            if (!(attr is DisplayNameAttribute))
              newcollection.Add((Attribute)attr);
          collection = new AttributeCollection(newcollection.ToArray());
        }
      }
      else if (!hasdispattr && attribute != null && !string.IsNullOrEmpty(attribute.DisplayName))
        collection = AttributeCollection.FromExisting(collection, attribute);
      return collection;
    }
  }
 
  internal class CustomizedClassTypeDescriptonProvider<T> : TypeDescriptionProvider
  {
    public CustomizedClassTypeDescriptonProvider()
      : base(TypeDescriptor.GetProvider(typeof(T)))
    { }

    public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, Object instance)
    {
      return new CustomClassTypeDescriptor(base.GetTypeDescriptor(objectType, instance));
    }
  }

  internal class CustomClassTypeDescriptor : CustomTypeDescriptor
  {

    public CustomClassTypeDescriptor(ICustomTypeDescriptor parent) : base(parent)
    { }

    public override PropertyDescriptorCollection GetProperties()
    {
      return ReplaceProperties(base.GetProperties());
    }

    public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
    {
      return ReplaceProperties(base.GetProperties(attributes));
    }

    /// <summary>
    /// Both GetProperties overloads end here, so filtered and unfiltered lists are wrapped alike,
    /// with one new descriptor per property on each call.
    /// </summary>
    private PropertyDescriptorCollection ReplaceProperties(PropertyDescriptorCollection propertydescriptorcollection)
    {
      var properties = new List<PropertyDescriptor>();
      foreach (var descriptor in propertydescriptorcollection)
        properties.Add(new CustomClassPropertyDescriptor((PropertyDescriptor)descriptor));
      return new PropertyDescriptorCollection(properties.ToArray());
    }
  }

  /// <summary>
  /// Gives the name a property shows in developer mode in place of its DisplayNameAttribute.
  /// </summary>
  internal class DeveloperDisplayNameAttribute : Attribute
  {
    public string DisplayName { get; set; }
    public DeveloperDisplayNameAttribute(string displayname)
    {
      DisplayName = displayname;
    }
  }

  internal class CustomClassPropertyDescriptor : PropertyDescriptor
  {
    private PropertyDescriptor descriptor;

    /// <summary>
    /// The base constructor copies the original's name and attributes; the field keeps the original
    /// for delegation.
    /// </summary>
    public CustomClassPropertyDescriptor(PropertyDescriptor propertydescriptor) :
        base(propertydescriptor) { descriptor = propertydescriptor; }

    #region implementation

    public override Type ComponentType { get { return descriptor.ComponentType; } }

    public override bool IsReadOnly { get { return descriptor.IsReadOnly; } }

    public override Type PropertyType { get { return descriptor.PropertyType; } }

    public override bool CanResetValue(object component) { return descriptor.CanResetValue(component); }

    public override object GetValue(object component) { return descriptor.GetValue(component); }

    public override void ResetValue(object component) { descriptor.ResetValue(component); }

    public override void SetValue(object component, object value) { descriptor.SetValue(component, value); }

    public override bool ShouldSerializeValue(object component) { return descriptor.ShouldSerializeValue(component); }

    public override Boolean Equals(Object obj) { return descriptor.Equals(obj); }

    public override Int32 GetHashCode() { return descriptor.GetHashCode(); }
    #endregion

    public override AttributeCollection Attributes
    {
      get
      {
        AttributeCollection collection = descriptor.Attributes;
        DisplayNameAttribute _attribute = (DisplayNameAttribute)collection[typeof(DisplayNameAttribute)];
        DeveloperDisplayNameAttribute dattribute = (DeveloperDisplayNameAttribute)collection[typeof(DeveloperDisplayNameAttribute)];
        // In developer mode both name attributes are removed, and a
        // DeveloperDisplayNameAttribute's text comes back as the DisplayNameAttribute; without one
        // the property shows under its own name. Outside developer mode the attributes pass
        // unchanged.
        if (Personalization.DeveloperMode && _attribute != null)
        {
          List<Attribute> newcollection = new List<Attribute>();
          foreach (var attr in collection)
            if (!(attr is DisplayNameAttribute) && !(attr is DeveloperDisplayNameAttribute))
              newcollection.Add((Attribute)attr);
          if (dattribute != null)
            newcollection.Add(new DisplayNameAttribute(dattribute.DisplayName));
          collection = new AttributeCollection(newcollection.ToArray());
        }
        return collection;
      }
    }
  }
}
