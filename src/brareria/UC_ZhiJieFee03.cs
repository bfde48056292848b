/*
 * A fee-rate page that moves the checkbox and number settings for the other direct fees between
 * the controls and m_clsMain. SetData stores the percentage fields as ratios, and GetData converts
 * them back to percentages before calling the CheckedChanged handlers so that control states match
 * the loaded data. DoRefreshData takes default rates from ClassGetFeeRatio for a new query
 * condition, reloading only the fields that the changed parts of the condition affect. SetEnabled
 * greys out each value whose fee is not charged. Refreshed rates reach the controls only, and they
 * reach m_clsMain when SetData next runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 直接费(三)：其他直接费——工地器材搬运费、仪表使用费、车辆使用费、工具用具使用费、
	/// 工程点交及场地清理费、临时设施费、现场管理费
	/// </summary>
	internal partial class UC_ZhiJieFee03 : UCBase
	{
		public UC_ZhiJieFee03()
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
		/// 写入数据。费率在界面上是百分数，存为小数；仪表使用费标准和直接输入的仪表使用费是金额。
		/// </summary>
		public override bool SetData()
		{
			//工地器材搬运费
			m_clsMain.m_bQiCaiBanYunFee = CHK01.Checked;
			// The control shows a percentage and the stored value is a ratio, so a displayed 1.5
			// is stored as 0.015; GetData multiplies by 100 to reverse this, and both directions
			// must change together.
			m_clsMain.m_decQiCaiBanYunFL = NUD01.Value / 100M;
			//仪表使用费
			m_clsMain.m_bYiBiaoShiYongFee = CHK02.Checked;
			// NUD02 and NUD03 hold amounts, not rates, so they are stored unscaled; GetData reads
			// them back unscaled as well.
			m_clsMain.m_decYiBiaoShiYongFL = NUD02.Value;
			m_clsMain.m_bDirectInputYiBiaoShiYongFee = CHK03.Checked;
			m_clsMain.m_decDirectInputYiBiaoShiYongFee = NUD03.Value;
			m_clsMain.m_strYiBiaoShiYongFeeDesc = TXT01.Text;
			//车辆使用费
			m_clsMain.m_bJiGongCheLiangFee = CHK04.Checked;
			m_clsMain.m_decJiGongShiYongFL = NUD04.Value / 100M;
			m_clsMain.m_bPuGongCheLiangFee = CHK05.Checked;
			m_clsMain.m_decPuGongShiYongFL = NUD05.Value / 100M;
			m_clsMain.m_bCJZPuGongCheLiangFee = CHK06.Checked;
			m_clsMain.m_decCJZPuGongShiYongFL = NUD06.Value / 100M;
			//工具用具使用费
			m_clsMain.m_bJiGongGongJuFee = CHK07.Checked;
			m_clsMain.m_decJiGongGongJuFL = NUD07.Value / 100M;
			m_clsMain.m_bPuGongGongJuFee = CHK08.Checked;
			m_clsMain.m_decPuGongGongJuFL = NUD08.Value / 100M;
			//工程点交及场地清理费
			m_clsMain.m_bChangDiQingLiFee = CHK09.Checked;
			m_clsMain.m_decChangDiQingLiFL = NUD09.Value / 100M;
			//临时设施费
			m_clsMain.m_bJiGongLinShiSheShiFee = CHK10.Checked;
			m_clsMain.m_decJiGongLinShiSheShiFL = NUD10.Value / 100M;
			m_clsMain.m_bPuGongLinShiSheShiFee = CHK11.Checked;
			m_clsMain.m_decPuGongLinShiSheShiFL = NUD11.Value / 100M;
			m_clsMain.m_bCJZPuGongLinShiSheShiFee = CHK12.Checked;
			m_clsMain.m_decCJZPuGongLinShiSheShiFL = NUD12.Value / 100M;
			//现场管理费
			m_clsMain.m_bJiGongXianChangGuanLiFee = CHK13.Checked;
			m_clsMain.m_decJiGongXianChangGuanLiFL = NUD13.Value / 100M;
			m_clsMain.m_bPuGongXianChangGuanLiFee = CHK14.Checked;
			m_clsMain.m_decPuGongXianChangGuanLiFL = NUD14.Value / 100M;
			m_clsMain.m_bCJZPuGongXianChangGuanLiFee = CHK15.Checked;
			m_clsMain.m_decCJZPuGongXianChangGuanLiFL = NUD15.Value / 100M;
			// Returns true unconditionally; nothing here rejects input.
			return true;
		}

		/// <summary>
		/// 读出数据，费率乘 100 显示
		/// </summary>
		public override bool GetData()
		{
			CHK01.Checked = m_clsMain.m_bQiCaiBanYunFee;
			// A stored 0.015 shows as 1.5. NumericUpDown throws ArgumentOutOfRangeException if the
			// scaled value falls outside the control's Minimum or Maximum, so a stored ratio must
			// fit the control's range after multiplying by 100.
			NUD01.Value = m_clsMain.m_decQiCaiBanYunFL * 100M;
			CHK02.Checked = m_clsMain.m_bYiBiaoShiYongFee;
			NUD02.Value = m_clsMain.m_decYiBiaoShiYongFL;
			CHK03.Checked = m_clsMain.m_bDirectInputYiBiaoShiYongFee;
			NUD03.Value = m_clsMain.m_decDirectInputYiBiaoShiYongFee;
			TXT01.Text = m_clsMain.m_strYiBiaoShiYongFeeDesc;
			CHK04.Checked = m_clsMain.m_bJiGongCheLiangFee;
			NUD04.Value = m_clsMain.m_decJiGongShiYongFL * 100M;
			CHK05.Checked = m_clsMain.m_bPuGongCheLiangFee;
			NUD05.Value = m_clsMain.m_decPuGongShiYongFL * 100M;
			CHK06.Checked = m_clsMain.m_bCJZPuGongCheLiangFee;
			NUD06.Value = m_clsMain.m_decCJZPuGongShiYongFL * 100M;
			CHK07.Checked = m_clsMain.m_bJiGongGongJuFee;
			NUD07.Value = m_clsMain.m_decJiGongGongJuFL * 100M;
			CHK08.Checked = m_clsMain.m_bPuGongGongJuFee;
			NUD08.Value = m_clsMain.m_decPuGongGongJuFL * 100M;
			CHK09.Checked = m_clsMain.m_bChangDiQingLiFee;
			NUD09.Value = m_clsMain.m_decChangDiQingLiFL * 100M;
			CHK10.Checked = m_clsMain.m_bJiGongLinShiSheShiFee;
			NUD10.Value = m_clsMain.m_decJiGongLinShiSheShiFL * 100M;
			CHK11.Checked = m_clsMain.m_bPuGongLinShiSheShiFee;
			NUD11.Value = m_clsMain.m_decPuGongLinShiSheShiFL * 100M;
			CHK12.Checked = m_clsMain.m_bCJZPuGongLinShiSheShiFee;
			NUD12.Value = m_clsMain.m_decCJZPuGongLinShiSheShiFL * 100M;
			CHK13.Checked = m_clsMain.m_bJiGongXianChangGuanLiFee;
			NUD13.Value = m_clsMain.m_decJiGongXianChangGuanLiFL * 100M;
			CHK14.Checked = m_clsMain.m_bPuGongXianChangGuanLiFee;
			NUD14.Value = m_clsMain.m_decPuGongXianChangGuanLiFL * 100M;
			CHK15.Checked = m_clsMain.m_bCJZPuGongXianChangGuanLiFee;
			NUD15.Value = m_clsMain.m_decCJZPuGongXianChangGuanLiFL * 100M;

			// Checked 没变时不引发 CheckedChanged，这里直接调用使可用状态与数据一致
			CHK01_CheckedChanged(null, null);
			// CHK03 is absent from this list because CHK02's handler recomputes CHK03's dependents
			// as well.
			CHK02_CheckedChanged(null, null);
			CHK04_CheckedChanged(null, null);
			CHK05_CheckedChanged(null, null);
			CHK06_CheckedChanged(null, null);
			CHK07_CheckedChanged(null, null);
			CHK08_CheckedChanged(null, null);
			CHK09_CheckedChanged(null, null);
			CHK10_CheckedChanged(null, null);
			CHK11_CheckedChanged(null, null);
			CHK12_CheckedChanged(null, null);
			CHK13_CheckedChanged(null, null);
			CHK14_CheckedChanged(null, null);
			CHK15_CheckedChanged(null, null);
			return true;
		}
		#endregion

		/// <summary>
		/// 计取时数值可改；不计取时不可改，显示为 Aqua
		/// </summary>
		private void SetEnabled(Control ctrl, bool bEnabled)
		{
			ctrl.Enabled = bEnabled;
			// The Aqua background marks a value whose fee is not being charged;
			// SystemColors.Window restores the normal look.
			ctrl.BackColor = bEnabled ? SystemColors.Window : Color.Aqua;
		}

		private void CHK01_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD01, CHK01.Checked); }

		//仪表使用费
		private void CHK02_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only CHK03's Enabled state is changed, and its Checked value is left alone, so a
			// saved direct-input choice comes back when CHK02 is ticked again.
			CHK03.Enabled = CHK02.Checked;
			// 子项的状态还取决于 CHK02，所以一并重算
			CHK03_CheckedChanged(null, null);
		}

		//直接输入仪表使用费
		private void CHK03_CheckedChanged(object sender, System.EventArgs e)
		{
			// 标准与直接输入的金额互斥，都只在计取仪表使用费时可改
			SetEnabled(NUD02, !CHK03.Checked && CHK02.Checked);
			// With CHK02 ticked and CHK03 clear, NUD02 is editable while NUD03 and TXT01 are
			// disabled; ticking CHK03 swaps these. With CHK02 clear, all three are disabled
			// whatever CHK03 says.
			SetEnabled(NUD03, CHK03.Checked && CHK02.Checked);
			SetEnabled(TXT01, CHK03.Checked && CHK02.Checked);
		}

		private void CHK04_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD04, CHK04.Checked); }
		private void CHK05_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD05, CHK05.Checked); }
		private void CHK06_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD06, CHK06.Checked); }
		private void CHK07_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD07, CHK07.Checked); }
		private void CHK08_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD08, CHK08.Checked); }
		private void CHK09_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD09, CHK09.Checked); }
		private void CHK10_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD10, CHK10.Checked); }
		private void CHK11_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD11, CHK11.Checked); }
		private void CHK12_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD12, CHK12.Checked); }
		private void CHK13_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD13, CHK13.Checked); }
		private void CHK14_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD14, CHK14.Checked); }
		private void CHK15_CheckedChanged(object sender, System.EventArgs e) { SetEnabled(NUD15, CHK15.Checked); }

		/// <summary>
		/// 费率库中的费率限在 0 到 2 之间，再乘 100 显示
		/// </summary>
		private static decimal ToPercent(decimal decRatio)
		{
			// Clamps to the range 0 to 2 before scaling, so 2.5 becomes 200, -0.1 becomes 0, and
			// 0.03 becomes 3.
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

			// The query condition must be assigned before any getter is called, because every rate
			// below is read through this one instance.
			ClassGetFeeRatio clsss = new ClassGetFeeRatio();
			clsss.QueryCondition = clsNewCondition;

			// 同一费率库中只重取条件变了的费率：工程类型→工地器材搬运费，光缆芯数→仪表使用费标准，
			// 26km→临时设施费，工程类别→现场管理费；换了费率库或全部刷新时本页全部重取
			bool bAll = !clsNewCondition.m_nFeeRatioLibID.Equals(m_clsQueryCondition.m_nFeeRatioLibID) || bIsRefreshAll;

			// NUD01 is reloaded when the fee-ratio library changes, on a full refresh, or when the
			// project type differs from the previous condition.
			if (bAll || !clsNewCondition.m_strProjType.Equals(m_clsQueryCondition.m_strProjType))
				NUD01.Value = ToPercent(clsss.GetGongDiQiChaiBanYunFL());
			if (bAll || !clsNewCondition.m_nCableHeartYarn.Equals(m_clsQueryCondition.m_nCableHeartYarn))
				NUD02.Value = clsss.GetYiBiaoShiYongFL();
			if (bAll)
			{
				// NUD04 through NUD09 depend on no field of the condition except the library, so
				// they reload only when bAll is true.
				NUD04.Value = ToPercent(clsss.GetJiGongGongChengCheLiangShiYongFL());
				NUD05.Value = ToPercent(clsss.GetPuGongGongChengCheLiangShiYongFL());
				NUD06.Value = ToPercent(clsss.GetChengJianZhiPuGongGongChengCheLiangShiYongFL());
				NUD07.Value = ToPercent(clsss.GetJiGongGongJuShiYongFL());
				NUD08.Value = ToPercent(clsss.GetPuGongGongJuShiYongFL());
				NUD09.Value = ToPercent(clsss.GetChangDiQingLiFL());
			}
			if (bAll || !clsNewCondition.m_bProjDistThen26.Equals(m_clsQueryCondition.m_bProjDistThen26))
			{
				// All three temporary-facility rates follow the 26 km flag and are reloaded
				// together.
				NUD10.Value = ToPercent(clsss.GetJiGongLinShiSheShiFL());
				NUD11.Value = ToPercent(clsss.GetPuGongLinShiSheShiFL());
				NUD12.Value = ToPercent(clsss.GetChengJianZhiPuGongLinShiSheShiFL());
			}
			if (bAll || !clsNewCondition.m_nProjectClass.Equals(m_clsQueryCondition.m_nProjectClass))
			{
				// The three site-management rates are reloaded together when the project class
				// changes.
				NUD13.Value = ToPercent(clsss.GetJiGongXianChangGuanLiFL());
				NUD14.Value = ToPercent(clsss.GetPuGongXianChangGuanLiFL());
				NUD15.Value = ToPercent(clsss.GetChengJianZhiPuGongXianChangGuanLiFL());
			}
		}
	}
}
