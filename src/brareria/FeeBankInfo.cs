/*
 * Holds the process-wide current fee bank ID and looks up rows of 费率名称表 by their 名称. The table is
 * loaded on first use into a DataView sorted by 名称 and reused after that.
 */
using System;
using System.Data.OleDb;
using LANBERIO;
using System.Data;
using System.Windows.Forms;

namespace brareria
{
    public class FeeBankInfo
    {
        /// <summary>
        /// Zero means "not set", so reading the ID before anything assigns it throws.
        /// </summary>
        public static int feeBankID //费率库ID
        {
            get
            {
                if (idFeeBank == 0)
                {
                    throw new Exception("未设置费率库ID信息");
                }
                return idFeeBank;
            }
            set
            {
                idFeeBank = value;
            }
        }

        static int idFeeBank = 0;

        static DataView m_dv费率名称表 = null;
        /// <summary>
        /// A failed load is reported through CommonForm and leaves the view null, so the next
        /// lookup tries to load it again.
        /// </summary>
        static void Check费率名称表Init()
        {
            if (m_dv费率名称表 == null)
            {
                try
                {
                    OleDbDataAdapter da = NorvaNia.Tool.GetRationDataAdapter("Select * From 费率名称表");
                    DataTable tab = new DataTable("费率名称表");
                    da.Fill(tab);
                    m_dv费率名称表 = new DataView(tab, "", "名称", DataViewRowState.Added | DataViewRowState.CurrentRows);
                }
                catch (Exception err)
                {
                    CommonForm.ShowExceptionInfoForm(204, "未能找到对应的费率名称ID", err.Message);
                }
            }
        }
        public static DataRowView FeeTableDataRowView(string strName)
        {
            Check费率名称表Init();
            // Find searches the sort key 名称 and returns -1 when there is no match.
            return m_dv费率名称表[m_dv费率名称表.Find(strName)];
        }
        public static int FeeTableID(string strName)
        {
            return Convert.ToInt32(FeeTableDataRowView(strName)["ID"]);
        }

        public static bool FeeTablePercent(string strName)
        {
            return Convert.ToBoolean(FeeTableDataRowView(strName)["百分比"]);
        }
    }
}
