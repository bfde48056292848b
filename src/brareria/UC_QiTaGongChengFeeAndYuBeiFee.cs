/*
 * A fee-settings page that moves the checkbox flags, amounts, rates and the two user-defined fee
 * rows between its controls and the shared m_clsMain object. SetData writes the screen into
 * m_clsMain and GetData loads it back. The CheckedChanged handlers lock or unlock each input
 * through SetEnabled, and GetData calls them at the end so the locked state matches the loaded
 * data. DoRefreshData takes a new query condition and re-reads rates from ClassGetFeeRatio,
 * clamping them through ToPercent before showing them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 其他工程费、预备费：材料场地清理费、维护单位管理费、联合试运转费、勘察设计费、预备费，
	/// 以及两项用户自定的其他费用
	/// </summary>
	internal partial class UC_QiTaGongChengFeeAndYuBeiFee : UCBase
	{
		public UC_QiTaGongChengFeeAndYuBeiFee()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 公有方法
		/// <summary>
		/// 写入数据。费率在界面上是百分数，存为小数；各项费用是金额。
		/// </summary>
		public override bool SetData()
		{
			m_clsMain.m_bQingMiaoPeiBuFee = CHK01.Checked;
			m_clsMain.m_decQingMiaoPeiBuFee = NUD01.Value;
			m_clsMain.m_bWeiHuDanWeiGuanLiFee = CHK02.Checked;
			// Rates are shown as percents and stored as fractions. For example, 12.50 on screen is
			// stored as 0.125, and GetData multiplies it back by 100.
			m_clsMain.m_decWeiHuDanWeiGuanLiFL = NUD02.Value / 100M;
			m_clsMain.m_bLianHeShiYunZhuanFee = CHK03.Checked;
			m_clsMain.m_decLianHeShiYunZhuanFee = NUD03.Value;
			//勘察设计费：按费率计取，或直接输入金额
			m_clsMain.m_bKanChaSheJiFee = CHK04.Checked;
			m_clsMain.m_decKanChaSheJiFL = NUD04.Value / 100M;
			m_clsMain.m_bCalcKanChaSheJiFeeMode = CHK05.Checked;
			m_clsMain.m_decCalcKanChaSheJiFee = NUD05.Value;
			//预备费
			m_clsMain.m_bYuBeiFee = CHK06.Checked;
			m_clsMain.m_decYuBeiFL = NUD06.Value / 100M;
			//其他用户自定费用
			m_clsMain.m_bUserDefineOtherFee[0] = CHK07.Checked;
			m_clsMain.m_strUserDefineOtherFeeName[0] = TXT01.Text;
			m_clsMain.m_decUserDefineOtherFee[0] = NUD07.Value;
			m_clsMain.m_strUserDefineOtherFeeAccording[0] = TXT02.Text;
			m_clsMain.m_bUserDefineOtherFee[1] = CHK08.Checked;
			m_clsMain.m_strUserDefineOtherFeeName[1] = TXT03.Text;
			m_clsMain.m_decUserDefineOtherFee[1] = NUD08.Value;
			m_clsMain.m_strUserDefineOtherFeeAccording[1] = TXT04.Text;
			return true;
		}

		/// <summary>
		/// 读出数据，费率乘 100 显示
		/// </summary>
		public override bool GetData()
		{
			CHK01.Checked = m_clsMain.m_bQingMiaoPeiBuFee;
			NUD01.Value = m_clsMain.m_decQingMiaoPeiBuFee;
			CHK02.Checked = m_clsMain.m_bWeiHuDanWeiGuanLiFee;
			// The stored rate times 100 has to fit the −200 to 200 range the designer gives the
			// rate controls.
			NUD02.Value = m_clsMain.m_decWeiHuDanWeiGuanLiFL * 100M;
			CHK03.Checked = m_clsMain.m_bLianHeShiYunZhuanFee;
			NUD03.Value = m_clsMain.m_decLianHeShiYunZhuanFee;
			CHK04.Checked = m_clsMain.m_bKanChaSheJiFee;
			NUD04.Value = m_clsMain.m_decKanChaSheJiFL * 100M;
			CHK05.Checked = m_clsMain.m_bCalcKanChaSheJiFeeMode;
			NUD05.Value = m_clsMain.m_decCalcKanChaSheJiFee;
			CHK06.Checked = m_clsMain.m_bYuBeiFee;
			NUD06.Value = m_clsMain.m_decYuBeiFL * 100M;

			CHK07.Checked = m_clsMain.m_bUserDefineOtherFee[0];
			TXT01.Text = m_clsMain.m_strUserDefineOtherFeeName[0];
			NUD07.Value = m_clsMain.m_decUserDefineOtherFee[0];
			TXT02.Text = m_clsMain.m_strUserDefineOtherFeeAccording[0];
			CHK08.Checked = m_clsMain.m_bUserDefineOtherFee[1];
			TXT03.Text = m_clsMain.m_strUserDefineOtherFeeName[1];
			NUD08.Value = m_clsMain.m_decUserDefineOtherFee[1];
			TXT04.Text = m_clsMain.m_strUserDefineOtherFeeAccording[1];

			// Checked 没变时不引发 CheckedChanged，这里直接调用使可用状态与数据一致
			CHK01_CheckedChanged(null, null);
			// CHK05's handler is not called on its own here, because CHK04's handler already
			// recomputes it.
			CHK02_CheckedChanged(null, null);
			CHK03_CheckedChanged(null, null);
			CHK04_CheckedChanged(null, null);
			CHK06_CheckedChanged(null, null);
			CHK07_CheckedChanged(null, null);
			CHK08_CheckedChanged(null, null);
			return true;
		}
		#endregion

		/// <summary>
		/// 可改时为窗口色，不可改时显示为 Aqua
		/// </summary>
		private void SetEnabled(Control ctrl, bool bEnabled)
		{
			ctrl.Enabled = bEnabled;
			// Aqua is the visual cue for a locked field.
			ctrl.BackColor = bEnabled ? SystemColors.Window : Color.Aqua;
		}

		private void CHK01_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD01, CHK01.Checked); }
		private void CHK02_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD02, CHK02.Checked); }
		private void CHK03_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD03, CHK03.Checked); }

		//勘察设计费
		private void CHK04_CheckedChanged(object sender, System.EventArgs e)
		{
			// The direct-entry switch can only be toggled while the survey and design fee is
			// charged.
			CHK05.Enabled = CHK04.Checked;
			// 子项的状态还取决于 CHK04，所以一并重算
			CHK05_CheckedChanged(null, null);
		}

		//直接输入勘察设计费
		private void CHK05_CheckedChanged(object sender, System.EventArgs e)
		{
			// 费率与直接输入的金额互斥，都只在计取勘察设计费时可改
			SetEnabled(NUD04, !CHK05.Checked && CHK04.Checked);
			// For example, with CHK04 checked and CHK05 clear, NUD04 is editable and NUD05 is
			// locked. With CHK04 clear, both are locked whatever CHK05 says.
			SetEnabled(NUD05, CHK05.Checked && CHK04.Checked);
		}

		private void CHK06_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD06, CHK06.Checked); }

		//其他用户自定费用
		private void CHK07_CheckedChanged(object sender, System.EventArgs e)
		{
			// The name, amount and basis fields of a user fee row are enabled or locked together.
			SetEnabled(TXT01, CHK07.Checked);
			SetEnabled(NUD07, CHK07.Checked);
			SetEnabled(TXT02, CHK07.Checked);
		}

		private void CHK08_CheckedChanged(object sender, System.EventArgs e)
		{
			SetEnabled(TXT03, CHK08.Checked);
			SetEnabled(NUD08, CHK08.Checked);
			SetEnabled(TXT04, CHK08.Checked);
		}

		/// <summary>
		/// 费率库中的费率限在 0 到 2 之间，再乘 100 显示
		/// </summary>
		private static decimal ToPercent(decimal decRatio)
		{
			// For example, a ratio of 0.035 becomes 3.5, a ratio of 2.7 is cut to 2 and becomes
			// 200, and −0.1 becomes 0. This keeps the result inside the rate controls' range.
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

			ClassGetFeeRatio clsss = new ClassGetFeeRatio();
			// The new condition is set before any Get call, so each lookup uses the new library
			// and project type.
			clsss.QueryCondition = clsNewCondition;

			// 同一费率库中只有维护单位管理费随工程类型重取；换了费率库或全部刷新时本页的费率全部重取，
			// 直接输入的金额保留
			if (clsNewCondition.m_nFeeRatioLibID.Equals(m_clsQueryCondition.m_nFeeRatioLibID) && !bIsRefreshAll)
			{
				// Within the same library, only a project-type change refetches a rate, and only
				// the maintenance unit management rate.
				if (!clsNewCondition.m_strProjType.Equals(m_clsQueryCondition.m_strProjType))
					NUD02.Value = ToPercent(clsss.GetWeiHuDanWeiGuanLiFL());
			}
			else
			{
				// Only the three rate controls are overwritten. The entered amounts in NUD01,
				// NUD03, NUD05, NUD07 and NUD08 keep their values.
				NUD02.Value = ToPercent(clsss.GetWeiHuDanWeiGuanLiFL());
				NUD04.Value = ToPercent(clsss.GetKanChaSheJiFL());
				NUD06.Value = ToPercent(clsss.GetYuBeiFL());
			}
		}
	}
}
