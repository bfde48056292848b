/*
 * Moves the settings of this direct-fee page between eight checkbox and number-box pairs and the
 * shared m_clsMain object, and reloads the numbers from the fee-rate library when the query
 * condition changes. GetData fills the controls from m_clsMain and then syncs each number box's
 * enabled state, while SetData writes the controls back. Rates are shown as percentages but kept
 * as fractions, while price differences and allowances stay as plain amounts. DoRefreshData only
 * touches the number boxes and leaves every checkbox as the user set it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 直接费(二)：人工费差价，冬雨季、夜间、流动施工津贴、特殊地区施工增加费，工程干扰费
	/// </summary>
	internal partial class UC_ZhiJieFee02 : UCBase
	{
		public UC_ZhiJieFee02()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose call, not when disposing
			// is false.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 公有方法
		/// <summary>
		/// 写入数据。费率在界面上是百分数，存为小数（5 存为 0.05）；差价、津贴是金额，原样存入。
		/// </summary>
		public override bool SetData()
		{
			//人工费差价
			m_clsMain.m_bJiGongFeeChaJia = CHK01.Checked;
			m_clsMain.m_decJiGongFeeChaJiaPrice = NUD01.Value;
			m_clsMain.m_bPuGongFeeChaJia = CHK02.Checked;
			m_clsMain.m_decPuGongFeeChaJiaPrice = NUD02.Value;
			m_clsMain.m_bChenJianZhiPGFChaJia = CHK03.Checked;
			m_clsMain.m_decChenJianZhiPGFChaJiaPrice = NUD03.Value;

			//冬雨季施工增加费
			m_clsMain.m_bDongYuFee = CHK04.Checked;
			// The value round-trips with GetData: a box showing 3.50 is stored as 0.035, and
			// GetData multiplies it back to 3.50.
			m_clsMain.m_decDongYuFL = NUD04.Value / 100M;
			//夜间施工增加费
			m_clsMain.m_bYeJianFee = CHK05.Checked;
			m_clsMain.m_decYeJianFL = NUD05.Value / 100M;
			//流动施工津贴
			m_clsMain.m_bLiuDongJinTie = CHK06.Checked;
			// NUD06 and NUD07 hold amounts and are labelled 元 in the designer, so they are not
			// divided by 100.
			m_clsMain.m_decLiuDongJinTiePrice = NUD06.Value;
			//特殊地区施工增加费
			m_clsMain.m_bTeShuDiQuFee = CHK07.Checked;
			m_clsMain.m_decTeShuDiQuPrice = NUD07.Value;
			//工程干扰费
			m_clsMain.m_bGanRaoFee = CHK08.Checked;
			m_clsMain.m_decGanRaoFL = NUD08.Value / 100M;
			return true;
		}

		/// <summary>
		/// 读出数据，费率乘 100 显示
		/// </summary>
		public override bool GetData()
		{
			CHK01.Checked = m_clsMain.m_bJiGongFeeChaJia;
			NUD01.Value = m_clsMain.m_decJiGongFeeChaJiaPrice;
			CHK02.Checked = m_clsMain.m_bPuGongFeeChaJia;
			NUD02.Value = m_clsMain.m_decPuGongFeeChaJiaPrice;
			CHK03.Checked = m_clsMain.m_bChenJianZhiPGFChaJia;
			NUD03.Value = m_clsMain.m_decChenJianZhiPGFChaJiaPrice;

			CHK04.Checked = m_clsMain.m_bDongYuFee;
			// A stored 0.035 shows as 3.50. The rate boxes accept -200 to 200, which corresponds
			// to stored fractions between -2 and 2.
			NUD04.Value = m_clsMain.m_decDongYuFL * 100M;
			CHK05.Checked = m_clsMain.m_bYeJianFee;
			NUD05.Value = m_clsMain.m_decYeJianFL * 100M;
			CHK06.Checked = m_clsMain.m_bLiuDongJinTie;
			NUD06.Value = m_clsMain.m_decLiuDongJinTiePrice;
			CHK07.Checked = m_clsMain.m_bTeShuDiQuFee;
			NUD07.Value = m_clsMain.m_decTeShuDiQuPrice;
			CHK08.Checked = m_clsMain.m_bGanRaoFee;
			NUD08.Value = m_clsMain.m_decGanRaoFL * 100M;

			// Checked 没变时不引发 CheckedChanged，这里直接调用使可用状态与数据一致
			SetEnabled(CHK01, NUD01);
			SetEnabled(CHK02, NUD02);
			SetEnabled(CHK03, NUD03);
			SetEnabled(CHK04, NUD04);
			SetEnabled(CHK05, NUD05);
			SetEnabled(CHK06, NUD06);
			SetEnabled(CHK07, NUD07);
			SetEnabled(CHK08, NUD08);
			return true;
		}
		#endregion

		/// <summary>
		/// 计取时数值可改；不计取时不可改，显示为 Aqua
		/// </summary>
		private void SetEnabled(CheckBox chk, NumericUpDown nud)
		{
			// A disabled box keeps its value, so SetData still writes that value even when the
			// item is unchecked.
			nud.Enabled = chk.Checked;
			nud.BackColor = nud.Enabled ? SystemColors.Window : Color.Aqua;
		}

		/// <summary>
		/// Each handler ties one checkbox to the number box on the same row. A new row therefore
		/// needs its own handler here and its own SetEnabled call in GetData.
		/// </summary>
		private void CHK01_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(CHK01, NUD01); }
		private void CHK02_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(CHK02, NUD02); }
		private void CHK03_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(CHK03, NUD03); }
		private void CHK04_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(CHK04, NUD04); }
		private void CHK05_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(CHK05, NUD05); }
		private void CHK06_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(CHK06, NUD06); }
		private void CHK07_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(CHK07, NUD07); }
		private void CHK08_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(CHK08, NUD08); }

		/// <summary>
		/// 费率库中的费率限在 0 到 2 之间，再乘 100 显示
		/// </summary>
		private static decimal ToPercent(decimal decRatio)
		{
			// Clamps the value to 0..2 so the result fits the rate boxes' -200 to 200 range. For
			// example, 2.5 becomes 200, -0.1 becomes 0, and 0.035 becomes 3.5.
			if (decRatio > 2) decRatio = 2;
			if (decRatio < 0) decRatio = 0;
			return decRatio * 100;
		}

		//刷新数据
		public override void DoRefreshData(CGetFeeCondition clsNewCondition, bool bIsRefreshAll)
		{
			// 条件没变且不是全部刷新时什么也不做
			if (clsNewCondition.Equals(m_clsQueryCondition) && !bIsRefreshAll)
				return;

			// A new lookup object is bound to the new condition, so every getter below reads from
			// the new library and project type.
			ClassGetFeeRatio clsss = new ClassGetFeeRatio();
			clsss.QueryCondition = clsNewCondition;

			// 同一费率库中只有工程类型决定的费率随之重取，用户改过的差价保留；
			// 换了费率库或全部刷新时本页全部重取
			if (clsNewCondition.m_nFeeRatioLibID.Equals(m_clsQueryCondition.m_nFeeRatioLibID) && !bIsRefreshAll)
			{
				// If the library and project type are both unchanged, all eight boxes are left as
				// they are. If only the type changed, rows four to eight are reloaded, while NUD01
				// to NUD03 keep their current values.
				if (!clsNewCondition.m_strProjType.Equals(m_clsQueryCondition.m_strProjType))
				{
					NUD04.Value = ToPercent(clsss.GetDongYuJiShiGongZengJiaFL());
					NUD05.Value = ToPercent(clsss.GetYeJianShiGongZengJiaFL());
					NUD06.Value = clsss.GetLiuDongJinTiePrice();
					NUD07.Value = clsss.GetTeShuDiQuShiGongZengJiaPrice();
					NUD08.Value = ToPercent(clsss.GetGongChengGanRaoFL());
				}
			}
			else
			{
				NUD01.Value = clsss.GetJiGongFeeChaJiaPrice();
				NUD02.Value = clsss.GetPuGongFeeChaJiaPrice();
				// This price has no dedicated getter, so it is looked up through the generic
				// getter by its item name.
				NUD03.Value = clsss.GetFeeRatioOrPrice("成建制普工费差价");
				NUD04.Value = ToPercent(clsss.GetDongYuJiShiGongZengJiaFL());
				NUD05.Value = ToPercent(clsss.GetYeJianShiGongZengJiaFL());
				NUD06.Value = clsss.GetLiuDongJinTiePrice();
				NUD07.Value = clsss.GetTeShuDiQuShiGongZengJiaPrice();
				NUD08.Value = ToPercent(clsss.GetGongChengGanRaoFL());
			}
		}
	}
}
