/*
 * A design-time designer that adds no members to the ControlDesigner behavior it inherits.
 */
using System.Windows.Forms.Design;

namespace brareria
{
	/// <summary>
	/// ContainerStatusBar 的设计器（只在设计时使用）
	/// </summary>
	public class ContainerStatusBarDesigner : ControlDesigner
	{
		public ContainerStatusBarDesigner()
		{
		}
	}
}
