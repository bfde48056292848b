/*
 * Builds the tree of cost items that drives the fee-rate editors and tracks which editors can be
 * checked or saved. Initial chooses one of two layouts from the application type name, creates one
 * editor control per leaf item and attaches it to a JCmdTreeViewNode. HaveChanged and SaveAllData
 * then walk feeItemCtrls, the list of editors filled during Initial. Initial must run before
 * either of them, because the list is created there.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brareria.OtherConstruct;
using brareria.ResExt;

namespace brareria
{
	public class JCmdTreeView : TreeView
	{

	    /// <summary>
	    /// Filled only by Initial, and only in the general layout. Every entry is also passed to a
	    /// node constructor that takes a JBudgetFeeCtrlBase, so the casts in HaveChanged and
	    /// SaveAllData hold.
	    /// </summary>
	    System.Collections.ArrayList feeItemCtrls;
        private System.ComponentModel.IContainer components;
		public JCmdTreeView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each call creates a new list and appends another root node, without clearing the
		/// existing nodes.
		/// </summary>
		public void Initial()
		{
			feeItemCtrls = new System.Collections.ArrayList();
			// The 长线大修 layout has a single root for overhaul costs.
			if (ApplicationSettings.TheSettings.GysAppTypeName.Equals("长线大修"))
			{
				// This one JBudgetFeeCtrl instance is shared by the summary nodes of this layout.
				JBudgetFeeCtrl feeControl1 = new JBudgetFeeCtrl();
                JCmdTreeViewNode nodeCT大修 = new JCmdTreeViewNode("长线大修费用", feeControl1);
				JCmdTreeViewNode nodeCT_33 = new JCmdTreeViewNode("直接工程费", feeControl1);
                nodeCT大修.Nodes.Add(nodeCT_33);
				JCmdTreeViewNode nodeCT_34 = new JCmdTreeViewNode("直接费", feeControl1);
				nodeCT_33.Nodes.Add(nodeCT_34);
				// Nothing in this branch is added to feeItemCtrls, so in this layout HaveChanged
				// returns false and SaveAllData saves nothing.
				JBudgetFeeCtrl2_1 feeControl2_1 = new JBudgetFeeCtrl2_1();
				JCmdTreeViewNode nodeCT_35 = new JCmdTreeViewNode("劳务费", feeControl2_1);
				nodeCT_34.Nodes.Add(nodeCT_35);
				JBudgetFeeCtrl2_2 feeControl2_2 = new JBudgetFeeCtrl2_2();
				JCmdTreeViewNode nodeCT_36 = new JCmdTreeViewNode("材料费", feeControl2_2);
				nodeCT_34.Nodes.Add(nodeCT_36);
				JBudgetFeeCtrl_3 feeControl2_3 = new JBudgetFeeCtrl_3();
				JCmdTreeViewNode nodeCT_37 = new JCmdTreeViewNode("人工机械调增费", feeControl2_3);
				nodeCT_34.Nodes.Add(nodeCT_37);
				JBudgetFeeCtrl2_5 feeControl2_5 = new JBudgetFeeCtrl2_5();
				JCmdTreeViewNode nodeCT_38 = new JCmdTreeViewNode("其他直接费", feeControl2_5);
				nodeCT_34.Nodes.Add(nodeCT_38);
				JBudgetFeeCtrl2_6 feeControl2_6 = new JBudgetFeeCtrl2_6();
				JCmdTreeViewNode nodeCT_39 = new JCmdTreeViewNode("现场经费", feeControl2_6);
				nodeCT_34.Nodes.Add(nodeCT_39);
				JBudgetFeeCtrl2_13 feeControl2_13 = new JBudgetFeeCtrl2_13();
				JCmdTreeViewNode nodeCT_40 = new JCmdTreeViewNode("间接费", feeControl2_13);
				nodeCT_33.Nodes.Add(nodeCT_40);
				JBudgetFeeCtrl2_7 feeControl2_7 = new JBudgetFeeCtrl2_7();
				JCmdTreeViewNode nodeCT_41 = new JCmdTreeViewNode("其他工程费", feeControl2_7);
				nodeCT_33.Nodes.Add(nodeCT_41);
				JBudgetFeeCtrl2_8 feeControl2_8 = new JBudgetFeeCtrl2_8();
				JCmdTreeViewNode nodeCT_42 = new JCmdTreeViewNode("预备费", feeControl2_8);
				nodeCT_33.Nodes.Add(nodeCT_42);
				this.Nodes.AddRange(new TreeNode[] {
										nodeCT大修});
			}
			else
			{
				// The general layout builds the full project cost hierarchy under 通信建设工程项目总费用.
				JBudgetFeeCtrl feeControl1 = new JBudgetFeeCtrl();
				JCmdTreeViewNode nodeCT_0 = new JCmdTreeViewNode("通信建设工程项目总费用", feeControl1);
				JCmdTreeViewNode nodeCT_1 = new JCmdTreeViewNode("工程费", feeControl1);
				JCmdTreeViewNode nodeCT_1_1 = new JCmdTreeViewNode("建筑安装工程费", feeControl1);
				JCmdTreeViewNode nodeCT_1_1_1 = new JCmdTreeViewNode("直接工程费", feeControl1);
				JCmdTreeViewNode nodeCT_1_1_1_1 = new JCmdTreeViewNode("直接费", feeControl1);
				// Each dedicated leaf editor is added to feeItemCtrls right after it is created,
				// so the list order is the order of creation.
				JBudgetFeeCtrl_1 feeControl2_1 = new JBudgetFeeCtrl_1();
				feeItemCtrls.Add(feeControl2_1);
				JBudgetFeeCtrl_2 feeControl2_2 = new JBudgetFeeCtrl_2();
				feeItemCtrls.Add(feeControl2_2);
				JBudgetFeeCtrl_3 feeControl2_3 = new JBudgetFeeCtrl_3();
				feeItemCtrls.Add(feeControl2_3);
				JBudgetFeeCtrl_4 feeControl2_4 = new JBudgetFeeCtrl_4();
				feeItemCtrls.Add(feeControl2_4);
				JCmdTreeViewNode nodeCT_1_1_1_1_1 = new JCmdTreeViewNode("人工费", feeControl2_1);
				JCmdTreeViewNode nodeCT_1_1_1_1_2 = new JCmdTreeViewNode("材料费", feeControl2_2);
				// Machinery usage reuses the shared summary control rather than getting its own
				// editor, so feeItemCtrls does not track it.
				JCmdTreeViewNode nodeCT_1_1_1_1_3 = new JCmdTreeViewNode("机械使用费", feeControl1);
				JCmdTreeViewNode nodeCT_1_1_1_1_4 = new JCmdTreeViewNode("人工机械调增费", feeControl2_3);
				JCmdTreeViewNode nodeCT_1_1_1_1_5 = new JCmdTreeViewNode("小工日调增费", feeControl2_4);
				nodeCT_1_1_1_1.Nodes.Add(nodeCT_1_1_1_1_1);
				nodeCT_1_1_1_1.Nodes.Add(nodeCT_1_1_1_1_2);
				nodeCT_1_1_1_1.Nodes.Add(nodeCT_1_1_1_1_3);
				nodeCT_1_1_1_1.Nodes.Add(nodeCT_1_1_1_1_4);
				nodeCT_1_1_1_1.Nodes.Add(nodeCT_1_1_1_1_5);
				JBudgetFeeCtrl_5 feeControl2_5 = new JBudgetFeeCtrl_5();
				feeItemCtrls.Add(feeControl2_5);
				JCmdTreeViewNode nodeCT_1_1_1_2 = new JCmdTreeViewNode("其他直接费", feeControl2_5);
				// 现场经费 and 间接费 are summary nodes on the shared control; only their children have
				// tracked editors.
				JCmdTreeViewNode nodeCT_1_1_1_3 = new JCmdTreeViewNode("现场经费", feeControl1);
				JBudgetFeeCtrl_6 feeControl2_6 = new JBudgetFeeCtrl_6();
				feeItemCtrls.Add(feeControl2_6);
				JCmdTreeViewNode nodeCT_1_1_1_3_1 = new JCmdTreeViewNode("临时设施费", feeControl2_6);
				JBudgetFeeCtrl_7 feeControl2_7 = new JBudgetFeeCtrl_7();
				feeItemCtrls.Add(feeControl2_7);
				JCmdTreeViewNode nodeCT_1_1_1_3_2 = new JCmdTreeViewNode("现场管理费", feeControl2_7);
				nodeCT_1_1_1_3.Nodes.Add(nodeCT_1_1_1_3_1);
				nodeCT_1_1_1_3.Nodes.Add(nodeCT_1_1_1_3_2);
				// Child nodes are attached only after their own subtrees are complete.
				nodeCT_1_1_1.Nodes.Add(nodeCT_1_1_1_1);
				nodeCT_1_1_1.Nodes.Add(nodeCT_1_1_1_2);
				nodeCT_1_1_1.Nodes.Add(nodeCT_1_1_1_3);
				JCmdTreeViewNode nodeCT_1_1_2 = new JCmdTreeViewNode("间接费", feeControl1);
				JBudgetFeeCtrl_8 feeControl2_8 = new JBudgetFeeCtrl_8();
				feeItemCtrls.Add(feeControl2_8);
				JCmdTreeViewNode nodeCT_1_1_2_1 = new JCmdTreeViewNode("企业管理费", feeControl2_8);
				JBudgetFeeCtrl_9 feeControl2_9 = new JBudgetFeeCtrl_9();
				feeItemCtrls.Add(feeControl2_9);
				JCmdTreeViewNode nodeCT_1_1_2_2 = new JCmdTreeViewNode("财务费", feeControl2_9);
				nodeCT_1_1_2.Nodes.Add(nodeCT_1_1_2_1);
				nodeCT_1_1_2.Nodes.Add(nodeCT_1_1_2_2);
				JBudgetFeeCtrl_10 feeControl2_10 = new JBudgetFeeCtrl_10();
				feeItemCtrls.Add(feeControl2_10);
				JCmdTreeViewNode nodeCT_1_1_3 = new JCmdTreeViewNode("计划利润", feeControl2_10);
				JBudgetFeeCtrl_11 feeControl2_11 = new JBudgetFeeCtrl_11();
				feeItemCtrls.Add(feeControl2_11);
				JCmdTreeViewNode nodeCT_1_1_4 = new JCmdTreeViewNode("税金", feeControl2_11);
				nodeCT_1_1.Nodes.Add(nodeCT_1_1_1);
				nodeCT_1_1.Nodes.Add(nodeCT_1_1_2);
				nodeCT_1_1.Nodes.Add(nodeCT_1_1_3);
				nodeCT_1_1.Nodes.Add(nodeCT_1_1_4);
				JBudgetFeeCtrl_12 feeControl2_12 = new JBudgetFeeCtrl_12();
				feeItemCtrls.Add(feeControl2_12);
				JCmdTreeViewNode nodeCT_1_2 = new JCmdTreeViewNode("设备工器具购置费", feeControl2_12);
				nodeCT_1.Nodes.Add(nodeCT_1_1);
				nodeCT_1.Nodes.Add(nodeCT_1_2);
				JBudgetFeeCtrl_13 feeControl2_13 = new JBudgetFeeCtrl_13();
				feeItemCtrls.Add(feeControl2_13);
				JCmdTreeViewNode nodeCT_2 = new JCmdTreeViewNode("工程建设其他费", feeControl2_13);
				JBudgetFeeCtrl_14 feeControl2_14 = new JBudgetFeeCtrl_14();
				feeItemCtrls.Add(feeControl2_14);
				JCmdTreeViewNode nodeCT_3 = new JCmdTreeViewNode("预备费", feeControl2_14);
				JBudgetFeeCtrl_15 feeControl2_15 = new JBudgetFeeCtrl_15();
				feeItemCtrls.Add(feeControl2_15);
				JCmdTreeViewNode nodeCT_4 = new JCmdTreeViewNode("施工项目承包费", feeControl2_15);
				JBudgetFeeCtrl_17 feeControl2_17 = new JBudgetFeeCtrl_17();
				feeItemCtrls.Add(feeControl2_17);
				JCmdTreeViewNode nodeCT_5 = new JCmdTreeViewNode("工程建设监理费", feeControl2_17);

				// The 2007 supervision fee editor is tracked like the other leaves and sits last
				// under the root.
				施工监理费费率Control feeControl施工监理费费率 = new 施工监理费费率Control();
				feeItemCtrls.Add(feeControl施工监理费费率);

				JCmdTreeViewNode nodeCT_施工监理费费率 = new JCmdTreeViewNode("2007施工监理费", feeControl施工监理费费率);

				// Root children appear in this order: 工程费, 工程建设其他费, 预备费, 施工项目承包费, 工程建设监理费, then
				// the 2007 supervision node.
				nodeCT_0.Nodes.Add(nodeCT_1);
				nodeCT_0.Nodes.Add(nodeCT_2);
				nodeCT_0.Nodes.Add(nodeCT_3);
				nodeCT_0.Nodes.Add(nodeCT_4);
				nodeCT_0.Nodes.Add(nodeCT_5);

				nodeCT_0.Nodes.Add(nodeCT_施工监理费费率);
				
				this.Nodes.AddRange(new TreeNode[] {
										   nodeCT_0});
			}
			// Every level starts expanded.
			this.ExpandAll();
		}

		/// <summary>
		/// Returns true at the first changed editor found in list order, and false when the list is
		/// empty.
		/// </summary>
		public bool HaveChanged()
		{
			foreach (object obj in feeItemCtrls)
			{
				JBudgetFeeCtrlBase ctl = (JBudgetFeeCtrlBase)obj;
				if (ctl.HaveChanged())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Only editors that report a change are saved, one after another in list order. An
		/// exception from one editor stops the loop before the editors after it are reached.
		/// </summary>
		public void SaveAllData()
		{
			foreach (object obj in feeItemCtrls)
			{
				JBudgetFeeCtrlBase ctl = (JBudgetFeeCtrlBase)obj;
				if (ctl.HaveChanged())
				{
					ctl.SaveItemData();
				}
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
