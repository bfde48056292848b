/*
 * Looks up supervision fee ratios in the R_工程监理费费率表 table of an OleDb database and maintains that
 * table. For each 定额库ID and 工程区分, the table holds fee bands with a lower and upper fee bound, a
 * ratio at each bound and a 默认值. GetStakeoutRatio finds the band containing a construction fee,
 * then either returns its 默认值 or interpolates between the band's ratios, depending on a setting
 * read from Utility. CreateTable builds the table with its composite key when the schema lacks it,
 * and seeds a library's rows from GetQueryArray when that library has none. DeleteRatioLib removes
 * one library's rows.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace brareria
{
    public class CStakeoutManage
    {
        public CStakeoutManage(OleDbConnection connection)
        {
        }

        public CStakeoutManage()
        {
        }

        /// <summary>
        /// 获得监理费费率
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="nRatioLibID"></param>
        /// <param name="decJanZhuAnZhuangFee">建筑安装工程费</param>
        /// <param name="type">工程类型</param>
        /// <returns></returns>
        public decimal GetStakeoutRatio(OleDbConnection connection, int nRatioLibID, decimal decJanZhuAnZhuangFee, utlManageStakeOut.E_Type type)
        {
            // This is the value returned, so it stays 0 when no band matches or when an exception
            // is swallowed before it is assigned.
            decimal decRatio = 0.0M;
            //  使用内插法计算
            bool bInteriorDifference = Utility.工程监理费费率使用内差法计算;
            string strQuery;
            // The flag decides both which columns are selected and how the command is read below,
            // so the two branches must stay in step.
            if (bInteriorDifference)
            {
                // A band matches when 费小值 ≤ fee < 费大值, or when 费小值 ≤ fee and 费大值 is 0, which marks
                // the open-ended top band. In the seeded bands each 费大值 equals the next band's
                // 费小值. So a fee of exactly 500000 falls in the band starting at 500000, not the
                // one ending there.
                strQuery = string.Format(@"Select 费小值,费大值,费率小值,费率大值,默认值 From R_工程监理费费率表 Where 定额库ID={0} and 工程区分={1} and  ((费小值<={2} And 费大值>{2}) Or (费小值<={2} And 费大值=0))",
                    nRatioLibID, (Int32)type, decJanZhuAnZhuangFee);
            }
            else
            {
                // Uses the same band filter but fetches only 默认值, because ExecuteScalar below
                // reads just the first column of the first row.
                strQuery = string.Format(@"Select 默认值 From R_工程监理费费率表 Where 定额库ID={0} and 工程区分={1} and  ((费小值<={2} And 费大值>{2}) Or (费小值<={2} And 费大值=0))",
                nRatioLibID, (Int32)type, decJanZhuAnZhuangFee);
            }

            OleDbDataReader reader = null;
            {
                try
                {
                    //  打开
                    OleDbCommand cmd = new OleDbCommand(strQuery, connection);
                    //  使用内插法计算费率
                    if (bInteriorDifference)
                    {
                        // The connection must already be open. Otherwise ExecuteReader throws, the
                        // catch swallows the error and 0 is returned.
                        reader = cmd.ExecuteReader();
                        // Only the first matching row is used; with no match the ratio stays 0.
                        if (reader.Read())
                        {
                            // 默认值 is read first, so it becomes the result whenever interpolation
                            // is skipped below.
                            decRatio = Convert.ToDecimal(reader["默认值"]);
                            decimal decFeeBig = Convert.ToDecimal(reader["费大值"]);
                            decimal decFeeSmall = Convert.ToDecimal(reader["费小值"]);
                            //  值有效，计算费率
                            if (decFeeBig > 0 && decFeeSmall > 0)
                            {
                                // This line is reached only when both bounds are positive. So the
                                // seeded lowest band (费小值 0) and the open top band (费大值 0) return
                                // their 默认值 instead of an interpolated ratio.
                                decimal decRatioBig = Convert.ToDecimal(reader["费率大值"]);
                                decimal decRatioSmall = Convert.ToDecimal(reader["费率小值"]);
                                // Interpolates linearly from 费率小值 at 费小值 to 费率大值 at 费大值. Example
                                // with the seeded 工程区分 2 band from 500000 to 1000000, with ratios
                                // 0.0440 and 0.0385: a fee of 750000 gives (250000 / 500000) ×
                                // (0.0385 − 0.0440) + 0.0440 = 0.04125. That value is then passed
                                // to GARLETORMath.Round with 4.
                                decRatio = GARLETORMath.Round((decJanZhuAnZhuangFee - decFeeSmall) / (decFeeBig - decFeeSmall) * (decRatioBig - decRatioSmall) + decRatioSmall, 4);
                            }

                        }
                        //  关闭
                        reader.Close();
                        // Setting the reader to null stops the finally block from closing it a
                        // second time.
                        reader = null;
                    }
                    //  使用默认值计算
                    else
                    {
                        // With no matching row, ExecuteScalar yields null, which Convert.ToDecimal
                        // turns into 0. A DBNull 默认值 throws instead; the catch swallows it and the
                        // result is still 0.
                        decRatio = Convert.ToDecimal(cmd.ExecuteScalar());
                    }
                }
                catch
                { }
                finally
                {
                    // Closes the reader if an exception left it open. Any error from closing is
                    // ignored, so whatever ratio was computed is still returned.
                    try
                    { if (reader != null) reader.Close(); }
                    catch { }
                }
            }
            return decRatio;
        }

        /// <summary>
        /// 删除费率表记录
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="nRatioLibIDDelete"></param>
        /// <returns>成功true失败false</returns>
        public bool DeleteRatioLib(OleDbConnection connection, int nRatioLibIDDelete)
        {
            try
            {
                // Removes every row of the given library across all 工程区分 values. A library that
                // has no rows still counts as success.
                string strSQL = string.Format("Delete From R_工程监理费费率表 Where 定额库ID={0}", nRatioLibIDDelete);
                OleDbCommand cmd = new OleDbCommand(strSQL, connection);
                cmd.ExecuteNonQuery();
            }
            catch
            {
                // Any exception, such as one from a closed connection, turns into false with no
                // detail kept.
                return false;
            }
            return true;
        }


        /// <summary>
        /// 检查当前数据库的R_工程监理费表是否是当前应该的版本大于等于当前版本
        /// </summary>
        /// <returns></returns>
        private bool CheckTableIsCurrentVersion()
        {
            return true;
        }

        /// <summary>
        /// 创建表
        /// </summary>
        /// <param name="con"></param>
        /// <param name="nLibID"></param>
        public static bool CreateTable(OleDbConnection con, long nLibID, OleDbTransaction transIn)
        {
            //  事务对象
            OleDbTransaction trans = null;

            // If the caller passes a transaction, it is used here and never committed or rolled
            // back; that is left to the caller. Otherwise this method opens its own transaction
            // only when it first needs one, and commits or rolls back that one itself.
            try
            {
                //  使用传入的事务
                if (transIn != null)
                {
                    trans = transIn;
                }

                //  获得数据表
                System.Data.DataTable newTable = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, "R_工程监理费费率表", "TABLE" });

                //  数据库可能损坏进行修复 “R_工程监理费费率表”
                if (newTable.Rows.Count == 0)
                {
                    // The schema lookup above runs before any transaction of this method is begun.
                    // The CREATE and ALTER commands carry the transaction, because OleDb rejects
                    // commands on a connection with a pending transaction unless they are bound to
                    // it.
                    if (trans == null) trans = con.BeginTransaction();
                    // Numeric columns default to 0. A row inserted without 费大值 therefore matches
                    // as an open-ended top band in GetStakeoutRatio.
                    OleDbCommand cmd = new OleDbCommand(
                        @"CREATE TABLE [R_工程监理费费率表] (
	[定额库ID] int Not Null,
	[工程区分] int Not Null Default 0,
	[ID] int Not Null Default 0,
	[描述] varchar (80),
	[费小值] Decimal(18,4) Default 0.0,
[费大值] Decimal(18,4) Default 0.0,
[费率小值] Decimal(18,4) Default 0.0,
[费率大值] Decimal(18,4) Default 0.0,
	[默认值] Decimal(18,4) Default 0.0)", con, trans);
                    cmd.ExecuteNonQuery();
                    //  添加主键
                    cmd.CommandText = "ALTER TABLE [R_工程监理费费率表] ADD PRIMARY KEY ([定额库ID],[工程区分],[ID])";
                    // The key (定额库ID, 工程区分, ID) allows one row per band ID per 工程区分 in each
                    // library. The seed data reuses IDs 1 to 14 under each 工程区分 so that it fits
                    // this key.
                    cmd.ExecuteNonQuery();
                }

                //  释放内存
                newTable.Dispose();

                //  如果数据为空则要初始化，表为空就添加数据
                if (trans == null) trans = con.BeginTransaction();
                // When the table was just created, a transaction already exists here, so creation,
                // key and seeding commit together. When the table already existed, the transaction
                // is started just above.
                OleDbCommand cmd2 = new OleDbCommand("Select Count(*) From [R_工程监理费费率表] Where 定额库ID=" + nLibID, con, trans);
                //  获取记录数
                if (Convert.ToInt32(cmd2.ExecuteScalar()) == 0)
                {
                    //  初始化
                    string[] strInitObj;
                    // Seeding happens only when this library has no rows at all; a library with
                    // even one row is left as it is.
                    CStakeoutManage.GetQueryArray(nLibID, out strInitObj);

                    foreach (string strInit in strInitObj)
                    {
                        // The same command object is reused, so every insert runs inside the same
                        // transaction.
                        cmd2.CommandText = strInit;
                        cmd2.ExecuteNonQuery();
                    }
                }

                // Only a transaction begun in this method is committed; a passed-in one stays open
                // for the caller.
                if (transIn == null) trans.Commit();

                trans = null;
            }
            catch (System.Exception e)
            {
                try
                {
                    // Rolls back only a transaction this method began, undoing the statements run
                    // in it. With a passed-in transaction, the caller has to roll back.
                    if (transIn == null && trans != null) trans.Rollback();
                    // The error is shown with the active form as owner, which can be null when no
                    // form of this application is active. Failures while rolling back or showing
                    // the message are ignored, and false is still returned.
                    MessageBox.Show(Form.ActiveForm, e.Message, "错误");
                }
                catch { }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取创建表的语句数组
        /// </summary>
        /// <param name="nLibID">所属定额库id</param>
        /// <param name="strQuery">新建表所需要添加数据的语句</param>
        internal static void GetQueryArray(long nLibID, out string[] strQuery)
        {
            // Returns 56 insert statements: 14 bands for each 工程区分 from 1 to 4, with nLibID
            // written into each. The bands are contiguous, with bounds 0, 500000, 1000000 up to
            // 1000000000, and the last band has 费大值 0 so it stays open-ended. 费率小值 belongs to the
            // lower fee bound, so ratios fall as the fee rises. The description text gives bounds
            // in 万元, so 50 万 is 500000.
            strQuery = new string[] {
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(1,"+nLibID.ToString()+",1,'设计阶段:当        工程费＜    50 万元时，       费率＞0.40%',0.000,500000.000,0.0000,0.0040,0.0041)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(2,"+nLibID.ToString()+",1,'设计阶段:当    50≤工程费＜   100 万元时，0.40%≥费率＞0.30%',500000.000,1000000.000,0.0040,0.0030,0.0040)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(3,"+nLibID.ToString()+",1,'设计阶段:当   100≤工程费＜   300 万元时，0.30%≥费率＞0.25%',1000000.000,3000000.000,0.0030,0.0025,0.0030)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(4,"+nLibID.ToString()+",1,'设计阶段:当   300≤工程费＜   500 万元时，0.25%≥费率＞0.20%',3000000.000,5000000.000,0.0025,0.0020,0.0025)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(5,"+nLibID.ToString()+",1,'设计阶段:当   500≤工程费＜   800 万元时，0.20%≥费率＞0.17%',5000000.000,8000000.000,0.0020,0.0017,0.0020)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(6,"+nLibID.ToString()+",1,'设计阶段:当   800≤工程费＜  1000 万元时，0.17%≥费率＞0.15%',8000000.000,10000000.000,0.0017,0.0015,0.0017)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(7,"+nLibID.ToString()+",1,'设计阶段:当  1000≤工程费＜  3000 万元时，0.15%≥费率＞0.13%',10000000.000,30000000.000,0.0015,0.0013,0.0015)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(8,"+nLibID.ToString()+",1,'设计阶段:当  3000≤工程费＜  5000 万元时，0.13%≥费率＞0.10%',30000000.000,50000000.000,0.0013,0.0010,0.0013)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(9,"+nLibID.ToString()+",1,'设计阶段:当  5000≤工程费＜  8000 万元时，0.10%≥费率＞0.09%',50000000.000,80000000.000,0.0010,0.0009,0.0010)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(10,"+nLibID.ToString()+",1,'设计阶段:当  8000≤工程费＜ 10000 万元时，0.09%≥费率＞0.08%',80000000.000,100000000.000,0.0009,0.0008,0.0009)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(11,"+nLibID.ToString()+",1,'设计阶段:当 10000≤工程费＜ 30000 万元时，0.08%≥费率＞0.06%',100000000.000,300000000.000,0.0008,0.0006,0.0008)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(12,"+nLibID.ToString()+",1,'设计阶段:当 30000≤工程费＜ 50000 万元时，0.06%≥费率＞0.05%',300000000.000,500000000.000,0.0006,0.0005,0.0006)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(13,"+nLibID.ToString()+",1,'设计阶段:当 50000≤工程费＜100000 万元时，0.05%≥费率＞0.03%',500000000.000,1000000000.000,0.0005,0.0003,0.0005)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(14,"+nLibID.ToString()+",1,'设计阶段:当        工程费≥100000 万元时，       费率≤0.03%',1000000000.000,0.000,0.0003,0.0000,0.0003)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(1,"+nLibID.ToString()+",2,'施工阶段:当        工程费＜    50 万元时，       费率＞4.40%  （通信管道）',0.000,500000.000,0.0000,0.0440,0.0441)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(2,"+nLibID.ToString()+",2,'施工阶段:当    50≤工程费＜   100 万元时，4.40%≥费率＞3.85%  （通信管道）',500000.000,1000000.000,0.0440,0.0385,0.0440)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(3,"+nLibID.ToString()+",2,'施工阶段:当   100≤工程费＜   300 万元时，3.85%≥费率＞3.30%  （通信管道）',1000000.000,3000000.000,0.0385,0.0330,0.0385)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(4,"+nLibID.ToString()+",2,'施工阶段:当   300≤工程费＜   500 万元时，3.30%≥费率＞2.75%  （通信管道）',3000000.000,5000000.000,0.0330,0.0275,0.0330)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(5,"+nLibID.ToString()+",2,'施工阶段:当   500≤工程费＜   800 万元时，2.75%≥费率＞2.48%  （通信管道）',5000000.000,8000000.000,0.0275,0.0248,0.0275)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(6,"+nLibID.ToString()+",2,'施工阶段:当   800≤工程费＜  1000 万元时，2.48%≥费率＞2.20%  （通信管道）',8000000.000,10000000.000,0.0248,0.0220,0.0248)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(7,"+nLibID.ToString()+",2,'施工阶段:当  1000≤工程费＜  3000 万元时，2.20%≥费率＞1.87%  （通信管道）',10000000.000,30000000.000,0.0220,0.0187,0.0220)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(8,"+nLibID.ToString()+",2,'施工阶段:当  3000≤工程费＜  5000 万元时，1.87%≥费率＞1.54%  （通信管道）',30000000.000,50000000.000,0.0187,0.0154,0.0187)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(9,"+nLibID.ToString()+",2,'施工阶段:当  5000≤工程费＜  8000 万元时，1.54%≥费率＞1.43%  （通信管道）',50000000.000,80000000.000,0.0154,0.0143,0.0154)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(10,"+nLibID.ToString()+",2,'施工阶段:当  8000≤工程费＜ 10000 万元时，1.43%≥费率＞1.32%  （通信管道）',80000000.000,100000000.000,0.0143,0.0132,0.0143)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(11,"+nLibID.ToString()+",2,'施工阶段:当 10000≤工程费＜ 30000 万元时，1.32%≥费率＞1.10%  （通信管道）',100000000.000,300000000.000,0.0132,0.0110,0.0132)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(12,"+nLibID.ToString()+",2,'施工阶段:当 30000≤工程费＜ 50000 万元时，1.10%≥费率＞0.88%  （通信管道）',300000000.000,500000000.000,0.0110,0.0088,0.0110)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(13,"+nLibID.ToString()+",2,'施工阶段:当 50000≤工程费＜100000 万元时，0.88%≥费率＞0.66%  （通信管道）',500000000.000,1000000000.000,0.0088,0.0066,0.0088)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(14,"+nLibID.ToString()+",2,'施工阶段:当        工程费≥100000 万元时，       费率≤0.66%  （通信管道）',1000000000.000,0.000,0.0066,0.0000,0.0066)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(1,"+nLibID.ToString()+",3,'施工阶段:当        工程费＜    50 万元时，       费率＞4.00%  （通信线路）  ',0.000,500000.000,0.0000,0.0400,0.0401)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(2,"+nLibID.ToString()+",3,'施工阶段:当    50≤工程费＜   100 万元时，4.00%≥费率＞3.50%  （通信线路）',500000.000,1000000.000,0.0400,0.0350,0.0400)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(3,"+nLibID.ToString()+",3,'施工阶段:当   100≤工程费＜   300 万元时，3.50%≥费率＞3.00%  （通信线路）',1000000.000,3000000.000,0.035,0.030,0.035)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(4,"+nLibID.ToString()+",3,'施工阶段:当   300≤工程费＜   500 万元时，3.00%≥费率＞2.50%  （通信线路）',3000000.000,5000000.000,0.0300,0.0250,0.0300)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(5,"+nLibID.ToString()+",3,'施工阶段:当   500≤工程费＜   800 万元时，2.50%≥费率＞2.25%  （通信线路）',5000000.000,8000000.000,0.0250,0.0225,0.0250)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(6,"+nLibID.ToString()+",3,'施工阶段:当   800≤工程费＜  1000 万元时，2.25%≥费率＞2.00%  （通信线路）',8000000.000,10000000.000,0.0225,0.0200,0.0225)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(7,"+nLibID.ToString()+",3,'施工阶段:当  1000≤工程费＜  3000 万元时，2.00%≥费率＞1.70%  （通信线路）',10000000.000,30000000.000,0.0200,0.0170,0.0200)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(8,"+nLibID.ToString()+",3,'施工阶段:当  3000≤工程费＜  5000 万元时，1.70%≥费率＞1.40%  （通信线路）',30000000.000,50000000.000,0.0170,0.0140,0.0170)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(9,"+nLibID.ToString()+",3,'施工阶段:当  5000≤工程费＜  8000 万元时，1.40%≥费率＞1.30%  （通信线路）',50000000.000,80000000.000,0.0140,0.0130,0.0140)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(10,"+nLibID.ToString()+",3,'施工阶段:当  8000≤工程费＜ 10000 万元时，1.30%≥费率＞1.20%  （通信线路）',80000000.000,100000000.000,0.0130,0.0120,0.0130)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(11,"+nLibID.ToString()+",3,'施工阶段:当 10000≤工程费＜ 30000 万元时，1.20%≥费率＞1.00%  （通信线路）',100000000.000,300000000.000,0.0120,0.0100,0.0120)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(12,"+nLibID.ToString()+",3,'施工阶段:当 30000≤工程费＜ 50000 万元时，1.00%≥费率＞0.08%  （通信线路）',300000000.000,500000000.000,0.0100,0.0080,0.0100)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(13,"+nLibID.ToString()+",3,'施工阶段:当 50000≤工程费＜100000 万元时，0.80%≥费率＞0.60%  （通信线路）',500000000.000,1000000000.000,0.0080,0.0060,0.0080)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(14,"+nLibID.ToString()+",3,'施工阶段:当        工程费≥100000 万元时，       费率≤0.05%  （通信线路）',1000000000.000,0.000,0.0060,0.0000,0.0060)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(1,"+nLibID.ToString()+",4,'施工阶段:当        工程费＜    50 万元时，       费率＞2.80%  （通信设备）',0.000,500000.000,0.0000,0.0280,0.0281)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(2,"+nLibID.ToString()+",4,'施工阶段:当    50≤工程费＜   100 万元时，2.80%≥费率＞2.45%  （通信设备）',500000.000,1000000.000,0.0280,0.0245,0.0280)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(3,"+nLibID.ToString()+",4,'施工阶段:当   100≤工程费＜   300 万元时，2.45%≥费率＞2.10%  （通信设备）',1000000.000,3000000.000,0.0245,0.0210,0.0245)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(4,"+nLibID.ToString()+",4,'施工阶段:当   300≤工程费＜   500 万元时，2.10%≥费率＞1.75%  （通信设备）',3000000.000,5000000.000,0.0210,0.0175,0.0210)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(5,"+nLibID.ToString()+",4,'施工阶段:当   500≤工程费＜   800 万元时，1.75%≥费率＞1.58%  （通信设备）',5000000.000,8000000.000,0.0175,0.0158,0.0175)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(6,"+nLibID.ToString()+",4,'施工阶段:当   800≤工程费＜  1000 万元时，1.58%≥费率＞1.40%  （通信设备）',8000000.000,10000000.000,0.0158,0.0140,0.0158)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(7,"+nLibID.ToString()+",4,'施工阶段:当  1000≤工程费＜  3000 万元时，1.40%≥费率＞0.13%  （通信设备）',10000000.000,30000000.000,0.0140,0.0119,0.0140)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(8,"+nLibID.ToString()+",4,'施工阶段:当  3000≤工程费＜  5000 万元时，1.19%≥费率＞0.98%  （通信设备）',30000000.000,50000000.000,0.0119,0.0098,0.0119)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(9,"+nLibID.ToString()+",4,'施工阶段:当  5000≤工程费＜  8000 万元时，0.98%≥费率＞0.91%  （通信设备）',50000000.000,80000000.000,0.0098,0.0091,0.0098)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(10,"+nLibID.ToString()+",4,'施工阶段:当  8000≤工程费＜ 10000 万元时，0.91%≥费率＞0.84%  （通信设备）',80000000.000,100000000.000,0.0091,0.0084,0.0091)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(11,"+nLibID.ToString()+",4,'施工阶段:当 10000≤工程费＜ 30000 万元时，0.84%≥费率＞0.70%  （通信设备）',100000000.000,300000000.000,0.0084,0.0070,0.0084)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(12,"+nLibID.ToString()+",4,'施工阶段:当 30000≤工程费＜ 50000 万元时，0.70%≥费率＞0.56%  （通信设备）',300000000.000,500000000.000,0.0070,0.0056,0.0070)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(13,"+nLibID.ToString()+",4,'施工阶段:当 50000≤工程费＜100000 万元时，0.56%≥费率＞0.42%  （通信设备）',500000000.000,1000000000.000,0.0056,0.0042,0.0056)",
"Insert Into R_工程监理费费率表 (ID,定额库ID,工程区分,描述,费小值,费大值,费率小值,费率大值,默认值) Values "+"(14,"+nLibID.ToString()+",4,'施工阶段:当        工程费≥100000 万元时，       费率≤0.03%  （通信设备）',1000000000.000,0.000,0.0042,0.0000,0.0042)",
};            
        }
    }
}
