/*
 * Prepares and shows a print preview for one report table. The constructor clears two static
 * PrintAllReportPage flags and builds a PrintTable with a new FeeStringConstructor. Unless b多项汇总表
 * is set, it may also fill total-index information through PrintAllReportPage. ShowDialog opens
 * the preview and turns any exception into a message box.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using QuameDex.PrintReport;

namespace brareria.RenveZa
{
    public class PreviewDlg
    {
        private PrintTable m_pt;

        public PreviewDlg(TREEITEMDATA data, int nSPID, OleDbConnection projectConnection, ContainerStatusBarPanel pbar, GARLETORProgressBar panel, bool b多项汇总表)
        {
            PrintAllReportPage.m_b批量打印 = false;
            PrintAllReportPage.m_b找到锁 = false;
            this.m_pt = new PrintTable(data, nSPID, projectConnection, new FeeStringConstructor(), b多项汇总表, pbar, panel, -1);
            // For TYPE_TOTAL the flag keeps whatever PrintTable set; other items ask
            // PrintTable.IsNeedTotalIndex.
            if (!b多项汇总表)
            {
                if (TREEITEMDATA.TYPE_TOTAL != data)
                {
                    this.m_pt.m_bHasTotalIndex = PrintTable.IsNeedTotalIndex();
                }
                if (this.m_pt.m_bHasTotalIndex)
                {
                    PrintAllReportPage page = new PrintAllReportPage(nSPID, projectConnection);
                    page.FillPrintTableInfoWhenNeedTotalIndex(this.m_pt);
                }
            }
        }

        /// <summary>
        /// Same as the main constructor with b多项汇总表 false.
        /// </summary>
        public PreviewDlg(TREEITEMDATA data, int nSPID, OleDbConnection projectConnection, ContainerStatusBarPanel pbar, GARLETORProgressBar panel) : this(data, nSPID, projectConnection, pbar, panel, false)
        {
        }

        public void ShowDialog()
        {
            this.ShowDialog(null);
        }

        public void ShowDialog(IWin32Window owner)
        {
            try
            {
                this.m_pt.ShowPreviewDialog(owner);
            }
            catch (Exception exception)
            {
                // The error is shown over whichever form is active, not necessarily owner.
                MessageBox.Show(Form.ActiveForm, exception.Message, "错误");
            }
        }
    }
}
