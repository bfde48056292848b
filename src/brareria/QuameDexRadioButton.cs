/*
 * An assembly-internal radio button that enables the Apply and OK buttons on its FeeControlMainFrm
 * when its checked state changes. SetChange runs before the base method raises CheckedChanged.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace brareria
{
	internal class QuameDexRadioButton : System.Windows.Forms.RadioButton, IDoApply
	{
		private System.ComponentModel.Container components = null;

		public QuameDexRadioButton() : base()
		{
			InitializeComponent();
		}
		
		private void InitializeComponent()
		{
			// 
			// QuameDexRadioButton
			// 
			this.Name = "QuameDexRadioButton";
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
            // Choosing a button in a group also unchecks its sibling. SetChange may then run
            // twice, which only sets the same two flags again.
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
	}
}
