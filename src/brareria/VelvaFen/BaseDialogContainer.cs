/*
 * Hosts DialogContainer tab pages as one property dialog whose pages load lazily and save
 * together. The first time the form becomes visible after the page set changes, every page's panel
 * reads from the database. OK and Apply both run ApplyPages, which checks every page before any
 * page writes and then saves the pages in tab order. In temp-list mode it also merges g_variantTmp
 * back into g_variantList. After a successful save it raises OnUserRequest with the Tag, calls
 * OnSaved on each page and finally raises Saved. ClearAllTabPages resets both flags, so the next
 * show reloads the pages.
 */
using System;
using System.Windows.Forms;

namespace brareria.VelvaFen
{
	/// <summary>
	/// 属性对话框的容器：各页为 DialogContainer，页面由 TREEITEMDATA 选定。
	/// 确定/应用时各页检查并保存数据，然后以对话框的 Tag 为请求发出 OnUserRequest，再发出 Saved。
	/// </summary>
	public partial class BaseDialogContainer : System.Windows.Forms.Form
	{
		public delegate void UserRequest(object sender, EventArgs e);

		/// <summary>各页保存后发出，请求为对话框的 Tag（视图为 View_Unknown）</summary>
		public event UserRequest OnUserRequest;

		/// <summary>各页保存并处理完请求后发出</summary>
		public event EventHandler Saved;

		private bool m_bNeedUseTmpVariantList = false;	// 各页是否在临时变量表上修改
		/// <summary>
		/// AddPage and ClearAllTabPages set this to false so the next show reloads. LoadPages sets
		/// it to true before reading, so a read that fails partway is not retried on a later show.
		/// </summary>
		private bool m_bPagesLoaded = false;			// 当前各页是否已读入数据

		public BaseDialogContainer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 为真时各页在临时变量表 g_variantTmp 上修改，保存后写回 g_variantList。
		/// </summary>
		public bool NeedUseTmpVariantList
		{
			get { return m_bNeedUseTmpVariantList; }
			set { m_bNeedUseTmpVariantList = value; }
		}

		public void AddPage(DialogContainer page)
		{
			tabControl_Base.TabPages.Add(page);
			m_bPagesLoaded = false;
		}

		/// <summary>
		/// 清除并释放全部页面，临时变量方式随之取消；临时变量表重新取当前单项工程的变量，供随后加入的页面使用。
		/// </summary>
		public void ClearAllTabPages()
		{
			// The pages are copied into an array so the loop that disposes them does not walk the
			// tab collection after Clear has emptied it.
			TabPage[] pages = new TabPage[tabControl_Base.TabPages.Count];
			for(int i = 0; i < pages.Length; i++)
				pages[i] = tabControl_Base.TabPages[i];
			tabControl_Base.TabPages.Clear();
			foreach(TabPage page in pages)
				page.Dispose();
			m_bNeedUseTmpVariantList = false;
			m_bPagesLoaded = false;
			// Refills the temp list from g_variantList for the current single project, so pages
			// added afterwards start from the stored values.
			GlobalVariant.g_variantTmp.Clear();
			GlobalVariant.g_variantTmp.SetProjectValueWithUnChanged(GlobalVariant.g_variantList, GlobalVariant.m_nCurrentSPID);
		}

		/// <summary>
		/// 回到第一页。
		/// </summary>
		public void BaseDialogContainer_Reset()
		{
			if(tabControl_Base.TabCount > 0)
				tabControl_Base.SelectedIndex = 0;
		}

		public void BaseDialogContainer_EnableApplyButton(bool bEnable)
		{
			button_Apply.Visible = bEnable;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// Loading waits for the first show after the page set changes, so several AddPage
			// calls in a row cost only one database read per page.
			if(Visible && !m_bPagesLoaded)
				LoadPages();
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// 各页从数据库读入数据。
		/// </summary>
		private void LoadPages()
		{
			m_bPagesLoaded = true;
			using(new WaitCursor(this))
			{
				foreach(DialogContainer page in tabControl_Base.TabPages)
				{
					page.m_panelControl.GetFromDatabase();
				}
			}
			// Called directly so the title matches the selected page even if the selection did not
			// change while loading.
			tabControl_Base_SelectedIndexChanged(tabControl_Base, EventArgs.Empty);
		}

		/// <summary>
		/// 检查并保存各页，处理请求。任何一页不能关闭或保存失败时停在该页，返回 false。
		/// </summary>
		private bool ApplyPages()
		{
			// Every page is checked before any page saves, so a page that cannot close stops the
			// apply with nothing written; that page is selected and its ErrorMessage shown.
			foreach(DialogContainer page in tabControl_Base.TabPages)
			{
				if(!page.m_panelControl.CanClosePage())
				{
					tabControl_Base.SelectedTab = page;
					MessageBox.Show(this, page.m_panelControl.ErrorMessage, GlobalVariant.TitleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
			}
			using(new WaitCursor(this))
			{
				foreach(DialogContainer page in tabControl_Base.TabPages)
				{
					// A failed UpdateDatabase selects that page and returns false without a
					// message here, but pages earlier in tab order have already been written.
					if(m_bNeedUseTmpVariantList)
						page.m_panelControl.SaveTmpValueToGlobalVariantList();
					if(!page.m_panelControl.UpdateDatabase())
					{
						tabControl_Base.SelectedTab = page;
						return false;
					}
				}
				if(m_bNeedUseTmpVariantList)
				{
					// Runs only after every page has written: the temp entries are appended to the
					// global list and then marked unchanged.
					GlobalVariant.g_variantList.AddRange(GlobalVariant.g_variantTmp);
					GlobalVariant.g_variantTmp.SetTmpValueUnChanged();
				}
				// The request fires only when Tag holds a TREEITEMDATA; any other Tag skips it
				// without notice.
				if(OnUserRequest != null && Tag is TREEITEMDATA)
					OnUserRequest(this, new QuameDexRequestEventArgs((TREEITEMDATA)Tag));
				foreach(DialogContainer page in tabControl_Base.TabPages)
				{
					page.OnSaved();
				}
			}
			if(Saved != null)
				Saved(this, EventArgs.Empty);
			return true;
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// DialogResult is set only on success, so a failed apply keeps the dialog open on the
			// page that failed.
			if(ApplyPages())
				DialogResult = DialogResult.OK;
		}

		private void button_Apply_Click(object sender, System.EventArgs e)
		{
			ApplyPages();
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// 标题为当前页的标题。
		/// </summary>
		private void tabControl_Base_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedTab is null when there are no pages, and then the title is left as it is.
			if(tabControl_Base.SelectedTab != null)
				Text = tabControl_Base.SelectedTab.Text;
		}
	}
}
