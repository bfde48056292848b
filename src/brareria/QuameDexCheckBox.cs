/*
 * A check box that enables the Apply and OK buttons on its FeeControlMainFrm whenever it is
 * toggled. Both change hooks call SetChange before the base method raises the event, so
 * subscribers already see the buttons enabled.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace brareria
{
	public class QuameDexCheckBox : System.Windows.Forms.CheckBox, IDoApply
	{
		private System.ComponentModel.Container components = null;

		public QuameDexCheckBox() : base()
		{
			InitializeComponent();
		}
		
		private void InitializeComponent()
		{
			// 
			// QuameDexCheckBox
			// 
			this.Name = "QuameDexCheckBox";
			this.Size = new System.Drawing.Size(176, 20);
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
        #region IDoApply 成员
        /// <summary>
        /// 系统数据改变，接口处理
        /// </summary>
        public void SetChange()
        {
            Form frm = this.FindForm();
            // On any other form, or before the control is placed on a form, nothing changes.
            // SetChange only sets two flags to true, so the double call from one toggle through
            // both overrides is harmless.
            if ((frm != null) && (frm is FeeControlMainFrm))
            {
                ((FeeControlMainFrm)frm).buttonApply.Enabled = true;
                ((FeeControlMainFrm)frm).buttonOK.Enabled = true;
            }
        }
        #endregion

        protected override void OnCheckedChanged(EventArgs e)
        {
            this.SetChange();
            base.OnCheckedChanged(e);
        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            this.SetChange();
            base.OnCheckStateChanged(e);
        }
	}
}
