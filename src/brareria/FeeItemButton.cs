using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// Button carrying a bIsSelected flag for callers to set and read.
	/// </summary>
	public class FeeItemButton : System.Windows.Forms.Button
	{
		private System.ComponentModel.Container components = null;
		public bool bIsSelected = false;
		static Font fontSelected;

		public FeeItemButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// fontSelected is static, so every instance shares one font and each new button
			// assigns a fresh one.
			fontSelected = new Font("黑体",9,FontStyle.Bold|FontStyle.Italic);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
