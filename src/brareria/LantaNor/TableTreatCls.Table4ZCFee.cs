/*
 * Computes the fee breakdown for one section of a cost table from a DataRow of rates and discount
 * strings, and builds the label text for that section's total row. Both calculation methods read
 * PreDiscountBase, which this code only zeroes, so it must already hold the undiscounted amount
 * when they are called. Each method discounts that base through ParseYHText, multiplies the
 * discounted base by each rate column, rounds each fee to two decimals with TrunkAllData and sums
 * the results into Total. CalDeviceYHXS then applies a second discount string to Total, while
 * CalculateDiscount also prices freight per material category and copies Total unchanged into
 * TotalAfterDiscount. GetHJString and GetIndexString build the total row's label from m_strXH, a
 * Roman-numeral piece number and the numbers of the rows being summed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace brareria.LantaNor
{
    public partial class TableTreatCls
    {
        public partial class Table4ZCFee
        {
            /// <summary>
            /// Starts every amount at zero and every text field empty, except m_strXH, which holds
            /// the base label that GetHJString appends to.
            /// </summary>
            public Table4ZCFee()
            {
                this.Total = 0;
                this.SupplyFee = 0;
                this.PurchaseFee = 0;
                this.TransportInsuranceFee = 0;
                this.PackagingFee = 0;
                this.FiberFreightFee = 0;
                this.CableFreightFee = 0;
                this.SteelFreightFee = 0;
                this.PlasticFreightFee = 0;
                this.WoodFreightFee = 0;
                this.CementFreightFee = 0;
                this.m_dYZOther = 0;
                this.TotalAfterDiscount = 0;
                this.m_dUser1 = 0;
                this.m_dUser2 = 0;
                this.m_dUser3 = 0;
                this.m_strYHXS = "";
                this.m_strAfYHXS = "";
                // GetHJString appends to this value rather than replacing it, so a second call on
                // the same instance extends the label that the first call already built.
                this.m_strXH = "合计";
                this.PreDiscountBase = 0;
                this.DiscountedBase = 0;
                this.m_strHJ = "";
                this.m_strYHXSDesc = "";
                this.m_strAfYHXSDesc = "";
            }


            //  获取序号字符串
            public void GetHJString(int nTotalIndex, int nPieceIndex)
            {
                // Stays empty when nTotalIndex is zero or negative, which leaves the label ending
                // in a bare colon.
                string strTmp = "";

                if (nTotalIndex > 0)
                {
                    // When a discount string is set, numbering of the summed rows starts at 2
                    // instead of 1. Example: m_strYHXS non-empty and nTotalIndex 4 gives
                    // "(2)+(3)+(4)". If nTotalIndex is 1 in that case, the loop does not run and
                    // the result is just "(1)".
                    int nStartIndex = this.m_strYHXS.Length > 0 ? 2 : 1;

                    for (int i = nStartIndex; i < nTotalIndex; i++)
                    {
                        strTmp += "(" + i.ToString() + ")+";
                    }
                    // The last index is added without a trailing "+". With m_strYHXS empty and
                    // nTotalIndex 3, the loop emits "(1)+(2)+" and this line completes it as
                    // "(1)+(2)+(3)".
                    strTmp += "(" + nTotalIndex.ToString() + ")";
                }

                // m_strHJ must be built before m_strXH is overwritten on the next line, because
                // both read the old m_strXH. Example: with m_strXH "合计" and nPieceIndex 2, m_strHJ
                // becomes "合计(Ⅱ)" and m_strXH becomes "合计(Ⅱ):" followed by strTmp.
                this.m_strHJ = this.m_strXH + "(" + GetIndexString(nPieceIndex) + ")";
                this.m_strXH = this.m_strXH + "(" + GetIndexString(nPieceIndex) + "):" + strTmp;
            }

            //  获取序号字符串
            public void GetHJString(int nStartIndex, int nEndIndex, int nPieceIndex)
            {
                string strTmp = "";

                // Describes the summed rows as a range instead of listing them. If nStartIndex is
                // greater than nEndIndex, strTmp stays empty and only the piece number is added to
                // the labels.
                if (nStartIndex <= nEndIndex)
                {
                    strTmp += string.Format("[({0})～({1})之和]", nStartIndex, nEndIndex);
                }

                this.m_strHJ = this.m_strXH + "(" + GetIndexString(nPieceIndex) + ")";
                this.m_strXH = this.m_strXH + "(" + GetIndexString(nPieceIndex) + "):" + strTmp;
            }

            /// <summary>
            /// Maps piece numbers 1 through 17 to Roman-numeral text. Any other value, including
            /// zero, negatives and numbers above 17, falls through to its plain decimal form, so 18
            /// gives "18".
            /// </summary>
            public static string GetIndexString(int nNo)
            {
                switch (nNo)
                {
                    case 1: return "Ⅰ"; 
                    case 2: return "Ⅱ"; 
                    case 3: return "Ⅲ";
                    case 4: return "Ⅳ"; 
                    case 5: return "Ⅴ"; 
                    case 6: return "Ⅵ";
                    case 7: return "Ⅶ"; 
                    case 8: return "Ⅷ"; 
                    case 9: return "Ⅸ";
                    case 10: return "Ⅹ";
                    case 11: return "Ⅺ";
                    case 12: return "Ⅻ";
                    case 13: return "ⅩⅢ";
                    case 14: return "ⅩⅣ";
                    case 15: return "XV";
                    case 16: return "ⅩⅥ";
                    case 17: return "ⅩⅦ";
                    default: return nNo.ToString();
                }
            }

            //  获取设备购置合计费用 CalNode
            public void CalDeviceYHXS(DataRow rowP)
            {
                // Rounds the incoming base to two decimals before any discount is applied, so the
                // discount and every rate work from the same rounded figure.
                TrunkAllData(ref this.PreDiscountBase);

                // If the row has no "优惠系数" column, the exception is swallowed and m_strYHXS keeps
                // whatever it held before, which is the empty string on a fresh instance.
                try
                {
                    this.m_strYHXS = rowP["优惠系数"].ToString();
                }
                catch (Exception)
                {
                }
                // If ParseYHText rejects the discount string, the user is warned and the
                // undiscounted base is carried forward unchanged. The description in m_strYHXSDesc
                // is only refreshed when the string is valid.
                if (!ParseYHText.ParseYHString(this.m_strYHXS, this.PreDiscountBase))
                {
                    MessageBox.Show("优惠字符串\"" + this.m_strYHXS + "\"不符合规则！请修改！本次计算将不考虑优惠系数设置！", GlobalVariant.TitleString,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.DiscountedBase = this.PreDiscountBase;
                }
                else
                {
                    this.DiscountedBase = ParseYHText.CalYHData(this.m_strYHXS, this.PreDiscountBase);
                    this.m_strYHXSDesc = ParseYHText.GetYHDesc(this.m_strYHXS, this.PreDiscountBase);
                }
                // Rounds again after discounting, because every fee below is the rounded
                // discounted base multiplied by a rate.
                TrunkAllData(ref this.DiscountedBase);

                // Each fee follows the same pattern: discounted base times the rate in one column,
                // set to zero if the column is missing or its text is empty or not a number, then
                // rounded to two decimals. Example: base 900 and rate "0.015" give 13.5.
                try
                {
                    this.SupplyFee = this.DiscountedBase * decimal.Parse(rowP["供销部门手续费费率"].ToString());
                }
                catch (Exception)
                {
                    this.SupplyFee = 0;
                }
                TrunkAllData(ref this.SupplyFee);

                try
                {
                    this.PackagingFee = this.DiscountedBase * decimal.Parse(rowP["包装费费率"].ToString());
                }
                catch (Exception)
                {
                    this.PackagingFee = 0;
                }
                TrunkAllData(ref this.PackagingFee);

                try
                {
                    // Freight here is a single fee taken from the "运杂费费率" column.
                    // CalculateDiscount instead prices freight per material category with its own
                    // rate columns.
                    this.FiberFreightFee = this.DiscountedBase * decimal.Parse(rowP["运杂费费率"].ToString());
                }
                catch (Exception)
                {
                    this.FiberFreightFee = 0;
                }
                TrunkAllData(ref this.FiberFreightFee);

                try
                {
                    this.PurchaseFee = this.DiscountedBase * decimal.Parse(rowP["采购及保管费费率"].ToString());
                }
                catch (Exception)
                {
                    this.PurchaseFee = 0;
                }
                TrunkAllData(ref this.PurchaseFee);

                try
                {
                    this.TransportInsuranceFee = this.DiscountedBase * decimal.Parse(rowP["运输保险费费率"].ToString());
                }
                catch (Exception)
                {
                    this.TransportInsuranceFee = 0;
                }
                TrunkAllData(ref this.TransportInsuranceFee);

                try
                {
                    this.m_dUser1 = this.DiscountedBase * decimal.Parse(rowP["新增加费率1"].ToString());
                }
                catch (Exception)
                {
                    this.m_dUser1 = 0;
                }
                TrunkAllData(ref this.m_dUser1);

                try
                {
                    this.m_dUser2 = this.DiscountedBase * decimal.Parse(rowP["新增加费率2"].ToString());
                }
                catch (Exception)
                {
                    this.m_dUser2 = 0;
                }
                TrunkAllData(ref this.m_dUser2);

                try
                {
                    this.m_dUser3 = this.DiscountedBase * decimal.Parse(rowP["新增加费率3"].ToString());
                }
                catch (Exception)
                {
                    this.m_dUser3 = 0;
                }
                TrunkAllData(ref this.m_dUser3);

                // The section total is the discounted base plus eight rounded fees. Because every
                // term already has two decimals, the sum needs no further rounding. Example: 900 +
                // 13.50 + 9.00 with all other fees at zero gives 922.50.
                this.Total = this.DiscountedBase + this.PurchaseFee + this.SupplyFee + this.PackagingFee + this.m_dUser1 + this.m_dUser2 + this.m_dUser3
                    + this.TransportInsuranceFee + this.FiberFreightFee;
                //-----------------------------------------------------------------------------------------------------------
                try
                {
                    // As with "优惠系数", a missing column leaves the previous string in place.
                    this.m_strAfYHXS = rowP["段合计后优惠"].ToString();
                }
                catch (Exception)
                {
                }
                // A second discount is applied to the whole section total rather than to the base.
                // An invalid string triggers the same warning, and the total then passes through
                // undiscounted.
                if (!ParseYHText.ParseYHString(this.m_strAfYHXS, this.Total))
                {
                    MessageBox.Show("优惠字符串\"" + this.m_strAfYHXS + "\"不符合规则！请修改！本次计算将不考虑优惠系数设置！", GlobalVariant.TitleString,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.TotalAfterDiscount = this.Total;
                }
                else
                {
                    this.TotalAfterDiscount = ParseYHText.CalYHData(this.m_strAfYHXS, this.Total);
                    try
                    {
                        // The description for this second discount comes straight from the row,
                        // not from ParseYHText.GetYHDesc, and it is left unchanged when the column
                        // is missing.
                        this.m_strAfYHXSDesc = rowP["段合计后优惠描述"].ToString();
                    }
                    catch (Exception)
                    {
                    }
                }
                // Rounds the final discounted total, since CalYHData may return more than two
                // decimals.
                TrunkAllData(ref this.TotalAfterDiscount);
            }

            //  计算优惠系数  CalLine
            public void CalculateDiscount(DataRow rowP)
            {
                TrunkAllData(ref this.DiscountedBase);

                try
                {
                    this.m_strYHXS = rowP["优惠系数"].ToString();
                }
                catch (Exception)
                {
                }
                // The discount step here is the same as in CalDeviceYHXS: validate against
                // PreDiscountBase, fall back to it on failure, and otherwise compute the
                // discounted base and its description.
                if (!ParseYHText.ParseYHString(this.m_strYHXS, this.PreDiscountBase))
                {
                    MessageBox.Show("优惠字符串\"" + this.m_strYHXS + "\"不符合规则！请修改！本次计算将不考虑优惠系数设置！", GlobalVariant.TitleString,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.DiscountedBase = this.PreDiscountBase;
                }
                else
                {
                    this.DiscountedBase = ParseYHText.CalYHData(this.m_strYHXS, this.PreDiscountBase);
                    this.m_strYHXSDesc = ParseYHText.GetYHDesc(this.m_strYHXS, this.PreDiscountBase);
                }
                TrunkAllData(ref this.DiscountedBase);

                try
                {
                    this.SupplyFee = this.DiscountedBase * decimal.Parse(rowP["供销部门手续费费率"].ToString());
                }
                catch (Exception)
                {
                    this.SupplyFee = 0;
                }
                TrunkAllData(ref this.SupplyFee);

                try
                {
                    this.PackagingFee = this.DiscountedBase * decimal.Parse(rowP["包装费费率"].ToString());
                }
                catch (Exception)
                {
                    this.PackagingFee = 0;
                }
                TrunkAllData(ref this.PackagingFee);

                // The category freight fields must be loaded with an amount before this call. A
                // field equal to PreDiscountBase is treated as "use the discounted base", and any
                // other value is used as its own amount. Example: with PreDiscountBase 1000 and
                // DiscountedBase 900, a preloaded 1000 is priced as 900 × rate and a preloaded 400
                // as 400 × rate. Each field is overwritten with its fee, so the fields must be
                // reloaded before the method is called again.
                try
                {
                    //  根据站内处理规则，对运输运杂费做特殊处理（主材和免填）
                    this.FiberFreightFee = (this.FiberFreightFee.Equals(PreDiscountBase) ? this.DiscountedBase : this.FiberFreightFee) *
                        decimal.Parse(rowP["光缆类运杂费费率"].ToString());
                }
                catch (Exception)
                {
                    // A missing or unparsable rate discards the preloaded amount as well, leaving
                    // the fee at zero.
                    this.FiberFreightFee = 0;
                }
                TrunkAllData(ref this.FiberFreightFee);

                try
                {
                    this.CableFreightFee = (this.CableFreightFee.Equals(PreDiscountBase) ? this.DiscountedBase : this.CableFreightFee) *
                        decimal.Parse(rowP["电缆类运杂费费率"].ToString());
                }
                catch (Exception)
                {
                    this.CableFreightFee = 0;
                }
                TrunkAllData(ref this.CableFreightFee);

                try
                {
                    this.SteelFreightFee = (this.SteelFreightFee.Equals(PreDiscountBase) ? this.DiscountedBase : this.SteelFreightFee) *
                        decimal.Parse(rowP["钢材类运杂费费率"].ToString());
                }
                catch (Exception)
                {
                    this.SteelFreightFee = 0;
                }
                TrunkAllData(ref this.SteelFreightFee);

                try
                {
                    this.WoodFreightFee = (this.WoodFreightFee.Equals(PreDiscountBase) ? this.DiscountedBase : this.WoodFreightFee) *
                        decimal.Parse(rowP["木材类运杂费费率"].ToString());
                }
                catch (Exception)
                {
                    this.WoodFreightFee = 0;
                }
                TrunkAllData(ref this.WoodFreightFee);

                try
                {
                    this.PlasticFreightFee = (this.PlasticFreightFee.Equals(PreDiscountBase) ? this.DiscountedBase : this.PlasticFreightFee) *
                        decimal.Parse(rowP["塑料类运杂费费率"].ToString());
                }
                catch (Exception)
                {
                    this.PlasticFreightFee = 0;
                }
                TrunkAllData(ref this.PlasticFreightFee);

                try
                {
                    this.CementFreightFee = (this.CementFreightFee.Equals(PreDiscountBase) ? this.DiscountedBase : this.CementFreightFee) *
                        decimal.Parse(rowP["水泥类运杂费费率"].ToString());
                }
                catch (Exception)
                {
                    this.CementFreightFee = 0;
                }
                TrunkAllData(ref this.CementFreightFee);

                try
                {
                    this.PurchaseFee = this.DiscountedBase * decimal.Parse(rowP["采购及保管费费率"].ToString());
                }
                catch (Exception)
                {
                    this.PurchaseFee = 0;
                }
                TrunkAllData(ref this.PurchaseFee);

                try
                {
                    this.TransportInsuranceFee = this.DiscountedBase * decimal.Parse(rowP["运输保险费费率"].ToString());
                }
                catch (Exception)
                {
                    this.TransportInsuranceFee = 0;
                }
                TrunkAllData(ref this.TransportInsuranceFee);

                try
                {
                    this.m_dUser1 = this.DiscountedBase * decimal.Parse(rowP["新增加费率1"].ToString());
                }
                catch (Exception)
                {
                    this.m_dUser1 = 0;
                }
                TrunkAllData(ref this.m_dUser1);

                try
                {
                    this.m_dUser2 = this.DiscountedBase * decimal.Parse(rowP["新增加费率2"].ToString());
                }
                catch (Exception)
                {
                    this.m_dUser2 = 0;
                }
                TrunkAllData(ref this.m_dUser2);

                try
                {
                    this.m_dUser3 = this.DiscountedBase * decimal.Parse(rowP["新增加费率3"].ToString());
                }
                catch (Exception)
                {
                    this.m_dUser3 = 0;
                }
                TrunkAllData(ref this.m_dUser3);

                // Unlike CalDeviceYHXS, this total includes all six category freight fees plus
                // m_dYZOther, which this method never sets and therefore adds with whatever value
                // it already held.
                this.Total = this.DiscountedBase + this.PurchaseFee + this.SupplyFee + this.PackagingFee + this.m_dUser1 + this.m_dUser2 + this.m_dUser3
                    + this.TransportInsuranceFee + this.CableFreightFee + this.SteelFreightFee + this.FiberFreightFee + this.WoodFreightFee + this.m_dYZOther
                    + this.PlasticFreightFee + this.CementFreightFee;
                // No discount is applied after the section total here, so TotalAfterDiscount is
                // just a copy of Total.
                this.TotalAfterDiscount = this.Total;
            }

            //  裁剪金额数据
            private void TrunkAllData(ref decimal data)
            {
                // Rounds to two decimals by formatting with "N02" and parsing the text back. The
                // result keeps group separators, for example 1234.567 becomes "1,234.57" and then
                // 1234.57. Both steps use the current culture, so the separators they write and
                // read always match.
                data = decimal.Parse(data.ToString("N02"));
            }
        }
    }
}
