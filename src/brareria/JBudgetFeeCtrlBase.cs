/*
 * A base UserControl for fee pages: on Load it makes the control read-only for read-only users and
 * applies flat button styling.
 */
using System;
using System.Windows.Forms;
using brareria.ResExt;

namespace brareria
{
	public class JBudgetFeeCtrlBase:System.Windows.Forms.UserControl
	{
        public JBudgetFeeCtrlBase()
		{
            this.Load += new EventHandler(this.OnLoad);
		}

        private void OnLoad(object sender, EventArgs e1)
        {
            if (ReadOnlyFormAndControls.ReadOnlyUser)
            {
                ReadOnlyFormAndControls.ReadOnlyControl(this);
            }
            ReadOnlyFormAndControls.SetFlatButton_Control(this);
        }
		public virtual void CancelChanges()
		{
		}
		/// <summary>
		/// Defaults to false, so a page that does not override this never reports pending changes.
		/// </summary>
		public virtual bool HaveChanged()
		{
			return false;
		}
		public virtual void SaveItemData()
		{
		}
	}
}
