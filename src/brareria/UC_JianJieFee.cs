/*
 * Edits the indirect-fee settings held in m_clsMain. GetData copies the model into the controls
 * and then replays the top-level checkbox handlers, so each input's enabled state matches the
 * loaded flags; SetData copies the controls back into the model. The checkboxes cascade: CHK02
 * governs CHK03 and CHK04, and CHK05 governs CHK06. BUT01 totals per-machine tonnage times count
 * into TXT03, which SetData later parses. Load and DoRefreshData fill the per-machine tonnage
 * boxes TXT04–TXT08 from ClassGetFeeRatio for the current fee-ratio library.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
    /// <summary>
    /// 间接费
    /// </summary>
    internal partial class UC_JianJieFee : UCBase
    {
        public UC_JianJieFee()
        {
            InitializeComponent();
        }

        #region 释放资源
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned by InitializeComponent, so it stays null and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        public override bool SetData()
        {
            this.m_clsMain.m_bShiGongGuanLiFee = CHK01.Checked;
            // NUD01 shows a percentage, while the model keeps a fraction. For example, 12.50 in
            // the box is stored as 0.125.
            this.m_clsMain.m_decShiGongGuanLiFL = NUD01.Value / 100;

            this.m_clsMain.m_bShiGongDuiWuDiaoQianFee = CHK02.Checked;
            this.m_clsMain.m_bDireInputDiaoQianRenShu = CHK03.Checked;
            this.m_clsMain.m_decJiGongDiaoQianRenShu = NUD02.Value;
            this.m_clsMain.m_decPuGongDiaoQianRenShu = NUD03.Value;

            this.m_clsMain.m_bDireInputDiaoQianPrice = CHK04.Checked;
            this.m_clsMain.m_decJiGongDiaoQianPrice = NUD04.Value;
            this.m_clsMain.m_decPuGongDiaoQianPrice = NUD05.Value;

            this.m_clsMain.m_bShiGongJiXieDiaoQianFee = CHK05.Checked;
            this.m_clsMain.m_decJiXieDiaoQianPrice = NUD06.Value;
            this.m_clsMain.m_bDireInputJiXieDunWei = CHK06.Checked;
            this.m_clsMain.m_decDireInputJiXiegDunWei = NUD07.Value;
            // TXT03 holds text formatted as "#,##0.0". decimal.Parse accepts its thousands
            // separators, so "1,234.5" reads back as 1234.5. The computed total is stored even
            // when manual tonnage (CHK06) is on.
            this.m_clsMain.m_decCalcJiXiegDunWei = decimal.Parse(this.TXT03.Text);

            // Slots 0–4 follow NUD08–NUD12, which line up with the machine rows TXT04–TXT08. The
            // array must have at least five elements.
            this.m_clsMain.m_decArrayJiXiegDunWeiCount[0] = NUD08.Value;
            this.m_clsMain.m_decArrayJiXiegDunWeiCount[1] = NUD09.Value;
            this.m_clsMain.m_decArrayJiXiegDunWeiCount[2] = NUD10.Value;
            this.m_clsMain.m_decArrayJiXiegDunWeiCount[3] = NUD11.Value;
            this.m_clsMain.m_decArrayJiXiegDunWeiCount[4] = NUD12.Value;

            return (true);
        }
        public override bool GetData()
        {
            this.TXT01.Text = this.m_clsMain.m_decRenYuanDiaoQianGongLi.ToString("#,##0.000");
            this.TXT02.Text = this.m_clsMain.m_decJiXieDiaoQianGongLi.ToString("#,##0.000");

            this.CHK01.Checked = this.m_clsMain.m_bShiGongGuanLiFee;
            // NumericUpDown.Value throws when given a value outside Minimum/Maximum. NUD01 spans
            // -200 to 200, so the stored fraction must lie between -2 and 2.
            this.NUD01.Value = this.m_clsMain.m_decShiGongGuanLiFL * 100;

            this.CHK02.Checked = this.m_clsMain.m_bShiGongDuiWuDiaoQianFee;
            this.CHK03.Checked = this.m_clsMain.m_bDireInputDiaoQianRenShu;
            this.NUD02.Value = this.m_clsMain.m_decJiGongDiaoQianRenShu;
            this.NUD03.Value = this.m_clsMain.m_decPuGongDiaoQianRenShu;

            this.CHK04.Checked = this.m_clsMain.m_bDireInputDiaoQianPrice;
            this.NUD04.Value = this.m_clsMain.m_decJiGongDiaoQianPrice;
            this.NUD05.Value = this.m_clsMain.m_decPuGongDiaoQianPrice;

            this.CHK05.Checked = this.m_clsMain.m_bShiGongJiXieDiaoQianFee;
            this.NUD06.Value = this.m_clsMain.m_decJiXieDiaoQianPrice;

            this.CHK06.Checked = this.m_clsMain.m_bDireInputJiXieDunWei;
            this.NUD07.Value = this.m_clsMain.m_decDireInputJiXiegDunWei;
            this.TXT03.Text = this.m_clsMain.m_decCalcJiXiegDunWei.ToString("#,##0.0");

            this.NUD08.Value = this.m_clsMain.m_decArrayJiXiegDunWeiCount[0];
            this.NUD09.Value = this.m_clsMain.m_decArrayJiXiegDunWeiCount[1];
            this.NUD10.Value = this.m_clsMain.m_decArrayJiXiegDunWeiCount[2];
            this.NUD11.Value = this.m_clsMain.m_decArrayJiXiegDunWeiCount[3];
            this.NUD12.Value = this.m_clsMain.m_decArrayJiXiegDunWeiCount[4];

            // Assigning Checked raises CheckedChanged only when the value actually changes, so the
            // handlers are run explicitly. CHK03, CHK04 and CHK06 are reached through the CHK02
            // and CHK05 cascades.
            CHK01_CheckedChanged(null, null);
            CHK02_CheckedChanged(null, null);
            CHK05_CheckedChanged(null, null);

            return (true);
        }


        /// <summary>
        /// A disabled rate box is painted Aqua; an enabled one gets the normal window colour.
        /// </summary>
        private void CHK01_CheckedChanged(object sender, EventArgs e)
        {
            this.NUD01.Enabled = CHK01.Checked;
            this.NUD01.BackColor = this.NUD01.Enabled ? System.Drawing.SystemColors.Window : System.Drawing.Color.Aqua;
        }

        /// <summary>
        /// CHK03 and CHK04 are enabled first, and then their handlers run, because their inputs
        /// also depend on CHK02.
        /// </summary>
        private void CHK02_CheckedChanged(object sender, EventArgs e)
        {
            this.CHK03.Enabled = CHK02.Checked;
            this.CHK04.Enabled = CHK02.Checked;
            CHK03_CheckedChanged(null, null);
            CHK04_CheckedChanged(null, null);
        }
        private void CHK03_CheckedChanged(object sender, EventArgs e)
        {
            // The technician and labourer headcount inputs open only when both team dispatch
            // (CHK02) and direct headcount entry (CHK03) are checked.
            this.NUD02.Enabled = this.CHK03.Enabled && CHK03.Checked && CHK02.Checked;
            this.NUD02.BackColor = this.NUD02.Enabled ? System.Drawing.SystemColors.Window : System.Drawing.Color.Aqua;
            this.NUD03.Enabled = CHK03.Checked && CHK02.Checked;
            this.NUD03.BackColor = this.NUD03.Enabled ? System.Drawing.SystemColors.Window : System.Drawing.Color.Aqua;
        }
        private void CHK04_CheckedChanged(object sender, EventArgs e)
        {
            // The unit-price inputs follow the same rule, using CHK04 in place of CHK03.
            this.NUD04.Enabled = this.CHK04.Enabled && CHK04.Checked && CHK02.Checked;
            this.NUD04.BackColor = this.NUD04.Enabled ? System.Drawing.SystemColors.Window : System.Drawing.Color.Aqua;
            this.NUD05.Enabled = CHK04.Checked && CHK02.Checked;
            this.NUD05.BackColor = this.NUD05.Enabled ? System.Drawing.SystemColors.Window : System.Drawing.Color.Aqua;
        }

        /// <summary>
        /// Turning off the machine dispatch fee locks its unit price and the manual-tonnage option.
        /// CHK06's handler then re-evaluates the tonnage inputs.
        /// </summary>
        private void CHK05_CheckedChanged(object sender, EventArgs e)
        {
            this.NUD06.Enabled = CHK05.Checked;
            this.NUD06.BackColor = this.NUD06.Enabled ? System.Drawing.SystemColors.Window : System.Drawing.Color.Aqua;
            this.CHK06.Enabled = CHK05.Checked;
            CHK06_CheckedChanged(null, null);
        }
        private void CHK06_CheckedChanged(object sender, EventArgs e)
        {
            // NUD07 sits at the same position and size as TXT03, so showing it in manual mode
            // covers the computed total. The per-machine counts and the calculate button work only
            // when the machine fee is on and manual entry is off.
            this.NUD07.Enabled = CHK05.Checked;
            this.NUD07.Visible = CHK06.Checked;
            this.BUT01.Enabled = CHK05.Checked && !CHK06.Checked;
            this.NUD08.Enabled = CHK05.Checked && !CHK06.Checked;
            this.NUD09.Enabled = CHK05.Checked && !CHK06.Checked;
            this.NUD10.Enabled = CHK05.Checked && !CHK06.Checked;
            this.NUD11.Enabled = CHK05.Checked && !CHK06.Checked;
            this.NUD12.Enabled = CHK05.Checked && !CHK06.Checked;
        }
        private void BUT01_Click(object sender, EventArgs e)
        {
            decimal decDunWei = 0;

            // Each machine's tonnage is multiplied by its count, and the products are summed. For
            // example, tonnages 5.0, 5.0, 5.0, 6.0, 5.0 with counts 2, 0, 1, 1, 0 give 10 + 0 + 5
            // + 6 + 0 = 21, shown as "21.0". If a lookup never replaced a box's designer text,
            // that default is used instead.
            decDunWei = decimal.Parse(this.TXT04.Text) * this.NUD08.Value +
                    decimal.Parse(this.TXT05.Text) * this.NUD09.Value +
                    decimal.Parse(this.TXT06.Text) * this.NUD10.Value +
                    decimal.Parse(this.TXT07.Text) * this.NUD11.Value +
                    decimal.Parse(this.TXT08.Text) * this.NUD12.Value;
            this.TXT03.Text = decDunWei.ToString("#,##0.0");
        }

        private void UC_JianJieFee_Load(object sender, EventArgs e)
        {
            try
            {
                // Tonnage per machine type is looked up by its Chinese name in the library given
                // by m_nFeeRatioLibID. Any exception is swallowed and leaves the remaining boxes
                // with their previous text.
                ClassGetFeeRatio clsGetFeeRatio = new ClassGetFeeRatio();
                CGetFeeCondition clsQueryCondition = new CGetFeeCondition();

                clsQueryCondition.m_nFeeRatioLibID = this.m_clsMain.m_nFeeRatioLibID;
                clsGetFeeRatio.QueryCondition = clsQueryCondition;

                this.TXT04.Text = clsGetFeeRatio.GetJiXieDunWeiNumber("光缆线路仪表车").ToString("#,##0.00");
                this.TXT05.Text = clsGetFeeRatio.GetJiXieDunWeiNumber("水泵冲槽机械").ToString("#,##0.00");
                this.TXT06.Text = clsGetFeeRatio.GetJiXieDunWeiNumber("顶管机械").ToString("#,##0.00");
                this.TXT07.Text = clsGetFeeRatio.GetJiXieDunWeiNumber("载重汽车（带拖车）").ToString("#,##0.00");
                this.TXT08.Text = clsGetFeeRatio.GetJiXieDunWeiNumber("载重汽车").ToString("#,##0.00");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refreshes the derived values when the query condition changes. Both dispatch distances
        /// are always redisplayed, even when nothing else is recomputed.
        /// </summary>
        public override void DoRefreshData(CGetFeeCondition clsNewCondition, bool bIsRefreshAll)
        {
            this.TXT01.Text = clsNewCondition.m_decRenYuanDiaoQianLength.ToString("#,##0.000"); ;
            this.TXT02.Text = clsNewCondition.m_decJiXieDiaoQianLength.ToString("#,##0.000"); ;
            // If CGetFeeCondition.Equals reports no change and bIsRefreshAll is false, nothing
            // further is reloaded.
            if (clsNewCondition.Equals(this.m_clsQueryCondition) && (bIsRefreshAll == false))
            {
                return;
            }

            ClassGetFeeRatio clsFeeRatio = new ClassGetFeeRatio();
            clsFeeRatio.QueryCondition = clsNewCondition;
            // If the library is unchanged and this is not a full refresh, only a change of team
            // type reloads the management rate. Any other case also reloads the machine price and
            // tonnages.
            if (clsNewCondition.m_nFeeRatioLibID.Equals(this.m_clsQueryCondition.m_nFeeRatioLibID) && (bIsRefreshAll == false))
            {
                if (clsNewCondition.m_nShiGongDuiWuType.Equals(this.m_clsQueryCondition.m_nShiGongDuiWuType) == false)
                {
                    decimal decRateValue = 0;
                    decRateValue = clsFeeRatio.GetShiGongGuanLiFL();
                    // The fraction is clamped to the range 0 to 2 so that NUD01 (maximum 200%)
                    // accepts it. For example, 2.5 becomes 2 and is displayed as 200.
                    if (decRateValue > 2)
                    {
                        decRateValue = 2;
                    }
                    if (decRateValue < 0)
                    {
                        decRateValue = 0;
                    }
                    this.NUD01.Value = decRateValue * 100;
                }
            }
            else
            {
                decimal decRateValue = 0;
                decRateValue = clsFeeRatio.GetShiGongGuanLiFL();
                if (decRateValue > 2)
                {
                    decRateValue = 2;
                }
                if (decRateValue < 0)
                {
                    decRateValue = 0;
                }
                this.NUD01.Value = decRateValue * 100;
                // NUD06 accepts values between -10000 and 10000; a price outside that range would
                // make this assignment throw.
                this.NUD06.Value = clsFeeRatio.GetJiXieDiaoQianPrice();

                this.TXT04.Text = clsFeeRatio.GetJiXieDunWeiNumber("光缆线路仪表车").ToString("#,##0.00");
                this.TXT05.Text = clsFeeRatio.GetJiXieDunWeiNumber("水泵冲槽机械").ToString("#,##0.00");
                this.TXT06.Text = clsFeeRatio.GetJiXieDunWeiNumber("顶管机械").ToString("#,##0.00");
                this.TXT07.Text = clsFeeRatio.GetJiXieDunWeiNumber("载重汽车（带拖车）").ToString("#,##0.00");
                this.TXT08.Text = clsFeeRatio.GetJiXieDunWeiNumber("载重汽车").ToString("#,##0.00");
            }

        }
    }
}
