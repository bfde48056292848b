/*
 * Prints every report table flagged for printing in one single-project record, and works out
 * running page numbers across those tables. The constructors that take printer settings start
 * printing at once when the ID is positive. DoPrintAllPage loads the variant list, reads the
 * flagged rows with GetPrintTable, and gets a table order from GetPrintTreeNodeOrder. When a
 * running index is needed it also gets a subset from GetTab4PrintTreeNodeOrder, then fills and
 * prints each table through FillPrintPage and PrintTable. FillPrintTableInfoWhenNeedTotalIndex
 * repeats the same page arithmetic for one table without printing. The static variant list and
 * flags are shared by all instances, so m_printVariantList must be set before GetPrintTable runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.OleDb;
using QuameDex.PrintReport;
using NorvaNia;
using DevExpress.XtraPrinting;

namespace brareria.RenveZa
{
    public class PrintAllReportPage
    {
        /// <summary>
        /// Used by every query and handed to each FillPrintPage and PrintTable. The ExecuteScalar
        /// and ExecuteReader calls below need it already open, since only the adapters' Fill opens
        /// a closed connection by itself.
        /// </summary>
        OleDbConnection m_projectConnection;
        /// <summary>
        /// Set only by the four-argument constructor; DoPrintAllPage sets its Copies to 1 and
        /// repeats the whole set instead.
        /// </summary>
        PrinterSettings m_printerSettings;
        /// <summary>
        /// Every query filters on this single-project ID, and printing starts only when it is
        /// positive.
        /// </summary>
        int m_nSPID;
        
        /// <summary>
        /// Cleared before and after each batch. After each PrintTable.Print the batch stops unless
        /// this has turned true, so something reached from Print has to set it for later tables to
        /// print.
        /// </summary>
        internal static bool m_b找到锁 = false;
        /// <summary>
        /// True only while DoPrintAllPage runs; its finally block clears it even when printing
        /// throws.
        /// </summary>
        internal static bool m_b批量打印 = false;
        /// <summary>
        /// Shared by all instances. GetPrintVariantList sets it either to the global list or to a
        /// list built for the project being printed, and GetPrintTable reads 引进工程 from it.
        /// </summary>
        internal static GlobalVariantList m_printVariantList;

        /// <summary>
        /// Passes true for b打印当前单项工程, so the global variant list is used rather than one read from
        /// the database.
        /// </summary>
        public PrintAllReportPage(int nSPID, OleDbConnection projectConnection, PrinterSettings printerSettings) : this(nSPID, projectConnection, printerSettings, true)
        { 
        
        }
        /// <summary>
        /// Stores the printer settings after the two-argument constructor has stored the ID and
        /// connection, then prints the whole set immediately. An ID of zero or below only sets the
        /// fields.
        /// </summary>
        public PrintAllReportPage(int nSPID, OleDbConnection projectConnection, PrinterSettings printerSettings, bool b打印当前单项工程) : this(nSPID, projectConnection)
        {
            m_printerSettings = printerSettings;
            if (m_nSPID > 0)
            {
                DoPrintAllPage(b打印当前单项工程);
            }
        }
        /// <summary>
        /// Sets state without printing and leaves the printer settings null;
        /// FillPrintTableInfoWhenNeedTotalIndex does not use them, so an instance built this way
        /// suits it.
        /// </summary>
        public PrintAllReportPage(int nSPID, OleDbConnection projectConnection)
        {
            m_projectConnection = projectConnection;
            m_nSPID = nSPID;
        }

        /// <summary>
        /// Returns this project's rows of 概预算表格编号 whose print flag is non-zero. Callers match each
        /// tree item against the 表格ID column to decide whether that table prints.
        /// </summary>
        DataTable GetPrintTable()
        {
            bool b引进 = m_printVariantList.GetBoolValue("引进工程", m_nSPID);
            string strSelectCommand = "";
            // In standard mode, a project flagged 引进工程 keeps every flagged table, while other
            // projects drop tables whose name contains 引进. Outside standard mode, only rows whose
            // 备注 is 'CXDX' are returned.
            if (GlobalVariant.m_bStandardGYS)
            {
                if (b引进)
                {
                    strSelectCommand = string.Format("Select * From 概预算表格编号 Where 单项工程ID = {0} and 是否打印 <> 0", m_nSPID);
                }
                else
                {
                    // The '%' wildcard in like follows the Jet/Access OLE DB convention.
                    strSelectCommand = string.Format("Select * From 概预算表格编号 Where 单项工程ID = {0} and 是否打印 <> 0 And 表格名称 not like '%引进%'", m_nSPID);
                }
            }
            else
            {
                strSelectCommand = string.Format("Select * From 概预算表格编号 Where 单项工程ID = {0} and 是否打印 <> 0 and 备注 = 'CXDX' ", m_nSPID);
            }
            // Fill opens and closes the connection itself if it is closed. The adapter is disposed
            // but the returned table is not, so the caller owns it.
            using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(strSelectCommand, m_projectConnection))
            {
                DataTable dataTablePrint = new DataTable("TAB");
                dataAdapter.Fill(dataTablePrint);
                return dataTablePrint;
            }
        }
        /// <summary>
        /// Gives the first page number for running numbering, read from 表名ID in this project's
        /// 费率表表一. With no row the numbering starts at 1.
        /// </summary>
        internal static int Get大排行打印起始页码(OleDbConnection con, int nSPID)
        {
            using (OleDbDataAdapter da = new OleDbDataAdapter("Select * From 费率表表一 Where 单项工程ID=" + nSPID, con))
            {
                using (DataTable dt = new DataTable())
                {
                    da.Fill(dt);
                    if (dt.Rows.Count == 0)
                    {
                        return 1;
                    }
                    // Only the first row counts, even when the project has several.
                    return Convert.ToInt32(dt.Rows[0]["表名ID"]);
                }
            }
        }

        /// <summary>
        /// Returns the fixed order in which tables are walked for printing and page numbering.
        /// Vertical printing gives 25 entries; otherwise Tool.HasApparatus picks a 28-entry list
        /// with 器材表, or else a 27-entry list without it. In each case, when bNeedTotalIndex and
        /// bIsXLPrj are both true, 汇总表一 through 建安汇总表一THR come before 费率表1–4 and 汇总总概算表. In all
        /// other cases the rate tables come first.
        /// </summary>
        internal static TREEITEMDATA[] GetPrintTreeNodeOrder(bool bNeedTotalIndex, bool bIsXLPrj, bool b竖表打印)
        {
            TREEITEMDATA[] arrayTreeNodeData;
            // Vertical printing is tested before Tool.HasApparatus, so vertical orders never
            // contain 编制说明, 器材表 or 主要工程材料表美元折人民币.
            if (b竖表打印)
            {
                if (bNeedTotalIndex)
                {
                    if (bIsXLPrj)
                    {   
                        // Each array's length must equal the number of slots filled below. A slot
                        // left unset holds default(TREEITEMDATA) and would still be looked up and
                        // filled like a real table.
                        arrayTreeNodeData = new TREEITEMDATA[25];
                        arrayTreeNodeData[0] = TREEITEMDATA.总概算审批表;
                        arrayTreeNodeData[1] = TREEITEMDATA.引进收费项目和其他费用概算表;
                        arrayTreeNodeData[2] = TREEITEMDATA.引进收费项目表;
                        arrayTreeNodeData[3] = TREEITEMDATA.汇总表一单项工程综合概预算表;
                        arrayTreeNodeData[4] = TREEITEMDATA.汇总表二建筑安装工程量概预算表; 
                        arrayTreeNodeData[5] = TREEITEMDATA.表三工程建设其他费用预概算表;
                        arrayTreeNodeData[6] = TREEITEMDATA.表四一其中引进部分设备购置费概预算表;
                        arrayTreeNodeData[7] = TREEITEMDATA.表四二其中引进部分设备购置费美元折人民币概预算表;
                        arrayTreeNodeData[8] = TREEITEMDATA.建安汇总表一THR;
                        arrayTreeNodeData[9] = TREEITEMDATA.费率表1;
                        arrayTreeNodeData[10] = TREEITEMDATA.费率表2;
                        arrayTreeNodeData[11] = TREEITEMDATA.费率表3;
                        arrayTreeNodeData[12] = TREEITEMDATA.费率表4;
                        arrayTreeNodeData[13] = TREEITEMDATA.汇总总概算表;
                        arrayTreeNodeData[14] = TREEITEMDATA.凝土_明细_M2;
                        arrayTreeNodeData[15] = TREEITEMDATA.混凝土小件折算表M1;
                        arrayTreeNodeData[16] = TREEITEMDATA.封面;
                        arrayTreeNodeData[17] = TREEITEMDATA.进口材料关税设计计算表M2;
                        arrayTreeNodeData[18] = TREEITEMDATA.人工表;
                        arrayTreeNodeData[19] = TREEITEMDATA.主要工程材料表;
                        arrayTreeNodeData[20] = TREEITEMDATA.机械表;
                        arrayTreeNodeData[21] = TREEITEMDATA.人工表美元折人民币;
                        arrayTreeNodeData[22] = TREEITEMDATA.机械表美元折人民币;
                        arrayTreeNodeData[23] = TREEITEMDATA.人工表M5;
                        arrayTreeNodeData[24] = TREEITEMDATA.其他表格;
                        return arrayTreeNodeData;
                    }
                }
                // Reached for vertical printing whenever either flag is false: the same 25 tables,
                // with the rate tables moved ahead of the summary tables.
                arrayTreeNodeData = new TREEITEMDATA[25];
                arrayTreeNodeData[0] = TREEITEMDATA.总概算审批表;
                arrayTreeNodeData[1] = TREEITEMDATA.引进收费项目和其他费用概算表;
                arrayTreeNodeData[2] = TREEITEMDATA.引进收费项目表;
                arrayTreeNodeData[3] = TREEITEMDATA.费率表1;
                arrayTreeNodeData[4] = TREEITEMDATA.费率表2;
                arrayTreeNodeData[5] = TREEITEMDATA.费率表3;
                arrayTreeNodeData[6] = TREEITEMDATA.费率表4;
                arrayTreeNodeData[7] = TREEITEMDATA.汇总总概算表;
                arrayTreeNodeData[8] = TREEITEMDATA.汇总表一单项工程综合概预算表;
                arrayTreeNodeData[9] = TREEITEMDATA.汇总表二建筑安装工程量概预算表;
                arrayTreeNodeData[10] = TREEITEMDATA.表三工程建设其他费用预概算表;
                arrayTreeNodeData[11] = TREEITEMDATA.表四一其中引进部分设备购置费概预算表;
                arrayTreeNodeData[12] = TREEITEMDATA.表四二其中引进部分设备购置费美元折人民币概预算表;

                arrayTreeNodeData[13] = TREEITEMDATA.建安汇总表一THR;
                arrayTreeNodeData[14] = TREEITEMDATA.凝土_明细_M2;

                arrayTreeNodeData[15] = TREEITEMDATA.混凝土小件折算表M1;
                arrayTreeNodeData[16] = TREEITEMDATA.封面;
                arrayTreeNodeData[17] = TREEITEMDATA.进口材料关税设计计算表M2;

                arrayTreeNodeData[18] = TREEITEMDATA.人工表;
                arrayTreeNodeData[19] = TREEITEMDATA.主要工程材料表;
                arrayTreeNodeData[20] = TREEITEMDATA.机械表;

                arrayTreeNodeData[21] = TREEITEMDATA.人工表美元折人民币;
                arrayTreeNodeData[22] = TREEITEMDATA.机械表美元折人民币;
                arrayTreeNodeData[23] = TREEITEMDATA.人工表M5;
                arrayTreeNodeData[24] = TREEITEMDATA.其他表格;
                return arrayTreeNodeData;
            }
            if (Tool.HasApparatus)
            {
                //带有器材表
                if (bNeedTotalIndex)
                {
                    if (bIsXLPrj)
                    {
                        //需要线路大排行
                        arrayTreeNodeData = new TREEITEMDATA[28];
                        arrayTreeNodeData[0] = TREEITEMDATA.编制说明;
                        arrayTreeNodeData[1] = TREEITEMDATA.总概算审批表;
                        arrayTreeNodeData[2] = TREEITEMDATA.引进收费项目和其他费用概算表;
                        arrayTreeNodeData[3] = TREEITEMDATA.引进收费项目表;
                        arrayTreeNodeData[4] = TREEITEMDATA.器材表;
                        arrayTreeNodeData[5] = TREEITEMDATA.汇总表一单项工程综合概预算表;
                        arrayTreeNodeData[6] = TREEITEMDATA.汇总表二建筑安装工程量概预算表;
                        arrayTreeNodeData[7] = TREEITEMDATA.表三工程建设其他费用预概算表;
                        arrayTreeNodeData[8] = TREEITEMDATA.表四一其中引进部分设备购置费概预算表;
                        arrayTreeNodeData[9] = TREEITEMDATA.表四二其中引进部分设备购置费美元折人民币概预算表;
                        arrayTreeNodeData[10] = TREEITEMDATA.建安汇总表一THR;
                        arrayTreeNodeData[11] = TREEITEMDATA.费率表1;
                        arrayTreeNodeData[12] = TREEITEMDATA.费率表2;
                        arrayTreeNodeData[13] = TREEITEMDATA.费率表3;
                        arrayTreeNodeData[14] = TREEITEMDATA.费率表4;
                        arrayTreeNodeData[15] = TREEITEMDATA.汇总总概算表;
                        arrayTreeNodeData[16] = TREEITEMDATA.凝土_明细_M2;
                        arrayTreeNodeData[17] = TREEITEMDATA.混凝土小件折算表M1;
                        arrayTreeNodeData[18] = TREEITEMDATA.封面;
                        arrayTreeNodeData[19] = TREEITEMDATA.进口材料关税设计计算表M2;
                        arrayTreeNodeData[20] = TREEITEMDATA.人工表;

                        arrayTreeNodeData[21] = TREEITEMDATA.主要工程材料表;
                        arrayTreeNodeData[22] = TREEITEMDATA.机械表;
                        arrayTreeNodeData[23] = TREEITEMDATA.人工表美元折人民币;
                        arrayTreeNodeData[24] = TREEITEMDATA.主要工程材料表美元折人民币;
                        arrayTreeNodeData[25] = TREEITEMDATA.机械表美元折人民币;
                        arrayTreeNodeData[26] = TREEITEMDATA.人工表M5;
                        arrayTreeNodeData[27] = TREEITEMDATA.其他表格;

                        return arrayTreeNodeData;
                    }
                }
                //不需要线路大排行
                arrayTreeNodeData = new TREEITEMDATA[28];
                arrayTreeNodeData[0] = TREEITEMDATA.编制说明;
                arrayTreeNodeData[1] = TREEITEMDATA.总概算审批表;
                arrayTreeNodeData[2] = TREEITEMDATA.引进收费项目和其他费用概算表;
                arrayTreeNodeData[3] = TREEITEMDATA.引进收费项目表;
                arrayTreeNodeData[4] = TREEITEMDATA.器材表;
                arrayTreeNodeData[5] = TREEITEMDATA.费率表1;
                arrayTreeNodeData[6] = TREEITEMDATA.费率表2;
                arrayTreeNodeData[7] = TREEITEMDATA.费率表3;
                arrayTreeNodeData[8] = TREEITEMDATA.费率表4;

                arrayTreeNodeData[9] = TREEITEMDATA.汇总总概算表;
                arrayTreeNodeData[10] = TREEITEMDATA.汇总表一单项工程综合概预算表;
                arrayTreeNodeData[11] = TREEITEMDATA.汇总表二建筑安装工程量概预算表;
                arrayTreeNodeData[12] = TREEITEMDATA.表三工程建设其他费用预概算表;
                arrayTreeNodeData[13] = TREEITEMDATA.表四一其中引进部分设备购置费概预算表;
                arrayTreeNodeData[14] = TREEITEMDATA.表四二其中引进部分设备购置费美元折人民币概预算表;
                arrayTreeNodeData[15] = TREEITEMDATA.建安汇总表一THR;

                arrayTreeNodeData[16] = TREEITEMDATA.凝土_明细_M2;
                arrayTreeNodeData[17] = TREEITEMDATA.混凝土小件折算表M1;
                arrayTreeNodeData[18] = TREEITEMDATA.封面;
                arrayTreeNodeData[19] = TREEITEMDATA.进口材料关税设计计算表M2;
                arrayTreeNodeData[20] = TREEITEMDATA.人工表;
                arrayTreeNodeData[21] = TREEITEMDATA.主要工程材料表;
                arrayTreeNodeData[22] = TREEITEMDATA.机械表;

                arrayTreeNodeData[23] = TREEITEMDATA.人工表美元折人民币;
                arrayTreeNodeData[24] = TREEITEMDATA.主要工程材料表美元折人民币;
                arrayTreeNodeData[25] = TREEITEMDATA.机械表美元折人民币;                

                arrayTreeNodeData[26] = TREEITEMDATA.人工表M5;
                arrayTreeNodeData[27] = TREEITEMDATA.其他表格;
                return arrayTreeNodeData;
            }
            // Without 器材表 the lists hold 27 entries, and the two orders again differ only in where
            // the rate tables sit.
            if (bNeedTotalIndex)
            {
                if (bIsXLPrj)
                {               
                    //需要线路大排行
                    arrayTreeNodeData = new TREEITEMDATA[27];
                    arrayTreeNodeData[0] = TREEITEMDATA.编制说明;
                    arrayTreeNodeData[1] = TREEITEMDATA.总概算审批表;
                    arrayTreeNodeData[2] = TREEITEMDATA.引进收费项目和其他费用概算表;
                    arrayTreeNodeData[3] = TREEITEMDATA.引进收费项目表;
                    arrayTreeNodeData[4] = TREEITEMDATA.汇总表一单项工程综合概预算表;
                    arrayTreeNodeData[5] = TREEITEMDATA.汇总表二建筑安装工程量概预算表;
                    arrayTreeNodeData[6] = TREEITEMDATA.表三工程建设其他费用预概算表;
                    arrayTreeNodeData[7] = TREEITEMDATA.表四一其中引进部分设备购置费概预算表;
                    arrayTreeNodeData[8] = TREEITEMDATA.表四二其中引进部分设备购置费美元折人民币概预算表;
                    arrayTreeNodeData[9] = TREEITEMDATA.建安汇总表一THR;
                    arrayTreeNodeData[10] = TREEITEMDATA.费率表1;
                    arrayTreeNodeData[11] = TREEITEMDATA.费率表2;
                    arrayTreeNodeData[12] = TREEITEMDATA.费率表3;
                    arrayTreeNodeData[13] = TREEITEMDATA.费率表4;
                    arrayTreeNodeData[14] = TREEITEMDATA.汇总总概算表;
                    arrayTreeNodeData[15] = TREEITEMDATA.凝土_明细_M2;
                    arrayTreeNodeData[16] = TREEITEMDATA.混凝土小件折算表M1;
                    arrayTreeNodeData[17] = TREEITEMDATA.封面;
                    arrayTreeNodeData[18] = TREEITEMDATA.进口材料关税设计计算表M2;
                    arrayTreeNodeData[19] = TREEITEMDATA.人工表;
                    arrayTreeNodeData[20] = TREEITEMDATA.主要工程材料表;

                    arrayTreeNodeData[21] = TREEITEMDATA.机械表;
                    arrayTreeNodeData[22] = TREEITEMDATA.人工表美元折人民币;

                    arrayTreeNodeData[23] = TREEITEMDATA.主要工程材料表美元折人民币;
                    arrayTreeNodeData[24] = TREEITEMDATA.机械表美元折人民币;
                    arrayTreeNodeData[25] = TREEITEMDATA.人工表M5;
                    arrayTreeNodeData[26] = TREEITEMDATA.其他表格;
                    return arrayTreeNodeData;
                }
            }
            //不需要线路大排行
            arrayTreeNodeData = new TREEITEMDATA[27];
            arrayTreeNodeData[0] = TREEITEMDATA.编制说明;
            arrayTreeNodeData[1] = TREEITEMDATA.总概算审批表;
            arrayTreeNodeData[2] = TREEITEMDATA.引进收费项目和其他费用概算表;
            arrayTreeNodeData[3] = TREEITEMDATA.引进收费项目表;
            arrayTreeNodeData[4] = TREEITEMDATA.费率表1;
            arrayTreeNodeData[5] = TREEITEMDATA.费率表2;
            arrayTreeNodeData[6] = TREEITEMDATA.费率表3;
            arrayTreeNodeData[7] = TREEITEMDATA.费率表4;

            arrayTreeNodeData[8] = TREEITEMDATA.汇总总概算表;
            arrayTreeNodeData[9] = TREEITEMDATA.汇总表一单项工程综合概预算表;
            arrayTreeNodeData[10] = TREEITEMDATA.汇总表二建筑安装工程量概预算表;
            arrayTreeNodeData[11] = TREEITEMDATA.表三工程建设其他费用预概算表;
            arrayTreeNodeData[12] = TREEITEMDATA.表四一其中引进部分设备购置费概预算表;
            arrayTreeNodeData[13] = TREEITEMDATA.表四二其中引进部分设备购置费美元折人民币概预算表;
            arrayTreeNodeData[14] = TREEITEMDATA.建安汇总表一THR;

            arrayTreeNodeData[15] = TREEITEMDATA.凝土_明细_M2;
            arrayTreeNodeData[16] = TREEITEMDATA.混凝土小件折算表M1;

            arrayTreeNodeData[17] = TREEITEMDATA.封面;
            arrayTreeNodeData[18] = TREEITEMDATA.进口材料关税设计计算表M2;
            arrayTreeNodeData[19] = TREEITEMDATA.人工表;
            arrayTreeNodeData[20] = TREEITEMDATA.主要工程材料表;
            arrayTreeNodeData[21] = TREEITEMDATA.机械表;

            arrayTreeNodeData[22] = TREEITEMDATA.人工表美元折人民币;
            arrayTreeNodeData[23] = TREEITEMDATA.主要工程材料表美元折人民币;
            arrayTreeNodeData[24] = TREEITEMDATA.机械表美元折人民币;

            arrayTreeNodeData[25] = TREEITEMDATA.人工表M5;
            arrayTreeNodeData[26] = TREEITEMDATA.其他表格;
            return arrayTreeNodeData;
        }

        /// <summary>
        /// Decides the XL flag and returns the 19 tables whose pages advance m_nTab4StartPage. When
        /// no running index is needed it returns null with the flag false; callers iterate the
        /// result only when an index is needed.
        /// </summary>
        internal static TREEITEMDATA[] GetTab4PrintTreeNodeOrder(bool bNeedTotalIndex, out bool bIsXLPrj, int nCurrentSPID, OleDbConnection con)
        {
            bIsXLPrj = false;
            if (!bNeedTotalIndex)
            {
                return null;
            }
            // A 大排行方式 of 0 derives the flag from the data, 1 forces false, 2 forces true, and any
            // other value leaves it false.
            switch (Utility.大排行方式)
            {
                case 0:
                    //自动判断
                    string strSelectIsXLCommand = "Select 工程归类码 From 单项工程工程控制信息表 Where 单项工程ID = " + nCurrentSPID + "";
                    // Integer division by 100 keeps the hundreds digit: a 工程归类码 of 150 gives 1 and
                    // sets the flag, while 250 gives 2 and does not. With no matching row,
                    // ExecuteScalar returns null and Convert.ToInt32 turns it into 0.
                    int nResult = Convert.ToInt32(new OleDbCommand(strSelectIsXLCommand, con).ExecuteScalar()) / 100;
                    if (nResult == 1)
                    {
                        bIsXLPrj = true;
                    }
                    break;
                case 1:
                    bIsXLPrj = false;
                    break;
                case 2:
                    bIsXLPrj = true;
                    break;
                default:
                    break;
            }
            TREEITEMDATA[] arrayTreeNodeData;
            // Both lists hold the same 19 tables in different orders. The order here does not
            // change any page number, because callers only test whether a table is in the list.
            if (bIsXLPrj)
            {
                arrayTreeNodeData = new TREEITEMDATA[19];
                arrayTreeNodeData[0] = TREEITEMDATA.汇总表一单项工程综合概预算表;
                arrayTreeNodeData[1] = TREEITEMDATA.汇总表二建筑安装工程量概预算表;
                arrayTreeNodeData[2] = TREEITEMDATA.表三工程建设其他费用预概算表;
                arrayTreeNodeData[3] = TREEITEMDATA.表四一其中引进部分设备购置费概预算表;
                arrayTreeNodeData[4] = TREEITEMDATA.表四二其中引进部分设备购置费美元折人民币概预算表;

                arrayTreeNodeData[5] = TREEITEMDATA.建安汇总表一THR;
                arrayTreeNodeData[6] = TREEITEMDATA.费率表1;
                arrayTreeNodeData[7] = TREEITEMDATA.费率表2;
                arrayTreeNodeData[8] = TREEITEMDATA.费率表3;
                arrayTreeNodeData[9] = TREEITEMDATA.费率表4;

                arrayTreeNodeData[10] = TREEITEMDATA.汇总总概算表;
                arrayTreeNodeData[11] = TREEITEMDATA.凝土_明细_M2;
                arrayTreeNodeData[12] = TREEITEMDATA.混凝土小件折算表M1;
                arrayTreeNodeData[13] = TREEITEMDATA.封面;
                arrayTreeNodeData[14] = TREEITEMDATA.进口材料关税设计计算表M2;

                arrayTreeNodeData[15] = TREEITEMDATA.人工表;
                arrayTreeNodeData[16] = TREEITEMDATA.主要工程材料表;
                arrayTreeNodeData[17] = TREEITEMDATA.机械表;
                arrayTreeNodeData[18] = TREEITEMDATA.人工表美元折人民币;
                return arrayTreeNodeData;
            }
            arrayTreeNodeData = new TREEITEMDATA[19];
            arrayTreeNodeData[0] = TREEITEMDATA.费率表1;
            arrayTreeNodeData[1] = TREEITEMDATA.费率表2;
            arrayTreeNodeData[2] = TREEITEMDATA.费率表3;
            arrayTreeNodeData[3] = TREEITEMDATA.费率表4;
            arrayTreeNodeData[4] = TREEITEMDATA.汇总总概算表;
            arrayTreeNodeData[5] = TREEITEMDATA.汇总表一单项工程综合概预算表;
            arrayTreeNodeData[6] = TREEITEMDATA.汇总表二建筑安装工程量概预算表;
            arrayTreeNodeData[7] = TREEITEMDATA.表三工程建设其他费用预概算表;
            arrayTreeNodeData[8] = TREEITEMDATA.表四一其中引进部分设备购置费概预算表;
            arrayTreeNodeData[9] = TREEITEMDATA.表四二其中引进部分设备购置费美元折人民币概预算表;
            arrayTreeNodeData[10] = TREEITEMDATA.建安汇总表一THR;
            arrayTreeNodeData[11] = TREEITEMDATA.凝土_明细_M2;
            arrayTreeNodeData[12] = TREEITEMDATA.混凝土小件折算表M1;
            arrayTreeNodeData[13] = TREEITEMDATA.封面;
            arrayTreeNodeData[14] = TREEITEMDATA.进口材料关税设计计算表M2;
            arrayTreeNodeData[15] = TREEITEMDATA.人工表;
            arrayTreeNodeData[16] = TREEITEMDATA.主要工程材料表;
            arrayTreeNodeData[17] = TREEITEMDATA.机械表;
            arrayTreeNodeData[18] = TREEITEMDATA.人工表美元折人民币;
            return arrayTreeNodeData;
        }

        /// <summary>
        /// Sets pt's start page, and its m_nTab4StartPage when its table is in the subset, by
        /// replaying DoPrintAllPage's numbering without printing. Does nothing when pt has no
        /// running index.
        /// </summary>
        internal void FillPrintTableInfoWhenNeedTotalIndex(PrintTable pt)
        {
            if (!pt.m_bHasTotalIndex)
            {
                return;
            }
            TREEITEMDATA currentEnumData = pt.m_enumdata;
            bool b竖表打印 = pt.m_b竖表打印;
            DataTable dataTablePrint = GetPrintTable();
            bool b线路大排行打印;
            // Passing true means the XL flag and the subset list are always produced here.
            TREEITEMDATA[] arrayCurrentSPIDTreeNodeData = GetTab4PrintTreeNodeOrder(true, out b线路大排行打印, m_nSPID, m_projectConnection);
            TREEITEMDATA[] arrayTreeNodeData = GetPrintTreeNodeOrder(true, b线路大排行打印, b竖表打印);
            int nStartPageNum = Get大排行打印起始页码(m_projectConnection, m_nSPID);
            int nTab4StartPage = 1;
            // Sums the page counts of every printable table ordered before pt's table. With a
            // start of 1 and earlier tables of 3 and 2 pages, pt starts on page 6. If pt's table
            // is not in the order, all printable tables are summed.
            for (int i = 0; i < arrayTreeNodeData.Length; i++)
            {
                if (currentEnumData == arrayTreeNodeData[i])
                {
                    break;
                }
                // 表格ID is the enum value minus 8, so an item whose value is 12 matches 表格ID 4.
                // Tables with no flagged row add no pages.
                DataRow[] dataRows = dataTablePrint.Select("表格ID=" + (((int)arrayTreeNodeData[i]) - 9 + 1));
                if (dataRows.Length > 0)
                {
                    // Each earlier table is filled in full just to learn its TotalPage, so the
                    // cost grows with pt's position in the order.
                    FillPrintPage fp = new FillPrintPage(arrayTreeNodeData[i], m_nSPID, m_projectConnection);
                    fp.FillPrintTableEx(b竖表打印);
                    nStartPageNum += fp.TotalPage;
                    // Only tables in the subset advance the second counter, which therefore counts
                    // pages from 1 within that subset alone.
                    foreach (TREEITEMDATA treeItem in arrayCurrentSPIDTreeNodeData)
                    {
                        if (treeItem == arrayTreeNodeData[i])
                        {
                            nTab4StartPage += fp.TotalPage;
                            break;
                        }
                    }
                }
            }
            pt.m_nStartPage = nStartPageNum;
            // If pt's table is outside the subset, its existing m_nTab4StartPage is kept.
            foreach (TREEITEMDATA treeItem in arrayCurrentSPIDTreeNodeData)
            {
                if (treeItem == currentEnumData)
                {
                    pt.m_nTab4StartPage = nTab4StartPage;
                    break;
                }
            }
        }

        /// <summary>
        /// Used when the project being printed is the current one. It is public so callers can set
        /// the shared list before FillPrintTableInfoWhenNeedTotalIndex reaches GetPrintTable.
        /// </summary>
        public static void SetPrintVariantList()
        {
            m_printVariantList = GlobalVariant.g_variantList;
        }

        /// <summary>
        /// For another project, builds a new list from that project's control tables. Each query
        /// reads only its first row, and a missing row simply leaves its keys out. One command is
        /// reused by changing CommandText, and each reader is closed by its using block before the
        /// next ExecuteReader on that command.
        /// </summary>
        void GetPrintVariantList(bool b打印当前单项工程)
        {
            if (b打印当前单项工程)
            {
                SetPrintVariantList();
                return;
            }
            m_printVariantList = new GlobalVariantList();
            using (OleDbCommand cmd = new OleDbCommand("Select 建设阶段,引进工程 From 单项工程工程控制信息表 Where 单项工程ID=" + m_nSPID, m_projectConnection))
            {
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // 引进工程 is tagged T_BOOL, matching the GetBoolValue read in GetPrintTable.
                        m_printVariantList.Add("建设阶段", reader["建设阶段"], DataType.T_INT, m_nSPID);
                        m_printVariantList.Add("引进工程", reader["引进工程"], DataType.T_BOOL, m_nSPID);
                    }
                }
                cmd.CommandText = "Select 使用合同外币,合同外币名称,结算外币名称 From 单项工程引进工程控制信息表 Where 单项工程ID=" + m_nSPID;
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        m_printVariantList.Add("使用合同外币", reader["使用合同外币"], DataType.T_BOOL, m_nSPID);
                        m_printVariantList.Add("合同外币名称", reader["合同外币名称"], DataType.T_STR, m_nSPID);
                        m_printVariantList.Add("结算外币名称", reader["结算外币名称"], DataType.T_STR, m_nSPID);
                    }
                }
                cmd.CommandText = "Select 千位显示,合计价格计算到元 From 单项工程表一控制信息表 Where 单项工程ID=" + m_nSPID;
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        m_printVariantList.Add("千位显示", reader["千位显示"], DataType.T_BOOL, m_nSPID);
                        m_printVariantList.Add("合计价格计算到元", reader["合计价格计算到元"], DataType.T_INT, m_nSPID);
                    }
                }
                cmd.CommandText = "Select 不需安视作交流引入安装 From 单项工程表四甲控制信息表 Where 单项工程ID=" + m_nSPID;
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        m_printVariantList.Add("不需安视作交流引入安装", reader["不需安视作交流引入安装"], DataType.T_BOOL, m_nSPID);
                    }
                }
                cmd.CommandText = "Select 有增项一,有增项二,增项一名称,增项二名称 From 单项工程表二控制信息表 Where 单项工程ID=" + m_nSPID;
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        m_printVariantList.Add("有增项一", reader["有增项一"], DataType.T_BOOL, m_nSPID);
                        m_printVariantList.Add("有增项二", reader["有增项二"], DataType.T_BOOL, m_nSPID);
                        m_printVariantList.Add("增项一名称", reader["增项一名称"], DataType.T_STR, m_nSPID);
                        m_printVariantList.Add("增项二名称", reader["增项二名称"], DataType.T_STR, m_nSPID);
                    }
                }
                // The value sits in a name/value table, so the name is matched in the query and
                // the value stored under that same key.
                cmd.CommandText = "Select 变量值 From 单项工程变量表 Where 变量名='国内需要安装设备费' And 单项工程ID=" + m_nSPID;
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        m_printVariantList.Add("国内需要安装设备费", reader["变量值"], DataType.T_DOUBLE, m_nSPID);
                    }
                }
                // The vertical-print flag comes from the first row of 工程项目信息表 with no project
                // filter. If there is no row or the flag is false, the method returns here and the
                // two workday totals are never loaded.
                cmd.CommandText = "Select 竖表打印 From 工程项目信息表";
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        return;
                    }
                    bool b = Convert.ToBoolean(reader[0]);
                    if (!b)
                    {
                        return;
                    }
                }
                // Each total is looked up by name and stored as a double under that name.
                string[] arrayVariantName = new string[2];
                arrayVariantName[0] = "技工总工日";
                arrayVariantName[1] = "普工总工日";
                foreach (string strVariantName in arrayVariantName)
                {
                    cmd.CommandText = "Select 变量值 From 单项工程变量表 Where 变量名='" + strVariantName + "' And 单项工程ID=" + m_nSPID;
                    using (OleDbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            m_printVariantList.Add(strVariantName, reader["变量值"], DataType.T_DOUBLE, m_nSPID);
                        }
                    }
                }
            }
        }
    
        /// <summary>
        /// Prints every flagged table in order, repeating the whole set once per requested copy.
        /// Any exception is shown in a message box, and the finally block clears both static flags.
        /// </summary>
        void DoPrintAllPage(bool b打印当前单项工程)
        {
            try
            {
                // Cleared first so that a value left over from an earlier run cannot let this
                // batch continue past a print.
                m_b找到锁 = false;
                m_b批量打印 = true;
                // Must run before GetPrintTable, which reads 引进工程 from the list set here.
                GetPrintVariantList(b打印当前单项工程);

                bool b需要大排行 = PrintTable.IsNeedTotalIndex();
                bool b竖表打印 = Utility.Get竖表打印(m_projectConnection, m_nSPID);
                DataTable dataTablePrint = GetPrintTable();
                bool b线路大排行打印;
                TREEITEMDATA[] arrayCurrentSPIDTreeNodeData = GetTab4PrintTreeNodeOrder(b需要大排行, out b线路大排行打印, m_nSPID, m_projectConnection);
                // One FeeStringConstructor is shared by every PrintTable of every copy.
                FeeStringConstructor fsc = new FeeStringConstructor();
                TREEITEMDATA[] arrayTreeNodeData = GetPrintTreeNodeOrder(b需要大排行, b线路大排行打印, b竖表打印);
                // Each job prints one copy while the outer loop repeats the whole set. With Copies
                // 2 the output is A, B, A, B rather than A, A, B, B.
                int nCopies = m_printerSettings.Copies;
                m_printerSettings.Copies = 1;
                int nStartPageNum = Get大排行打印起始页码(m_projectConnection, m_nSPID);

                for (int i = 0; i < nCopies; i++)//打印份数
                {
                    // Forward order is used whenever a running index is needed, since numbering
                    // accumulates front to back. Reverse order applies only when no index is
                    // needed and Utility.反向打印 is set.
                    if (b需要大排行 || !Utility.反向打印)
                    {
                        // Both counters restart for each copy, so every copy carries the same page
                        // numbers.
                        int nStartPageTotalIndex = nStartPageNum;
                        int nTab4StartPage = 1;
                        for (int m = 0; m < arrayTreeNodeData.Length; m++)
                        {
                            // Same 表格ID mapping as in FillPrintTableInfoWhenNeedTotalIndex: the
                            // enum value minus 8.
                            DataRow[] dataRows = dataTablePrint.Select("表格ID=" + (((int)arrayTreeNodeData[m]) - 9 + 1));
                            if (dataRows.Length > 0)
                            {
                                FillPrintPage fp = new FillPrintPage(arrayTreeNodeData[m], m_nSPID, m_projectConnection);
                                fp.FillPrintTableEx(b竖表打印);
                                // A table with no pages is skipped before any PrintTable exists,
                                // so it neither prints nor shifts page numbers.
                                if (fp.TotalPage == 0)
                                {
                                    continue;
                                }
                                // The last argument passes vertical printing as 1 or 0.
                                PrintTable pt = new PrintTable(arrayTreeNodeData[m], m_nSPID, m_projectConnection, fsc, b竖表打印 ? 1 : 0);
                                if (b需要大排行)
                                {
                                    pt.m_bHasTotalIndex = b需要大排行;
                                    // Starting at 1, tables of 3 and 2 pages get m_nStartPage 1
                                    // and 4, and the next table begins at 6.
                                    pt.m_nStartPage = nStartPageTotalIndex;
                                    nStartPageTotalIndex += fp.TotalPage;
                                    // Not null here, because GetTab4PrintTreeNodeOrder returns
                                    // null only when b需要大排行 is false.
                                    foreach (TREEITEMDATA treeItem in arrayCurrentSPIDTreeNodeData)
                                    {
                                        if (treeItem == arrayTreeNodeData[m])
                                        {
                                            pt.m_nTab4StartPage = nTab4StartPage;
                                            nTab4StartPage += fp.TotalPage;
                                            break;
                                        }
                                    }
                                }
                                pt.Print(m_printerSettings);
                                // Any print that leaves m_b找到锁 false ends the batch, and the
                                // finally block still runs.
                                if (!m_b找到锁)
                                {
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Walks the same order from last to first, with no page numbering and
                        // without the vertical-print argument.
                        for (int m = arrayTreeNodeData.Length - 1; m >= 0; m--)
                        {
                            DataRow[] dataRows = dataTablePrint.Select("表格ID=" + (((int)arrayTreeNodeData[m]) - 9 + 1));
                            if (dataRows.Length > 0)
                            {
                                FillPrintPage fp = new FillPrintPage(arrayTreeNodeData[m], m_nSPID, m_projectConnection);
                                fp.FillPrintTableEx(b竖表打印);
                                if (fp.TotalPage == 0)
                                {
                                    continue;
                                }
                                PrintTable pt = new PrintTable(arrayTreeNodeData[m], m_nSPID, m_projectConnection, fsc);
                                pt.Print(m_printerSettings);
                                if (!m_b找到锁)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The failing table and everything after it in this batch are not printed.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                m_b找到锁 = false;
                m_b批量打印 = false;                
            }
        }

        /// <summary>
        /// Shows GridControlForm modally and disposes it after the dialog closes; any exception is
        /// discarded without notice.
        /// </summary>
        public static void InitialGridControl()
        {
            try
            {
                GridControlForm form = new GridControlForm();
                form.ShowDialog();
                form.Dispose();
            }
            catch
            {
            }
        }

    }
}
