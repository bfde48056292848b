/*
 * Reshapes table-four material data held in DataTables and formats values for display. The
 * per-category pass copies each parent row of tableP once for every material category in
 * dtRationSort that has child rows in table, and repoints those children to the copy. The subtotal
 * pass deletes "小计" and "合计(" rows and shortens "总 计:" names, unless discount, freight or rate
 * rows are present. A material code is looked up through a scalar SQL query, and decimals are
 * formatted as percentages.
 */
using System;
using System.Data;
using System.Text;

namespace brareria.LantaNor
{
    public partial class TableTreatCls
    {
        private bool UpdateTable4Material(string distabname, int type, string feename)
        {
            // Delegates to the four-argument overload, passing false as the last argument.
            return UpdateTable4Material(distabname, type, feename, false);
        }
               
        /// <summary>
        /// Builds a sum of parenthesised integers from nStart to nEnd inclusive; for example, 3 and
        /// 5 give "(3)+(4)+(5)", and nStart greater than nEnd gives an empty string.
        /// </summary>
        private string Get相加的数字(int nStart, int nEnd)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = nStart; i <= nEnd; i++)
            {
                if (i == nStart)
                {
                    sb.Append(string.Format("({0})", i));
                }
                else
                {
                    sb.Append(string.Format("+({0})", i));
                }
            }
            return sb.ToString();
        }

        //处理表四第二种表格类型,这种表格是按费用用途来区分做的区分
        private void Treat按每类材料分别计算四费(ref DataTable table, ref DataTable tableP, DataTable dtRationSort)
        {
            // New rows get IDs 0, -1, -2 and so on, since i is decremented after each use, keeping
            // IDs unique within tableNew.
            int i = 0;
            DataTable tableNew = tableP.Clone();
            DataRow[] dataRowA;
            DataRow dataRowNew;
            foreach (DataRow dr in tableP.Rows)
            {
                // A parent with no children at all is still copied, with only its ID replaced.
                dataRowA = table.Select("段ID=" + dr["ID"]);
                if (dataRowA.Length == 0)
                {
                    //不能删除,因为也定额也属于这种情况
                    tableNew.ImportRow(dr);
                    dataRowNew = tableNew.Rows[tableNew.Rows.Count -1];
                    dataRowNew["ID"] = i--;
                    continue;
                }
                else
                {
                    bool bFirst = false;
                    foreach (DataRow drRation in dtRationSort.Rows)
                    {
                        // Categories are visited in dtRationSort order, and one parent copy is
                        // made per category that has children.
                        dataRowA = table.Select("段ID=" + dr["ID"] + " And 材料主类=" + drRation["ID"]);
                        if (dataRowA.Length != 0)
                        {
                            tableNew.ImportRow(dr);
                            dataRowNew = tableNew.Rows[tableNew.Rows.Count - 1];
                            dataRowNew["ID"] = i--;
                            if (!bFirst)
                            {
                                bFirst = true;
                            }
                            else
                            {
                                // Only the first copy of a parent keeps its 显示段标题 value, so the
                                // section title shows once.
                                dataRowNew["显示段标题"] = 0;
                            }
                            // 修改后续对应的子节点
                            object obj新id = dataRowNew["ID"];
                            foreach (DataRow dataSub in dataRowA)
                            {
                                // Children whose 材料主类 matches no category row keep their old 段ID.
                                dataSub["段ID"] = obj新id;
                            }
                            continue;
                        }

                    }
                }
            }
            //必须要这么处理
            tableP.Clear();
            tableP.Dispose();
            // 必须先清除，才能赋值，否者wind7下出异常
            tableNew.AcceptChanges();
            // Commits the 段ID edits so the rows read as unchanged afterwards.
            table.AcceptChanges();
            // The ref parameter lets the caller see tableNew in place of the disposed table.
            tableP = tableNew;


        }        

        private void Delete合价为零的行(DataTable dt)
        {
        }

        private void Teat表四材料表的不计四费时的小计(DataTable dtDis)
        {            
            //因为存在优惠,所以暂不删除合计
            if (dtDis.Select("名称 Like '*优惠计算*'").Length > 0)
            {
                return;
            }
            if (dtDis.Select("名称 Like '*类运杂费*'").Length > 0)
            {
                return;
            }
            // The brackets escape % in the Like pattern, so this matches names ending in a literal
            // percent sign.
            DataRow[] dataRows = dtDis.Select("名称 Like '*[%]'");
            if (dataRows.Length > 0)
            {
                 string strName;
                 foreach (DataRow row in dataRows)
                 {
                     strName = row["名称"].ToString().Trim();
                     // A name that starts with "(" and contains "×" stops the method, leaving
                     // every row untouched.
                     if (strName.StartsWith("(") && strName.IndexOf("×") != -1)
                     {
                         return;
                     }
                 }
            }
            // Select returns a fixed array, so rows can be deleted while looping over it.
            foreach (DataRow dr in dtDis.Select("名称 Like '*).小计'"))
            {
                dr.Delete();
            }
            foreach (DataRow dr in dtDis.Select("名称 Like '合计(*'"))
            {
                dr.Delete();
            }
            foreach (DataRow dr in dtDis.Select("名称 Like '总 计:*'"))
            {
                // Drops any text after the "总 计:" prefix.
                dr["名称"] = "总 计:";
            }          
        }               

        private string Get物资编码(string str材料编码)
        {
            // Empty or "X" codes return "" without querying, as do missing rows, null values and
            // exceptions.
            if (str材料编码.Length == 0 || str材料编码 == "X")
            {
                return "";
            }
            try
            {
                // Single quotes are doubled so the code stays inside the SQL string literal.
                string strSQL = string.Format("Select 国标编码 From 标准材料表 Where 材料库ID={0} And 部标编码='{1}'",
                    GlobalVariant.g_variantList.GetIntValue("材料库ID", m_nCurrentSPID), str材料编码.Replace("'", "''"));

                object objReturn = NorvaNia.Tool.GetRationCommand(strSQL).ExecuteScalar();
                if (objReturn != null && objReturn != DBNull.Value)
                {

                    return objReturn.ToString().Trim();
                }
                return "";

            }
            catch
            {
                return "";
            }
        }

        private string Get四费字符(object objValue)
        {
            // Convert.ToDecimal throws for non-numeric input, and that exception is not caught
            // here.
            return Get四费字符(Convert.ToDecimal(objValue));
        }

        private string Get四费字符(decimal dValue)
        {
            // "P03" multiplies by 100 with three decimals; where % directly follows the number,
            // 0.0125 gives "1.250%" and then "1.25%". Only one trailing zero is removed.
            return dValue.ToString("P03").Replace("0%", "%");
        }

        
    }
}
