/*
 * Rounds one numeric field of a DataRow in place to a set number of decimal places, using one of
 * three GARLETORMath rounding calls. The unit rows are loaded on the first call into a static
 * cache and kept until ClearUnitTable drops them. ConvertRation, ConvertMaterial and ConvertDevice
 * differ only in the category code and the default for b进一法. When
 * GlobalVariant.m_bApplyUnitConstraint is set, the row's unit and category choose the decimal
 * count and rounding method. The methods return true only when a different value was written back.
 */
using System;
using System.Data;
using NorvaNia;

namespace brareria
{
    public class GARLETORNumberInfo
    {
        /// <summary>
        /// Cache shared by every call; null means it has not been loaded yet.
        /// </summary>
        static DataTable m_dtUnit = null;
        public static void ClearUnitTable()
        {
            if (m_dtUnit != null)
            {
                m_dtUnit.Clear();
                m_dtUnit.Dispose();
                // After this, the next Convert loads the table from the database again.
                m_dtUnit = null;
            }
        }

        public static bool ConvertRation(DataRow dr, string strUnitField, string strValueFiled)
        {
            return Convert(dr, strUnitField, strValueFiled, "DE", false);
        }
        public static bool ConvertMaterial(DataRow dr, string strUnitField, string strValueFiled)
        {
            return Convert(dr, strUnitField, strValueFiled, "ZC", true);
        }
        public static bool ConvertDevice(DataRow dr, string strUnitField, string strValueFiled)
        {
            return Convert(dr, strUnitField, strValueFiled, "SB", false);
        }
        /// <summary>
        /// Any exception, from the database fill or from a non-numeric or DBNull value, is
        /// swallowed and gives false.
        /// </summary>
        static bool Convert(DataRow dr, string strUnitField, string strValueFiled, string strType, bool b进一法)
        {
            try
            {
                if (m_dtUnit == null)
                {
                    DataTable dtUnit = new DataTable();
                    ((System.Data.Common.DbDataAdapter)Tool.GetRationDataAdapter("Select * From 计量单位表")).Fill(dtUnit);
                    m_dtUnit = dtUnit;
                }
                object obj = dr[strValueFiled];
                // Only a boxed Int32 zero matches here, so a decimal or double zero still goes on
                // to rounding.
                if (obj.Equals(0))
                    return false;
                // Defaults are kept when the constraint is off, no unit row matches, or the
                // columns can't be read.
                int iDecimalCountInParameter = 3;
                bool b四舍五入 = false;
                if (GlobalVariant.m_bApplyUnitConstraint)
                {
                    // Single quotes are doubled to escape them in the Select filter, and only the
                    // first matching row is used.
                    DataRow[] drs = m_dtUnit.Select("单位名称='" + dr[strUnitField].ToString().Replace("'", "''") + "' And 类别='" + strType.Replace("'", "''") + "'");
                    if (drs.Length > 0)
                    {
                        try
                        {
                            // The direct cast needs a boxed int, and anything else leaves 3 in
                            // place.
                            iDecimalCountInParameter = (int)drs[0]["小数位数"];
                        }
                        catch (Exception)
                        {

                        }
                        try
                        {
                            int iType = System.Convert.ToInt32(drs[0]["取舍方法"]);
                            // 0 selects IncreaseRound, 1 selects Round, and any other value
                            // selects DecreaseRound, so for example 2 sets b四舍五入.
                            switch (iType)
                            {
                                case 0:
                                    b进一法 = true;
                                    break;
                                case 1:
                                    b进一法 = false;
                                    break;
                                default:
                                    b进一法 = false;
                                    b四舍五入 = true;
                                    break;
                            }
                        }
                        catch
                        { }
                    }
                }
                object objt = null;
                if (b进一法)
                {
                    objt = GARLETORMath.IncreaseRound(System.Convert.ToDecimal(obj), iDecimalCountInParameter);
                }
                else
                {
                    if (!b四舍五入)
                        objt = GARLETORMath.Round(System.Convert.ToDecimal(obj), iDecimalCountInParameter);
                    else
                        objt = GARLETORMath.DecreaseRound(System.Convert.ToDecimal(obj), iDecimalCountInParameter);
                }

                // The boxed decimal result is compared with the original object, so a double input
                // is written back even when it is numerically equal.
                if (!objt.Equals(obj))
                {
                    dr[strValueFiled] = objt;
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
