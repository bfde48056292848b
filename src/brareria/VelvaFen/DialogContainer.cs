/*
 * A single tab page of BaseDialogContainer. The constructor stores the title and the TREEITEMDATA
 * page kind, builds the matching panelBaseControl through CreatePanelControl and docks it to fill
 * the page. BaseDialogContainer drives the page through m_panelControl and calls OnSaved after a
 * successful apply, which raises ChangeCurrentSPName.
 */
using System;
using System.Windows.Forms;

namespace brareria.VelvaFen
{
	/// <summary>
	/// BaseDialogContainer 的一页：按页面类型建立对应的 panelBaseControl 并铺满本页。
	/// </summary>
	public class DialogContainer : System.Windows.Forms.TabPage
	{
		public delegate void OnSPNameChanged(object sender, RenraTiaInfoChangedArgs e);

		/// <summary>本页保存后发出，当前单项工程的名称可能已改变</summary>
		public event OnSPNameChanged ChangeCurrentSPName;

		public panelBaseControl m_panelControl;	// 本页承载的控件

		public DialogContainer(string title, TREEITEMDATA pageKind)
		{
			Text = title;
			Tag = pageKind;
			m_panelControl = CreatePanelControl(pageKind);
			m_panelControl.Dock = DockStyle.Fill;
			Controls.Add(m_panelControl);
		}

		/// <summary>
		/// 页面类型对应的控件：控制信息各页（40–47）与对话页（50–58）。
		/// 总体信息与表一信息没有专门的页面，为空页。
		/// </summary>
		private static panelBaseControl CreatePanelControl(TREEITEMDATA pageKind)
		{
			// Kinds that share a case get the same panel type, with the kind handed on where the
			// constructor takes one. Any kind not listed gets a plain panelBaseControl.
			switch(pageKind)
			{
				case TREEITEMDATA.VIEWCONSTRUCTITEM:
				case TREEITEMDATA.NEWCONSTRUCTITEM:
					return new TabControl_NewConstruct(pageKind);
				case TREEITEMDATA.VIEWSPINFO:
				case TREEITEMDATA.DIRECTCREATESP:
					return new TabControl_DirectCreateSP(pageKind);
				case TREEITEMDATA.SPFEERATEINFO:
					return new TabControl_LoadAndImportData();
				case TREEITEMDATA.QUICKCREATESPINFO:
					return new TabControl_QuickCreateSP();
				case TREEITEMDATA.APPWIZARDCREATESP:
				case TREEITEMDATA.SPVISIBLEITEMS:
					return new TabControl_AppWizardCreateSP(pageKind);
				case TREEITEMDATA.项目树表二控制信息表:
					return new TabControl_Table2Info();
				case TREEITEMDATA.项目树表三控制信息表:
					return new TabControl_Table3Info();
				case TREEITEMDATA.项目树表四甲控制信息表:
					return new TabControl_Table4Info();
				case TREEITEMDATA.项目树表五控制信息:
					return new TabControl_Table5Info();
				case TREEITEMDATA.TIP_TREE_PRINTCONTROL:
					return new TabControl_TablePrintInfo();
				case TREEITEMDATA.项目树引进工程控制信息:
					return new TabControl_ImportProjectInfo();
				default:
					return new panelBaseControl();
			}
		}

		/// <summary>
		/// 由 BaseDialogContainer 在各页保存并处理请求后调用。
		/// </summary>
		internal void OnSaved()
		{
			if(ChangeCurrentSPName != null)
				ChangeCurrentSPName(this, new RenraTiaInfoChangedArgs(Text));
		}
	}
}
