/*
 * Shows a dialog with two check boxes, for machine and material, which it keeps in static fields.
 * Each new dialog therefore starts with the choices last confirmed in this process. OK copies the
 * check states back to those fields. Closing is refused unless DialogResult is OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace brareria.ZennoTo
{
	internal partial class Tab3AutoRefreshForm : System.Windows.Forms.Form
	{
		protected internal System.Windows.Forms.ImageList imageList1;
        private Button buttonOK;
        private GroupBox groupBox1;
        internal CheckBox checkBox_Material;
        internal CheckBox checkBox_Machine;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// These fields are static and start as true. They are shared by every instance, so they
        /// carry the last confirmed choice from one dialog to the next.
        /// </summary>
        private static bool m_bMachine = true;
        private static bool m_bMaterial = true;

        public Tab3AutoRefreshForm()
		{
			InitializeComponent();

            checkBox_Machine.Checked = m_bMachine;
            checkBox_Material.Checked = m_bMaterial;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Tab3AutoRefreshForm_Load(object sender, System.EventArgs e)
        {
            if (Owner != null)
            {
                Icon = Owner.Icon;
            }
        }

        /// <summary>
        /// The check states are saved only here. Changes made without pressing OK are not kept for
        /// the next dialog.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            m_bMachine = checkBox_Machine.Checked;
            m_bMaterial = checkBox_Material.Checked;
        }

        /// <summary>
        /// Any attempt to close with a result other than OK is cancelled, including the title-bar
        /// close button. The dialog can only be dismissed with an OK result.
        /// </summary>
        private void Tab3AutoRefreshForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                e.Cancel = true;
                return;
            }
        }
	}
}
