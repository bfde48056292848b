// Stands in for DevExpress's DevExpress.Utils.Design (property-grid support for style-name properties).
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.Utils.Design
{
    /// <summary>A property descriptor that edits a style-name property through a given converter.</summary>
    public class BaseStylesViewStylePropertyDescriptor : PropertyDescriptor
    {
        readonly PropertyDescriptor inner;
        readonly TypeConverter converter;

        public BaseStylesViewStylePropertyDescriptor(PropertyDescriptor inner, TypeConverter converter) : base(inner)
        {
            this.inner = inner;
            this.converter = converter;
        }

        /// <summary>String properties named ...Style or ...StyleName get the converter; the rest stay as they are.</summary>
        public static PropertyDescriptorCollection ConvertDescriptors(PropertyDescriptorCollection props, TypeConverter converter)
        {
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor p in props)
            {
                bool style = p.PropertyType == typeof(string) && (p.Name.EndsWith("Style") || p.Name.EndsWith("StyleName"));
                list.Add(style ? new BaseStylesViewStylePropertyDescriptor(p, converter) : p);
            }
            return new PropertyDescriptorCollection(list.ToArray());
        }

        public override TypeConverter Converter { get { return converter; } }
        public override Type ComponentType { get { return inner.ComponentType; } }
        public override bool IsReadOnly { get { return inner.IsReadOnly; } }
        public override Type PropertyType { get { return inner.PropertyType; } }
        public override bool CanResetValue(object component) { return inner.CanResetValue(component); }
        public override object GetValue(object component) { return inner.GetValue(component); }
        public override void ResetValue(object component) { inner.ResetValue(component); }
        public override void SetValue(object component, object value) { inner.SetValue(component, value); }
        public override bool ShouldSerializeValue(object component) { return inner.ShouldSerializeValue(component); }
    }
}
