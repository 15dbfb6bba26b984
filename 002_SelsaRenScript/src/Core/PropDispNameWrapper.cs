/*
 * Wraps an object so that anything reading it through the type-descriptor system sees its
 * properties through replacement descriptors. The constructor reads the object's properties once
 * and wraps each one in a MyPropDesc, and every GetProperties call returns that same collection.
 * Each MyPropDesc passes value reads, writes, resets and serialization checks to the original
 * descriptor. Before doing so it turns a PropDispNameWrapper component back into the inner object.
 * It also decides the display name, the read-only state and the converter itself.
 */
using System;
using System.ComponentModel;

namespace SelsaRen.Script.Core
{
    /// <summary>
    /// Wrapper object for property descriptor
    /// </summary>
    public class PropDispNameWrapper : ICustomTypeDescriptor
    {
        /// <summary>
        /// The wrapped object; Unwrap hands it to MyPropDesc, which uses it as the real target of
        /// every value operation.
        /// </summary>
        private object obj;
        private PropertyDescriptorCollection propsCollection;

        /// <summary>
        /// Unwrapping object
        /// </summary>
        public object Unwrap
        {
            get 
            {
                return obj;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="obj">Object</param>
        public PropDispNameWrapper(object obj)
        {
            this.obj = obj;
            // Starting empty lets the loop below fill the collection with wrapped descriptors, one
            // per original property.
            this.propsCollection = new PropertyDescriptorCollection( null );
            // Passing true makes TypeDescriptor ignore any ICustomTypeDescriptor the object
            // implements, so its plain reflected properties are used.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(obj, true);
            foreach (PropertyDescriptor p in props)
                this.propsCollection.Add(new MyPropDesc(p));
        }

        #region ICustomTypeDescriptor Members

        /// <summary>
        /// The wrapper reports no attributes, class or component name, converter, editor, default
        /// members or events of its own; only properties are exposed.
        /// </summary>
        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return new AttributeCollection(null);
        }

        string ICustomTypeDescriptor.GetClassName()
        {
            return null;
        }

        string ICustomTypeDescriptor.GetComponentName()
        {
            return null;
        }

        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return null;
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return null;
        }

        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return null;
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return null;
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return new EventDescriptorCollection(null);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return new EventDescriptorCollection(null);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return this.propsCollection;
        }

        /// <summary>
        /// The attribute filter is ignored; the same full collection comes back as from the
        /// parameterless overload.
        /// </summary>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            return this.propsCollection;
        }

        /// <summary>
        /// Returning the wrapper rather than the inner object means consumers pass the wrapper as
        /// the component to MyPropDesc, which is why its methods unwrap it.
        /// </summary>
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }
        #endregion
    }

    /// <summary>
    /// Wrapper object for property descriptor
    /// </summary>
    public class MyPropDesc : PropertyDescriptor
    {
        /// <summary>
        /// The original descriptor that every member below delegates to or consults.
        /// </summary>
        private PropertyDescriptor _PropDesc;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="PropDesc">Property descriptor</param>
        public MyPropDesc(PropertyDescriptor PropDesc)
            : base(PropDesc)
        {
            // The base constructor takes its name and attributes from PropDesc; keeping the
            // descriptor lets values and type information come from it directly.
            _PropDesc = PropDesc;
        }

        /// <summary>
        /// Category of the wrapped property
        /// </summary>
        public override string Category
        {
            get
            {
                return _PropDesc.Category;
            }
        }

        /// <summary>
        /// Display name from the attribute, or the property name
        /// </summary>
        public override string DisplayName
        {
            get
            {
                DisplayNameAttribute displayNameAttribute = 
                    _PropDesc.Attributes[typeof(DisplayNameAttribute)] as DisplayNameAttribute;

                // For example, a property Speed marked [DisplayName("Max speed")] shows as "Max
                // speed", and without the attribute it shows as "Speed".
                return displayNameAttribute != null ? displayNameAttribute.DisplayName : _PropDesc.Name;
            }
        }

        /// <summary>
        /// Component type
        /// </summary>
        public override Type ComponentType
        {
            get
            {
                return _PropDesc.ComponentType;
            }
        }

        /// <summary>
        /// Is read only
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                // A descriptor that is already read-only stays read-only, whatever its attributes
                // say.
                if (_PropDesc.IsReadOnly)
                {
                    return true;
                }

                // With no attribute collection there is nothing that could mark the property
                // read-only.
                if (_PropDesc.Attributes == null)
                {
                    return false;
                }

                // The first ReadOnlyAttribute found decides the result. When there is none, the
                // property is editable.
                foreach (Attribute attribute in _PropDesc.Attributes)
                {
                    if (attribute is ReadOnlyAttribute)
                    {
                        return ((ReadOnlyAttribute)attribute).IsReadOnly;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Property type
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                return _PropDesc.PropertyType;
            }
        }

        /// <summary>
        /// Can reset value
        /// </summary>
        /// <param name="component">Component</param>
        /// <returns>True or false</returns>
        public override bool CanResetValue(object component)
        {
            // A wrapper component is unwrapped so the original descriptor receives the object it
            // was built for; any other component is passed on unchanged.
            if (component is PropDispNameWrapper)
            {
                return _PropDesc.CanResetValue(((PropDispNameWrapper)component).Unwrap);
            }
            else
            {
                return _PropDesc.CanResetValue(component);
            }
        }

        /// <summary>
        /// Get value
        /// </summary>
        /// <param name="component">Component</param>
        /// <returns>Value</returns>
        public override object GetValue(object component)
        {
            // The value is read from the inner object when the grid passes the wrapper, so the
            // wrapper itself is never queried for property values.
            if (component is PropDispNameWrapper)
            {
                return _PropDesc.GetValue(((PropDispNameWrapper)component).Unwrap);
            }
            else
            {
                return _PropDesc.GetValue(component);
            }
        }

        /// <summary>
        /// Reset value
        /// </summary>
        /// <param name="component">Component</param>
        public override void ResetValue(object component)
        {
            // Same unwrapping as GetValue, so a reset acts on the inner object.
            if (component is PropDispNameWrapper)
            {
                _PropDesc.ResetValue(((PropDispNameWrapper)component).Unwrap);
            }
            else
            {
                _PropDesc.ResetValue(component);
            }
        }

        /// <summary>
        /// Set value
        /// </summary>
        /// <param name="component">Component</param>
        /// <param name="value">Value</param>
        public override void SetValue(object component, object value)
        {
            // Writes go to the inner object, so changes made through the wrapper are visible on
            // the original object.
            if (component is PropDispNameWrapper)
            {
                _PropDesc.SetValue(((PropDispNameWrapper)component).Unwrap, value);
            }
            else
            {
                _PropDesc.SetValue(component, value);
            }
        }

        /// <summary>
        /// Should serialize value
        /// </summary>
        /// <param name="component">Component</param>
        /// <returns>true or false</returns>
        public override bool ShouldSerializeValue(object component)
        {
            // Unwrapped for the same reason as GetValue; the original descriptor decides from the
            // inner object.
            if (component is PropDispNameWrapper)
            {
                return _PropDesc.ShouldSerializeValue(((PropDispNameWrapper)component).Unwrap);
            }
            else
            {
                return _PropDesc.ShouldSerializeValue(component);
            }
        }

        /// <summary>
        /// Type converter
        /// </summary>
        public override TypeConverter Converter
        {
            get
            {
                // The checks run in order and the first match wins: a list type gets
                // CollectionTypeConverter before the enum or bool checks are made. For example,
                // int[] implements IList, and an enum property falls through to the second check.
                // A new converter instance is created on every access.
                if (typeof(System.Collections.IList).IsAssignableFrom(_PropDesc.PropertyType))
                {
                    return new CollectionTypeConverter();
                }

                if (_PropDesc.PropertyType.IsEnum)
                {
                    // The enum converter is given the actual enum type of the property.
                    return new EnumTypeConverter(_PropDesc.PropertyType);
                }

                if (_PropDesc.PropertyType == typeof(bool))
                {
                    return new BooleanTypeConverter();
                }

                // Types that match none of the checks use the base descriptor's converter for the
                // property type.
                return base.Converter;
            }
        }
    }
}
