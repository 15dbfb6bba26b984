/*
 * Presents an object's properties to a designer or property grid, showing each one under its
 * DisplayNameAttribute text. The wrapper reads the target's properties once at construction and
 * wraps each one in MyPropDesc. GetPropertyOwner reports the wrapper as the owner, so value calls
 * arrive with the wrapper as the component. Each MyPropDesc value method swaps in the wrapped
 * object before forwarding to the inner descriptor. MyPropDesc also decides read-only state from
 * ReadOnlyAttribute and picks special converters for list, enum and bool properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

namespace SelsaRen.Script.CoreProject
{
  public class PropDispNameWrapper : ICustomTypeDescriptor
    {
        /// <summary>
        /// The wrapped object; MyPropDesc value calls reach it through Unwrap.
        /// </summary>
        private object obj;
        /// <summary>
        /// Built once in the constructor and returned as is by the unfiltered GetProperties, so the
        /// property set stays fixed for the wrapper's lifetime.
        /// </summary>
        private PropertyDescriptorCollection propsCollection;

        /// <summary>
        /// MyPropDesc uses this to replace the wrapper with the real object before calling the
        /// inner descriptor.
        /// </summary>
        public object Unwrap
        {
            get { return obj; }
        }

        public PropDispNameWrapper(object obj)
        {
            this.obj = obj;
            propsCollection = new PropertyDescriptorCollection(null);
            // Passing true skips any ICustomTypeDescriptor the object implements, so its reflected
            // properties are used rather than a list it supplies itself.
            foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(obj, true))
            {
                propsCollection.Add(new MyPropDesc(prop) );
            }
        }

        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return new AttributeCollection(null);
        }

        string ICustomTypeDescriptor.GetClassName() { return null; }
        string ICustomTypeDescriptor.GetComponentName() { return null; }
        TypeConverter ICustomTypeDescriptor.GetConverter() { return null; }
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return null; }
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return null; }
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return null; }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return new EventDescriptorCollection(null); }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return new EventDescriptorCollection(null); }
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return propsCollection; }
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            // A null filter returns the same cached collection, not a copy.
            if (attributes == null) { return propsCollection; }
            PropertyDescriptorCollection filtered = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor prop in propsCollection)
            {
                // Contains(Attribute[]) requires every requested attribute. An attribute the
                // property lacks is compared with that attribute type's default, so
                // Browsable(true) still matches a property with no BrowsableAttribute.
                if (prop.Attributes.Contains(attributes)) { filtered.Add(prop); }
            }
            return filtered;
        }
        /// <summary>
        /// Reporting the wrapper as owner is why every value method in MyPropDesc checks for a
        /// PropDispNameWrapper and unwraps it.
        /// </summary>
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }


    }

  /// <summary>
  /// Forwards to an inner descriptor and changes only display name, read-only state and converter
  /// choice.
  /// </summary>
  public class MyPropDesc : PropertyDescriptor
  {
      private PropertyDescriptor _PropDesc;

        /// <summary>
        /// base(PropDesc) copies the inner descriptor's name and attributes; the field keeps the
        /// descriptor for forwarding.
        /// </summary>
        public MyPropDesc(PropertyDescriptor PropDesc) : base(PropDesc)
        {
            this._PropDesc = PropDesc;
        }

        public override string Category
        {
            get
            {
                return this._PropDesc.Category;
            }
        }
 
        public override string DisplayName
        {
            get
            {
                // For example, a property Speed marked [DisplayName("Max speed")] shows "Max
                // speed"; without the attribute it shows the raw name "Speed".
                DisplayNameAttribute displayName =
                    this._PropDesc.Attributes[typeof(DisplayNameAttribute)] as DisplayNameAttribute;
                if (displayName != null)
                {
                    return displayName.DisplayName;
                }
                else
                {
                    return _PropDesc.Name;
                }
            }
        }
 
        public override Type ComponentType 
        {
            get 
            {
                return this._PropDesc.ComponentType; 
            }
        }
 
        public override bool IsReadOnly
        {
            get 
            {
                // A property with no ReadOnlyAttribute is read-only when the inner descriptor says so;
                // otherwise the first such attribute found decides.
                if (this._PropDesc.Attributes == null)
                {
                    // A null attribute collection counts as writable, even when the inner
                    // descriptor is read-only.
                    return false;
                }
 
                foreach (Attribute att in this._PropDesc.Attributes)
                {
                    if (att is ReadOnlyAttribute)
                    {
                        return ((ReadOnlyAttribute)(att)).IsReadOnly;
                    }
                }
                return this._PropDesc.IsReadOnly;
            }
        }
 
        public override Type PropertyType 
        { 
            get 
            {
                return this._PropDesc.PropertyType; 
            }
        }
 
        public override bool CanResetValue(object component)
        {
            // The component is either the wrapper, handed over as owner, or the raw object; both
            // reach the inner descriptor as the raw object.
            if (component is PropDispNameWrapper)
            {
                return this._PropDesc.CanResetValue(((PropDispNameWrapper)component).Unwrap);
            }
            else
            {
                return this._PropDesc.CanResetValue(component);
            }
        }
 
        public override object GetValue(object component)
        {
            if (component is PropDispNameWrapper)
            {
                return this._PropDesc.GetValue(((PropDispNameWrapper)component).Unwrap);
            }
            else
            {
                return this._PropDesc.GetValue(component);
            }
        }
 
        public override void ResetValue(object component)
        {
            if (component is PropDispNameWrapper)
            {
                this._PropDesc.ResetValue(((PropDispNameWrapper)component).Unwrap);
            }
            else
            {
                this._PropDesc.ResetValue(component);
            }

        }
 
        public override void SetValue(object component, object value)
        {
            if (component is PropDispNameWrapper)
            {
                // Writes land on the wrapped object; the wrapper holds no copy of values.
                this._PropDesc.SetValue(((PropDispNameWrapper)component).Unwrap, value);
            }
            else
            {
                this._PropDesc.SetValue(component, value);
            }

        }
 
        public override bool ShouldSerializeValue(object component)
        {
            if (component is PropDispNameWrapper)
            {
                return this._PropDesc.ShouldSerializeValue(((PropDispNameWrapper)component).Unwrap);
            }
            else
            {
                return this._PropDesc.ShouldSerializeValue(component);
            }

        }
 
        public override TypeConverter Converter
        {
            get
            {
                // Lists are checked first, so a list property never reaches the enum or bool
                // checks. For example, a List<int> property gets CollectionTypeConverter.
                if (typeof(System.Collections.IList).IsAssignableFrom(this._PropDesc.PropertyType))
                {
                    return new CollectionTypeConverter();
                }

                if (this._PropDesc.PropertyType.IsEnum)
                {
                    return new EnumTypeConverter(this._PropDesc.PropertyType);
                }

                // Only an exact bool matches; a bool? property falls through to base.Converter.
                if (this._PropDesc.PropertyType == typeof(bool))
                {
                    return new BooleanTypeConverter();
                }

                // Other types get the converter that base.Converter resolves from the copied
                // attributes and the property type.
                return base.Converter;
            }
        }

    }
}
