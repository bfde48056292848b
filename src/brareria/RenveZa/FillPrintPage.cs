/*
 * Works out how many printed pages a report table needs. GetTableName maps a TREEITEMDATA item to
 * the table whose rows it prints plus a table several items share. GetCountofPage derives rows per
 * page from a fixed per-type base plus a margin-dependent extra, reading margins through
 * GetPrintControlInfo and trimming the extra via RecalRowDelta. FillPrintTableEx counts the item's
 * rows and divides them by rows per page, storing the result that TotalPage returns. The static
 * helpers work without an instance.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using QuameDex.PrintReport;
using NorvaNia;

namespace brareria.RenveZa
{
    public class FillPrintPage
    {
        /// <summary>
        /// Tree item whose table is paged; it is fixed at construction.
        /// </summary>
        private TREEITEMDATA m_enum;
        private int m_nSPID;
        /// <summary>
        /// Starts at 1, so TotalPage reports one page before FillPrintTableEx has run.
        /// </summary>
        private int m_nTotalPage = 1;
        /// <summary>
        /// FillPrintTableEx runs ExecuteScalar on this connection, which must already be open.
        /// </summary>
        private OleDbConnection m_projectConnection;

        public FillPrintPage(TREEITEMDATA enumData, int nSPID, OleDbConnection connect)
        {
            this.m_enum = enumData;
            this.m_nSPID = nSPID;
            this.m_projectConnection = connect;
        }

        /// <summary>
        /// Writes two names. strRealTableName is the table whose rows are counted; strTableName is
        /// a table shared by several items. For example, TYPE_4JLIKU counts 表四甲利库材料显示表 but shares
        /// 表四甲主要材料显示表. Items that own their table get the same name in both. An unmapped item
        /// returns false and leaves both ref arguments as passed.
        /// </summary>
        public static bool GetTableName(TREEITEMDATA item, ref string strRealTableName, ref string strTableName)
        {
            TREEITEMDATA data = item;
            switch (data)
            {
                case TREEITEMDATA.TYPE_4YDETAIL:
                    strRealTableName = "表四乙设备明细显示表";
                    strTableName = "表四乙需安设备显示表";
                    break;

                case TREEITEMDATA.TYPE_4YQITA1:
                    strRealTableName = "表四乙备品备件显示表";
                    strTableName = "表四乙需安设备显示表";
                    break;

                case TREEITEMDATA.TYPE_4YQITA2:
                    strRealTableName = "表四乙维护器具显示表";
                    strTableName = "表四乙需安设备显示表";
                    break;

                case TREEITEMDATA.TYPE_4YNOTINSTALL:
                    strRealTableName = "表四乙不需安设备显示表";
                    strTableName = "表四乙需安设备显示表";
                    break;

                case TREEITEMDATA.TYPE_4YINSTALL:
                    // Chained assignment gives both outputs the same name.
                    strRealTableName = (strTableName = "表四乙需安设备显示表");
                    break;

                case TREEITEMDATA.TYPE_4YMAIN:
                    strRealTableName = (strTableName = "表四乙主要材料显示表");
                    break;

                case TREEITEMDATA.TYPE_5Y:
                    strRealTableName = (strTableName = "表五乙显示表");
                    break;

                case TREEITEMDATA.TYPE_1:
                    strRealTableName = (strTableName = "表一显示表");
                    break;

                case TREEITEMDATA.TYPE_4JDETAIL:
                    strRealTableName = "表四甲回收设备显示表";
                    strTableName = "表四甲需安设备显示表";
                    break;

                case TREEITEMDATA.TYPE_4JMAIN1:
                    strRealTableName = "表四甲回收材料显示表";
                    strTableName = "表四甲主要材料显示表";
                    break;

                case TREEITEMDATA.TYPE_5J:
                    strRealTableName = (strTableName = "表五甲显示表");
                    break;

                case TREEITEMDATA.TYPE_6:
                    strRealTableName = (strTableName = "表六显示表");
                    break;

                case TREEITEMDATA.TYPE_4JQITA1:
                    strRealTableName = "表四甲维护材料显示表";
                    strTableName = "表四甲主要材料显示表";
                    break;

                case TREEITEMDATA.TYPE_4JMAIN:
                    strRealTableName = (strTableName = "表四甲主要材料显示表");
                    break;

                case TREEITEMDATA.TYPE_4JLIKU:
                    strRealTableName = "表四甲利库材料显示表";
                    strTableName = "表四甲主要材料显示表";
                    break;

                case TREEITEMDATA.TYPE_4JLIJIU:
                    strRealTableName = "表四甲利旧材料显示表";
                    strTableName = "表四甲主要材料显示表";
                    break;

                case TREEITEMDATA.TYPE_4JJU:
                    strRealTableName = "表四甲局供材料显示表";
                    strTableName = "表四甲主要材料显示表";
                    break;

                case TREEITEMDATA.TYPE_4JSELF:
                    strRealTableName = "表四甲自筹材料显示表";
                    strTableName = "表四甲主要材料显示表";
                    break;

                case TREEITEMDATA.TYPE_4JQITA2:
                    strRealTableName = "表四甲备品备件显示表";
                    strTableName = "表四甲需安设备显示表";
                    break;

                case TREEITEMDATA.TYPE_4JNOTINSTALL:
                    strRealTableName = "表四甲不需安设备显示表";
                    strTableName = "表四甲需安设备显示表";
                    break;

                case TREEITEMDATA.TYPE_4JDETAIL1:
                    strRealTableName = "表四甲设备明细显示表";
                    strTableName = "表四甲需安设备显示表";
                    break;

                case TREEITEMDATA.TYPE_4JQITA3:
                    strRealTableName = "表四甲维护器具显示表";
                    strTableName = "表四甲需安设备显示表";
                    break;

                case TREEITEMDATA.TYPE_4JINSTALL:
                    strRealTableName = (strTableName = "表四甲需安设备显示表");
                    break;

                case TREEITEMDATA.TYPE_3Y:
                    strRealTableName = (strTableName = "表三乙显示表");
                    break;

                case TREEITEMDATA.TYPE_3Y_INSTRUMENT:
                    {
                        strTableName = "表三乙显示表";
                        strRealTableName = "仪器仪表显示表";
                        break;
                    }
                case TREEITEMDATA.TYPE_3J:
                    strRealTableName = (strTableName = "表三甲显示表");
                    break;

                case TREEITEMDATA.TYPE_TOTAL:
                    strRealTableName = (strTableName = "工程汇总显示表");
                    break;

                case TREEITEMDATA.TYPE_1_5:
                    strRealTableName = (strTableName = "赔补费显示表");
                    break;

                case TREEITEMDATA.TYPE_2:
                    strRealTableName = (strTableName = "表二显示表");
                    break;

                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns one row of four margins for this project and table. The table ID is the enum
        /// value minus 8; for example, value 9 gives ID 1 and value 12 gives ID 4. When nothing is
        /// stored, defaults of 13 left, 7 right, 25 top and 7 bottom go into an in-memory row only,
        /// and nothing is written back.
        /// </summary>
        internal static DataRow GetPrintControlInfo(TREEITEMDATA enumData, int nSPID, OleDbConnection con)
        {
            int num = (((int)enumData) - 9) + 1;
            string selectCmd = string.Format("SELECT 左边距,右边距,上边距,下边距 From 单项工程打印设置控制表 Where 单项工程ID = {0} And 表格ID = {1}", nSPID, num);
            OleDbDataAdapter adapter = new OleDbDataAdapter(selectCmd, con);
            DataTable dataTable = new DataTable("TAB");
            adapter.Fill(dataTable);
            if (dataTable.Rows.Count == 0)
            {
                DataRow row = dataTable.NewRow();
                row["左边距"] = 13;
                row["右边距"] = 7;
                row["上边距"] = 25;
                row["下边距"] = 7;
                dataTable.Rows.Add(row);
            }
            return dataTable.Rows[0];
        }

        /// <summary>
        /// Reads an integer from the first line of 表格行差.TXT under Utility.SoftPath and subtracts it
        /// from nDelta only when it is 1 to 4; for example, "2" turns 5 into 3. A missing or empty
        /// file, a non-number, an out-of-range value, or a failed exclusive open leaves nDelta
        /// unchanged, since every exception is swallowed.
        /// </summary>
        internal static void RecalRowDelta(ref int nDelta)
        {
            try
            {
                string path = Utility.SoftPath + @"\表格行差.TXT";
                if (File.Exists(path))
                {
                    FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None);
                    StreamReader reader = new StreamReader(stream, Encoding.Default);
                    string s = reader.ReadLine();
                    reader.Close();
                    stream.Close();
                    if (s != null)
                    {
                        int num = int.Parse(s.Trim());
                        if ((num > 0) && (num < 5))
                        {
                            nDelta -= num;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns rows per page as a base count for the item plus a margin-derived extra. When
        /// Tool.LongDistanceLineVersion is set it returns 0, which FillPrintTableEx treats as one
        /// page. TYPE_2 skips the margins and gets a fixed 23, or 47 when b竖表打印 is set. A null
        /// drMargins is loaded from the database.
        /// </summary>
        internal static int GetCountofPage(TREEITEMDATA enumData, int nSPID, OleDbConnection projectConnection, DataRow drMargins, bool b竖表打印)
        {
            if (Tool.LongDistanceLineVersion)
            {
                return 0;
            }
            int num = 0;
            if (enumData == TREEITEMDATA.TYPE_2)
            {
                if (!b竖表打印)
                {
                    return 0x17;
                }
                return 0x2f;
            }
            if (drMargins == null)
            {
                drMargins = GetPrintControlInfo(enumData, nSPID, projectConnection);
            }
            // Top and bottom each count as at least 7, so smaller stored values are raised. With
            // the defaults this is 25 + 7 = 32.
            int num2 = Math.Max(Convert.ToInt32(drMargins["上边距"]), 7) + Math.Max(Convert.ToInt32(drMargins["下边距"]), 7);
            float num3 = 33.5f;
            int num4;
            // Base is 26 (29 for TYPE_1_5), and the extra is round((33.5 - margins) / 8 - 0.49).
            // With default margins, 1.5 / 8 - 0.49 ≈ -0.30 rounds to 0, giving 26 rows.
            if (b竖表打印)
            {
                num = (enumData == TREEITEMDATA.TYPE_1_5) ? 0x1d : 0x1a;
                num3 = 33.5f;
                num4 = Convert.ToInt32(Math.Round((double)((((float)(num3 - num2)) / 8f) - 0.49), 0));
            }
            else
            {
                TREEITEMDATA data = enumData;
                switch (data)
                {
					case TREEITEMDATA.TYPE_TOTAL:
					case TREEITEMDATA.TYPE_1:
						num = 0x12;
						break;

					case TREEITEMDATA.TYPE_3Y:
					case TREEITEMDATA.TYPE_4JINSTALL:
					case TREEITEMDATA.TYPE_4JNOTINSTALL:
					case TREEITEMDATA.TYPE_4JDETAIL1:
					case TREEITEMDATA.TYPE_4JQITA2:
					case TREEITEMDATA.TYPE_4JQITA3:
					case TREEITEMDATA.TYPE_4JMAIN:
					case TREEITEMDATA.TYPE_4JQITA1:
					case TREEITEMDATA.TYPE_5Y:
					case TREEITEMDATA.TYPE_4JMAIN1:
					case TREEITEMDATA.TYPE_4JDETAIL:
					case TREEITEMDATA.TYPE_4JLIJIU:
					case TREEITEMDATA.TYPE_4JLIKU:
					case TREEITEMDATA.TYPE_4JJU:
					case TREEITEMDATA.TYPE_4JSELF:
						num = 20;
						break;

					case TREEITEMDATA.TYPE_4YINSTALL:
					case TREEITEMDATA.TYPE_4YNOTINSTALL:
					case TREEITEMDATA.TYPE_4YDETAIL:
					case TREEITEMDATA.TYPE_4YMAIN:
					case TREEITEMDATA.TYPE_4YQITA1:
					case TREEITEMDATA.TYPE_4YQITA2:
						num = 0x13;
						break;

					case TREEITEMDATA.TYPE_3J:
					case TREEITEMDATA.TYPE_5J:
					case TREEITEMDATA.TYPE_6:
					case TREEITEMDATA.TYPE_1_5:
						num = 0x15;
						break;

					default:
						num = 0x15;
						break;
                }
                // Same formula with divisor 6.2. With the defaults, 1.5 / 6.2 - 0.49 ≈ -0.25 gives
                // 0. With top and bottom both 7, 19.5 / 6.2 - 0.49 ≈ 2.66 gives 3, so TYPE_1 gets
                // 18 + 3 = 21. Margins summing above 33.5 make the extra negative, dropping rows
                // below the base.
                num4 = Convert.ToInt32(Math.Round((double)((((float)(num3 - num2)) / 6.2) - 0.49), 0));
            }
            // The file adjustment applies to the extra before the base is added, so in either
            // orientation it can lower the result by up to 4.
            RecalRowDelta(ref num4);
            return (num + num4);
        }

        /// <summary>
        /// Uses this instance's m_enum, project ID and connection, and passes null margins so they
        /// are read from the database.
        /// </summary>
        private int GetCountofPage(TREEITEMDATA enumData, bool b竖表打印)
        {
            return GetCountofPage(this.m_enum, this.m_nSPID, this.m_projectConnection, null, b竖表打印);
        }

        /// <summary>
        /// Computes m_nTotalPage; TYPE_2 is always one page and runs no query.
        /// </summary>
        public void FillPrintTableEx(bool b竖表打印)
        {
            if (this.m_enum == TREEITEMDATA.TYPE_2)
            {
                this.m_nTotalPage = 1;
            }
            else
            {
                int countofPage = this.GetCountofPage(this.m_enum, b竖表打印);
                string strRealTableName = "";
                string strTableName = "";
                GetTableName(this.m_enum, ref strRealTableName, ref strTableName);
                object[] args = new object[] { strRealTableName, this.m_nSPID };
                
                // With a positive project ID only that project's rows are counted; otherwise the
                // whole table is counted.
                OleDbCommand command = (this.m_nSPID > 0) ? new OleDbCommand(string.Format("Select Count(*) From {0} Where 单项工程ID = {1}", args), this.m_projectConnection) : new OleDbCommand(string.Format("Select Count(*) From {0} ", args[0]), this.m_projectConnection);
                int num2 = Convert.ToInt32(command.ExecuteScalar());
                // Zero rows give zero pages, and zero rows per page gives one page, which also
                // avoids dividing by zero. Otherwise this is ceiling division: 45 rows at 20 per
                // page is 2 full pages with remainder 5, so 3 pages.
                if (num2 == 0)
                {
                    this.m_nTotalPage = 0;
                }
                else if (countofPage == 0)
                {
                    this.m_nTotalPage = 1;
                }
                else
                {
                    int num3 = num2 % countofPage;
                    this.m_nTotalPage = (num2 / countofPage) + ((num3 == 0) ? 0 : 1);
                }
            }
        }

        public bool FillPrintTable()
        {
			return true;
        }

        /// <summary>
        /// For TYPE_2 every read resets the stored value to 1, whatever was set before.
        /// </summary>
        public int TotalPage
        {
            get
            {
                if ((this.m_nTotalPage != 1) && (this.m_enum == TREEITEMDATA.TYPE_2))
                {
                    this.m_nTotalPage = 1;
                }
                return this.m_nTotalPage;
            }
        }
    }
}
