/*
 * Shows modal dialogs owned by the currently active window: an about box, or a plain message box
 * in OEM mode, and an error box filled with an error number, description and system text. Each
 * dialog helper swallows every exception raised while showing its dialog, so callers never see a
 * failure. The two-argument error overload forwards with the basic error number.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace brareria
{
    /// <summary>
    /// 窗体类
    /// </summary>
    public sealed class CommonForm
    {
        public static string m_strRationLibVer = "";

        /// <summary>
        /// 出错提示窗口的错误号
        /// </summary>
        public sealed class EXCEPTIONINFO
        {
            public const int BASIC = 0;
        }

        #region 显示关于窗口
        /// <summary>
        /// 显示关于窗口
        /// </summary>
        public static void ShowAboutForm()
        {

            try
            {

                if (Utility.OEM.OEMVersion == true)
                {
                    MessageBox.Show(Form.ActiveForm, Utility.OEM.SoftName + " 版本 1.0", Utility.OEM.CompanyCopyright, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // ShowDialog does not dispose a form when it closes, so the using block disposes
                // it.
                using (AboutForm frm = new AboutForm())
                {
                    frm.ShowDialog(Form.ActiveForm);
                }
            }
            catch
            {
            }


        }

        #endregion

        #region 显示出错提示窗口
        /// <summary>
        /// 显示出错提示窗口
        /// </summary>
        public static void ShowExceptionInfoForm(int nErrNO, string strDescription, string strSysInfo)
        {

            try
            {
                using (ExceptionInfoForm frm = new ExceptionInfoForm())
                {
                    // The labels are filled before ShowDialog because that call blocks until the
                    // dialog closes.
                    frm.label12.Text = nErrNO.ToString();
                    frm.label14.Text = strDescription;
                    frm.label16.Text = strSysInfo;

                    frm.ShowDialog(Form.ActiveForm);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 显示出错提示窗口（基本错误号）
        /// </summary>
        public static void ShowExceptionInfoForm(string strDescription, string strSysInfo)
        {
            // Uses error number 0 when the caller has no specific number.
            ShowExceptionInfoForm(EXCEPTIONINFO.BASIC, strDescription, strSysInfo);
        }

        #endregion

        public CommonForm()
        {
        }
    }
}
