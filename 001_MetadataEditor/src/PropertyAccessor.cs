using System;
using System.Reflection;

namespace MetadataEditor
{
    /// <summary>
    /// Reads and writes one named public property of a type.
    /// </summary>
    public class PropertyAccessor : IPropertyAccessor
    {
        private PropertyInfo property;

        /// <summary>
        /// Throws when the type has no such property.
        /// </summary>
        public PropertyAccessor(Type targetType, string propertyName)
        {
            property = targetType.GetProperty(propertyName);
            if (property == null)
                throw new ArgumentException(targetType.Name + " has no property " + propertyName);
        }

        public Type PropertyType
        {
            get { return property.PropertyType; }
        }

        public object Get(object target)
        {
            return property.GetValue(target, null);
        }

        public void Set(object target, object value)
        {
            property.SetValue(target, value, null);
        }
    }
}
