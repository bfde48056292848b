/*
 * Builds DevExpress reports from saved layout files, then prints or previews them. Loaded reports
 * are cached by upper-cased file name, so repeated calls reuse one instance and only refill its
 * data. For table output, the caller's rows are copied into the report's own table and padded with
 * blank rows to a whole page. The report is rendered, then rendered again without a trailing
 * all-blank page; without a table it renders with only the side values. Margins from a settings
 * row are applied before rendering, and previews write the margins chosen in the dialog back into
 * that row.
 */
namespace QuameDex.PrintReport {
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Collections;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraPrinting.Preview;
    using QuameDex.PrintReport;

    /// <summary>
    /// Static-only helper whose state is the report cache and two settings read on every build.
    /// </summary>
    public sealed class 直接打印单表 {
        /// <summary>
        /// Passed to every preview dialog as its last argument.
        /// </summary>
        public static bool m_b允许打印 = true;
        /// <summary>
        /// Copied into each report's TableOutlineWidth whenever a report is built.
        /// </summary>
        public static ushort m_n打印表格外框线宽 = 1;//是否打印表格外框线
        /// <summary>
        /// Cache from upper-cased layout file name to the loaded report, so paths that differ only
        /// in case share one instance.
        /// </summary>
        static SortedList m_sorted表文件名2报表 = new SortedList();
        /// <summary>
        /// Copies the four stored margins onto the report, each multiplied by 10; a null row leaves
        /// the report's own margins as they are.
        /// </summary>
        private static void SetMargins(成捷迅概预算报表 report, DataRow drMargins) {
            if(drMargins == null) {
                return;
            }
            report.Margins.Left = Convert.ToInt32(drMargins["左边距"]) * 10;
            report.Margins.Right = Convert.ToInt32(drMargins["右边距"]) * 10;
            report.Margins.Top = Convert.ToInt32(drMargins["上边距"]) * 10;
            report.Margins.Bottom = Convert.ToInt32(drMargins["下边距"]) * 10;
        }

        private static void ResetMargins(成捷迅概预算报表 report, DataRow drMargins) {
            if(drMargins == null) {
                return;
            }
            const float fMMOF1 = 3.937008f;//0.0393700787401575 * 100;
            // Converts the page-settings margin back to the stored scale; a left margin of 394
            // gives 394 / 3.937008 ≈ 100.08, which rounds to 100.
            Int32 nValue = Convert.ToInt32(report.PrintingSystem.PageSettings.LeftMargin / fMMOF1);
            // The row is written only when the value differs, so unchanged margins leave the row
            // untouched.
            if(!Convert.ToInt32(drMargins["左边距"]).Equals(nValue)) {
                drMargins["左边距"] = nValue;
            }

            nValue = Convert.ToInt32(report.PrintingSystem.PageSettings.RightMargin / fMMOF1);
            if(!Convert.ToInt32(drMargins["右边距"]).Equals(nValue)) {
                drMargins["右边距"] = nValue;
            }

            nValue = Convert.ToInt32(report.PrintingSystem.PageSettings.TopMargin / fMMOF1);
            if(!Convert.ToInt32(drMargins["上边距"]).Equals(nValue)) {
                drMargins["上边距"] = nValue;
            }

            nValue = Convert.ToInt32(report.PrintingSystem.PageSettings.BottomMargin / fMMOF1);
            if(!Convert.ToInt32(drMargins["下边距"]).Equals(nValue)) {
                drMargins["下边距"] = nValue;
            }
        }

        /// <summary>
        /// Default lookup, which reuses a cached report when one exists.
        /// </summary>
        private static 成捷迅概预算报表 Get报表(string strFileName) {
            return Get报表(strFileName, true);
        }

        /// <summary>
        /// With bCheck false the cache is skipped and the file is loaded again, replacing any
        /// cached entry under the same key.
        /// </summary>
        private static 成捷迅概预算报表 Get报表(string strFileName, bool bCheck) {
            成捷迅概预算报表 report;
            string strFileName_Upper = strFileName.ToUpper();
            int nIndex = -1;
            if(bCheck) {
                nIndex = m_sorted表文件名2报表.IndexOfKey(strFileName_Upper);
            }
            if(nIndex == -1) {
                report = new 成捷迅概预算报表();
                report.LoadState(strFileName, report.GetType());
                m_sorted表文件名2报表[strFileName_Upper] = report;
            }
            else {
                report = m_sorted表文件名2报表.GetByIndex(nIndex) as 成捷迅概预算报表;
                // A reused report has both flags cleared before it is built again.
                report.m_bAfterPrintIned = report.m_bBeforePrintIned = false;
            }
            return report;
        }
        /// <summary>
        /// Needs a table in the report's dataset with the same name as dt, and every
        /// non-auto-increment column of that table must exist in dt by name.
        /// </summary>
        private static 成捷迅概预算报表 Get报表(string strFileName, DataTable dt, int nRowsPerPage, SortedList sortListOtherValue, DataRow drMargins) {
            成捷迅概预算报表 report = Get报表(strFileName);
            DataTable dt_DataSourceClone = report.DataSet.Tables[dt.TableName];
            // Clearing drops the rows left from the previous call on this cached report.
            dt_DataSourceClone.Clear();
            // A null list, or a missing or false 系统标志 entry, turns the name check on, since
            // Convert.ToBoolean(null) returns false.
            bool bCheckGARLETOR = (sortListOtherValue == null) || !Convert.ToBoolean(sortListOtherValue["系统标志"]);
            string strNameColumnName = null;

            // Finds the first column whose name ends in 名称; if there is none, no suffix is ever
            // added.
            if(bCheckGARLETOR) {
                foreach(DataColumn dc in dt_DataSourceClone.Columns) {
                    if(dc.ColumnName.EndsWith("名称")) {
                        strNameColumnName = dc.ColumnName;
                        break;
                    }
                }
            }

            DataRow drData;
            foreach(DataRow dr in dt.Rows) {
                drData = dt_DataSourceClone.NewRow();
                foreach(DataColumn dc in dt_DataSourceClone.Columns) {
                    // Auto-increment columns are left for the table to number.
                    if(!dc.AutoIncrement) {
                        drData[dc] = dr[dc.ColumnName];
                    }
                }
                if(bCheckGARLETOR && strNameColumnName != null) {
                    string strText = drData[strNameColumnName].ToString();
                    // Only names longer than 20 characters get the suffix.
                    if(strText.Length > 20) {
                        drData[strNameColumnName] = strText + "  (演示版)";
                    }
                }
                dt_DataSourceClone.Rows.Add(drData);
            }
            #region 补足行
            int nCount = dt_DataSourceClone.Rows.Count;
            int nAddCount = 0;

            // An empty table still yields one full page of blank rows.
            if(nCount == 0) {
                nAddCount = nRowsPerPage;
            }
            else {
                // Pads up to a whole page. For example, 23 rows at 10 per page gives 3 extra, so 7
                // blank rows are added. With nRowsPerPage zero (no fixed rows per page) none are.
                int nExceed = nRowsPerPage > 0 ? nCount % nRowsPerPage : 0;
                if(nExceed > 0) {
                    nAddCount = nRowsPerPage - nExceed;
                }
            }

            for(int i = 0, m = nAddCount; i < m; i++) {
                drData = dt_DataSourceClone.NewRow();
                foreach(DataColumn dc in dt_DataSourceClone.Columns) {
                    if(!dc.AutoIncrement) {
                        // Blank rows use empty text for string columns and 0 for every other
                        // column type.
                        if(dc.DataType == typeof(string)) {
                            drData[dc] = "";
                        }
                        else {
                            drData[dc] = 0;
                        }
                    }
                }
                dt_DataSourceClone.Rows.Add(drData);
            }
            #endregion 补足行

            // The padded copy, not dt, is what the report binds to.
            report.DataSource = dt_DataSourceClone;

            report.SortedOtherValue = sortListOtherValue;

            report.TableOutlineWidth = m_n打印表格外框线宽;

            SetMargins(report, drMargins);

            report.CreateDocument();
            //针对最后一页有无填写内容的判断
            //必须建立立即报表后，才可通过.PrintingSystem.Document属性创建明细报表。
            #region 处理表四 最后一页为空时也打印空表 + 序列号 问题
            try {
                // Reading pages needs a rendered document, so this runs after CreateDocument. Only
                // multi-page output is checked, so a one-page report is never trimmed. Any
                // exception in this block is swallowed, which leaves the first rendered document
                // in place.
                int nTotalPagesCount = report.PrintingSystem.Document.PageCount;
                if(nTotalPagesCount > 1) {
                    DevExpress.XtraPrinting.Page pg = report.PrintingSystem.Document.Pages[nTotalPagesCount - 1];
                    int nDetailCount = 0;
                    // Counts the bricks on the last page that come from controls in the detail
                    // band, and treats that count as the number of data rows on that page.
                    foreach(DevExpress.XtraReports.Native.XRBrick brk in pg.Bricks) {
                        if(brk.Control.Parent is DevExpress.XtraReports.UI.DetailBand) {
                            nDetailCount++;
                        }
                    }

                    bool bhasProperty = true;
                    // Those rows are taken as the last nDetailCount rows; with 30 rows and 4
                    // detail bricks, they are rows 26 to 29.
                    int nStartRowIndex = (dt_DataSourceClone.Rows.Count) - (nDetailCount);
                    Type typeString = typeof(string);
                    for(int i = 0, m = nDetailCount; i < m; i++) {
                        DataRow dr = dt_DataSourceClone.Rows[i + nStartRowIndex];
                        foreach(DataColumn dc in dt_DataSourceClone.Columns) {
                            // Any string column holding non-whitespace text marks the last page as
                            // used; non-string columns are ignored, so the zeros in padding rows
                            // count as blank.
                            if(dc.DataType == typeString && dr[dc].ToString().Trim().Length > 0) {
                                bhasProperty = false;
                                break;
                            }
                        }
                    }

                    if(bhasProperty) {
                        // Deletes from the end backwards, so the indexes of rows not yet deleted
                        // stay valid.
                        for(int i = 0, m = nDetailCount; i < m; i++) {
                            dt_DataSourceClone.Rows[nStartRowIndex + m - 1 - i].Delete();
                        }
                        // AcceptChanges removes the deleted rows before the report is rebound and
                        // rendered again.
                        dt_DataSourceClone.AcceptChanges();
                        report.m_bAfterPrintIned = report.m_bBeforePrintIned = false;
                        report.DataSource = dt_DataSourceClone;
                        report.CreateDocument();
                    }
                }
            }
            catch {
            }
            #endregion
            return report;
        }

        /// <summary>
        /// Renders with no data source, so the layout shows only the side values and margins.
        /// </summary>
        private static 成捷迅概预算报表 Get报表(string strFileName, SortedList sortListOtherValue, DataRow drMargins) {
            成捷迅概预算报表 report = Get报表(strFileName);

            report.DataSource = null;

            report.SortedOtherValue = sortListOtherValue;

            report.TableOutlineWidth = m_n打印表格外框线宽;

            SetMargins(report, drMargins);

            report.CreateDocument();

            return report;
        }

        public static void Print(string strFileName, DataTable dt, int nRowsPerPage, SortedList sortListOtherValue, DataRow drMargins, PrinterSettings printerSettings) {
            成捷迅概预算报表 report = Get报表(strFileName, dt, nRowsPerPage, sortListOtherValue, drMargins);
            // Prints the freshly built document with the caller's printer settings, without a
            // preview.
            report.Print(printerSettings);
        }

        public static void Print(string strFileName, SortedList sortListOtherValue, DataRow drMargins, PrinterSettings printerSettings) {
            成捷迅概预算报表 report = Get报表(strFileName, sortListOtherValue, drMargins);
            report.Print(printerSettings);
        }

        static void SetPDFState(SortedList sortListOtherValue) {
        }

        public static bool PrintPreview(string strReportTitle, string strFileName, DataTable dt, int nRowsPerPage, SortedList sortListOtherValue, DataRow drMargins, IWin32Window owner) {
            SetPDFState(sortListOtherValue);
            Form form = owner as Form;
            // Set before the dialog opens, so the preview bar sees it while the dialog is shown.
            PrintPreviewBar.m_bNeedApply = true;
            成捷迅概预算报表 report = Get报表(strFileName, dt, nRowsPerPage, sortListOtherValue, drMargins);
            report.ShowPreviewDialog(owner, "预览:" + strReportTitle, form == null ? null : form.Icon, m_b允许打印);
                // Runs after the dialog closes and copies any margins changed in the preview back
                // into drMargins.
                ResetMargins(report, drMargins);
            // The flag is read, then cleared so the next preview starts from false; the value that
            // was read is returned.
            bool bCancel = PrintPreviewBar.m_bApplyClose;
            PrintPreviewBar.m_bApplyClose = false;
            return bCancel;
        }

        public static void PrintPreview(string strReportTitle, string strFileName, SortedList sortListOtherValue, DataRow drMargins, IWin32Window owner) {
            SetPDFState(sortListOtherValue);
            // This overload turns the flag off and returns nothing.
            PrintPreviewBar.m_bNeedApply = false;

            Form form = owner as Form;
            成捷迅概预算报表 report = Get报表(strFileName, sortListOtherValue, drMargins);
            report.ShowPreviewDialog(owner, "预览:" + strReportTitle, form == null ? null : form.Icon, m_b允许打印);
            ResetMargins(report, drMargins);
        }

        public 直接打印单表() {

        }

        public static void InitialTab2Rpt(string strFileName, string[] strPaths) {
            foreach(string strPath in strPaths) {
                // Prefixes are joined to the file name without a separator, so each one needs its
                // own trailing separator. The first file that exists is loaded afresh into the
                // cache and the search stops; if none exists, nothing happens.
                if(System.IO.File.Exists(strPath + strFileName)) {
                    Get报表(strPath + strFileName, false);
                    return;
                }
            }
        }

    }
}
