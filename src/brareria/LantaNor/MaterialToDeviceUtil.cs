/*
 * Copies selected rows of 材料数量表 for one single-project ID into 设备数量表 as device rows under the 需安设备
 * install category. The constructor looks up that category ID and builds a fixed 材料来源ID filter.
 * DoSaveMaterialDataToDevice then reads the matching materials and expands each one in memory into
 * zero or more device rows. It deletes the rows an earlier run generated and inserts the new ones.
 * Generated rows carry a negative 设备类别ID, which is what lets each run replace the previous output.
 */
using System;
using System.Text;
using NorvaNia;
using System.Data;
using System.Data.OleDb;

namespace brareria.LantaNor
{
    public class MaterialToDeviceUtil
    {
        DataTable m_dtMaterial; //材料表
        DataTable m_dtDevice;   //设备表
        int m_nSPID;
        int m_nDeviceID;        //设备类别

        /// <summary>
        /// Optional outer transaction. When it is null, the save opens and commits its own.
        /// Otherwise the save only enlists its commands and leaves the commit or rollback to the
        /// caller.
        /// </summary>
        OleDbTransaction m_trans;
        string m_strSelectFilter;
        /// <param name="nSPID">当前单项工程的ID</param>
        public MaterialToDeviceUtil(int nSPID,OleDbTransaction trans)
        {
            m_nSPID = nSPID;
            m_trans = trans;

            // The loop below joins these sources into "材料来源ID=3 OR 材料来源ID=4 OR 材料来源ID=6" for the
            // material query.
            System.Collections.ArrayList alMaterialSource = new System.Collections.ArrayList();
            alMaterialSource.Add(3);
            alMaterialSource.Add(4);
            alMaterialSource.Add(6);

            //求需安设备设备类别
            OleDbCommand command = Tool.GetRationCommand("Select ID From 设备安装类别表 Where 设备类别描述 = '需安设备'");
            object obj = command.ExecuteScalar();
            try
            {
                // The cast throws if no row matched (a null result) or the ID is not an int. In
                // that case the error box is shown and an application exit is requested, but the
                // constructor carries on with m_nDeviceID left at 0.
                m_nDeviceID = (int)obj;
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(null, "严重错误,找不到系统设备安装类别：需安设备！", GlobalVariant.TitleString, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                
                System.Windows.Forms.Application.Exit();
            }

            for (int i = 0; i < alMaterialSource.Count; i++)
            {
                if (i == 0)
                {
                    m_strSelectFilter = "材料来源ID=" + alMaterialSource[i];
                }
                else
                {
                    m_strSelectFilter +=" OR 材料来源ID=" + alMaterialSource[i];
                }
            }


        }


        public bool DoSaveMaterialDataToDevice()
        {
            // The OR chain is parenthesised so it stays grouped as a whole against the 单项工程ID
            // condition.
            OleDbDataAdapter adapter = Tool.GetProjectDataAdapter("Select * From 材料数量表 Where 单项工程ID="+
                m_nSPID +" And (" + m_strSelectFilter + ")");

            m_dtMaterial = new DataTable("TAB");
            if (m_trans != null)
            {
                adapter.SelectCommand.Transaction = m_trans;
            }
            adapter.Fill(m_dtMaterial);

            OleDbCommand command = Tool.GetProjectCommand("Select ID From 单项工程设备分段表 Where 单项工程ID=" + 
                m_nSPID + " And 安装类别=" + m_nDeviceID);
            if (m_trans != null)
            {
                command.Transaction = m_trans;
            }
            // Convert.ToInt32 turns a null result, meaning no segment row for this project and
            // category, into 0.
            int nDeviceSegID = Convert.ToInt32(command.ExecuteScalar());
            //--------------Creat a new valid device table
            OleDbDataAdapter adapterDevice = Tool.GetProjectDataAdapter(Tool.GetString(8) +
     m_nSPID + " And 安装类别ID=" + m_nDeviceID + " And 设备类别ID<0");

            m_dtDevice = new DataTable("TAB");
            if (m_trans != null)
            {
                adapterDevice.SelectCommand.Transaction = m_trans;
            }

            adapterDevice.Fill(m_dtDevice);
            // The fill only serves to get the device table's column schema. The rows are cleared
            // so that only the rows built below are inserted.
            m_dtDevice.Clear();

            string[] Pre4 = Tool.GetStringArray(4);
            // Maps loop index j to the 材料类别 value written. It is also searched to find the single
            // index for a 主要材料 value other than 1.
            int[] matSource = { 1, 4, 5, 6 };
            foreach (System.Data.DataRow dr in m_dtMaterial.Rows)
            {
                int nSrc = (int)dr["主要材料"];
                int ContinueOrNot = 0;
                int nLast;
                // 主要材料 1 expands across every Pre4 prefix from index 0 to the last. Any other
                // value yields one row at its index in matSource; for example 5 gives index 2, so
                // only the Pre4[2] columns are used and 材料类别 is 5. Values not in matSource skip
                // the material row.
                if (nSrc == 1)
                {
                    nLast = Pre4.Length - 1;
                }
                else
                {
                    int ii;
                    for (ii = 0; ii < matSource.Length; ii++)
                        if (matSource[ii] == nSrc)
                            break;

                    if (ii == matSource.Length)
                        continue;
                    else
                        ContinueOrNot = ii;
                    nLast = ContinueOrNot;
                }

                for (int j = ContinueOrNot; j <= nLast; j++)
                {
                    object objQuantity = dr[Pre4[j] + "数量"];
                    // Only a boxed decimal zero is skipped; a value of another type or DBNull
                    // still produces a row.
                    if (objQuantity.Equals(new decimal(0)))
                        continue;

                    DataRow drDevice = m_dtDevice.NewRow();
                    drDevice["单项工程ID"] = dr["单项工程ID"];
                    drDevice["安装类别ID"] = m_nDeviceID;
                    // The negated material ID marks the row as generated. Both the schema query
                    // above and the delete below select on that negative value.
                    drDevice["设备类别ID"] = -(int)dr["ID"];
                    drDevice["部标编码"] = dr["材料编号"];
                    drDevice["国标编码"] = "";
                    drDevice["设备名称"] = dr["材料名称"];
                    drDevice["定额编号"] = dr["定额编号"];
                    drDevice["规格型号"] = dr["规格型号"];
                    drDevice["定额数量"] = dr["定额数量"];
                    drDevice["单位"] = dr["单位"];
                    drDevice["计算公式"] = dr["计算公式"];
                    drDevice["输出顺序"] = 0;
                    drDevice["段ID"] = nDeviceSegID;
                    drDevice["计算数量"] = objQuantity;
                    drDevice["总数量"] = drDevice["计算数量"];
                    // Index 0 reads the unprefixed 单价, 合价 and 段ID columns, while later indices
                    // read the prefixed ones.
                    string strPre = j == 0 ? "" : Pre4[j];
                    drDevice["单价"] = dr[strPre + "单价"];
                    drDevice["合价"] = dr[strPre + "合价"];
                    drDevice["材料段ID"] = dr[strPre + "段ID"];
                    drDevice["材料类别"] = matSource[j];
                    drDevice["材料主类"] = dr["材料主类"];
                    drDevice["材料来源ID"] = dr["材料来源ID"];
                    drDevice["标志"] = dr["标志"];
                    drDevice["备注"] = dr["备注"];
                    drDevice["定额ID"] = nSrc;
                    m_dtDevice.Rows.Add(drDevice);
                }
            }
            OleDbTransaction trans = null;

            if (m_trans == null)
            {
                trans = Tool.ConnectionProject.BeginTransaction();
            }
            else
            {
                trans = m_trans;
            }
            try
            {
                //清除掉原单项工程的需安设备表的数据或设备数量表的数据，并且只清除ＩＤ小于0的
                OleDbCommand cmdDel = Tool.GetProjectCommand("Delete From 设备数量表 Where 单项工程ID=" + m_nSPID +
                   " And 安装类别ID=" + this.m_nDeviceID + " And 设备类别ID<0");
                cmdDel.Transaction = trans;
                cmdDel.ExecuteNonQuery();

                // Inserts every row of m_dtDevice with ID treated as the auto-increment key. This
                // runs in the same transaction as the delete, so when the transaction is owned
                // here both the delete and the insert commit or roll back together.
                LANBERIO.OleDbCommandGenerator generator = new LANBERIO.OleDbCommandGenerator(this.m_dtDevice, "设备数量表");
                generator.AutoIncField = "ID";
                generator.SetAutoIncFieldAsPKField();
                generator.Execute(trans, false);
                if (m_trans == null)
                {
                    trans.Commit();
                }
            }
            catch (Exception)
            {
                // A rollback is attempted only for a transaction begun here. Any failure,
                // including a failed rollback, returns false, and an outer transaction is left for
                // the caller to roll back.
                try
                {
                    if (m_trans == null)
                    {
                        trans.Rollback();
                    }
                }
                catch (Exception)
                {
                    
                    return false;
                }
                return false;
            }
            return true;
        }
    }
}
