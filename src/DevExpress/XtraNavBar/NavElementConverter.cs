/*
 * Supplies a component type converter whose property list is the base list passed through
 * BaseStylesViewStylePropertyDescriptor.ConvertDescriptors, paired with a style converter built
 * for the edited instance.
 */
using System;
using DevExpress.Utils.Design;
using System.Drawing.Design;
using System.Drawing.Text;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace DevExpress.XtraNavBar {
	public class NavElementConverter : ComponentConverter {
		public NavElementConverter(Type type) : base(type) {}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object _value, Attribute[] attributes) {
			PropertyDescriptorCollection props = base.GetProperties (context, _value, attributes);
			// context.Instance is read without a null check, so this expects a non-null context.
			return BaseStylesViewStylePropertyDescriptor.ConvertDescriptors(props, new NavBarStylesViewStyleConverter(context.Instance));
		}
	}
}
