/*
 * Builds a landscape A4 DevExpress report whose header, detail and footer bands are filled just
 * before printing from a sorted list of named values. Setting DataSet also binds that dataset as
 * the report's data source. BeforePrint runs once: it reads the "系统标志" flag and, when the flag is
 * false or the list is null, tints the bands gray and rewrites the "BM" entry. It then walks the
 * control tree with ConvertUnboundValue, which writes list values into labels by name, widens
 * outline lines and collects page-info controls. AfterPrint later formats the collected page-info
 * controls, and the constructor swaps in a custom print dialog.
 */
using System;
using System.Collections;//习惯来用下标集合类
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using AlnoLin;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;


namespace QuameDex.PrintReport
{
	/// <summary>
	/// 自定义的通用概预算报表
	/// </summary>
	public class 成捷迅概预算报表 : DevExpress.XtraReports.UI.XtraReport
	{
		#region 报表及表格设计
		/// <summary>
		/// 自定义了的表格数据集，用于处理更多的信息
		/// </summary>
		private QuameDexDataset m_dataset;
		/// <summary>
		/// 报表数据集
		/// </summary>
		public QuameDexDataset DataSet 
		{
			get
			{
				return m_dataset;
			}
			set
			{
				// Assigning here also rebinds DataSource, so the report prints from this dataset
				// instead of the instance created in InitializeComponent.
				m_dataset = value;//捆绑数据源集
				//当前报表必须捆绑数据集才能打印
				DataSource = m_dataset;
			}
		}

        #endregion

        private DevExpress.XtraReports.UI.DetailBand 表格明细;
        private DevExpress.XtraReports.UI.PageHeaderBand 页眉;
        private DevExpress.XtraReports.UI.PageFooterBand 页脚;
		#region 静态成员

         //由于是定义类的静态变量，实例化多次的话还是公用了静态变量（故此，名字的开头用大写字母）
        private static Color m_crBk = Color.FromArgb(255, 220, 220, 220);
        #endregion

        #region 私有成员变量
        /// <summary>
        /// BeforePrint clears this when the list is null or its flag is false. While it is false,
        /// every control visited in ConvertUnboundValue gets the gray background.
        /// </summary>
        private bool m_bValide = true;
        /// <summary>
        /// Once set, these make AfterPrint and BeforePrint return at once on later calls for this
        /// instance.
        /// </summary>
        internal bool m_bAfterPrintIned = false;
        internal bool m_bBeforePrintIned = false;
        /// <summary>
        /// ConvertUnboundValue adds every XRPageInfo it meets to this list. BeforePrint creates or
        /// empties it, and AfterPrint reads it.
        /// </summary>
        ArrayList m_arrPageInfoArray=null;
        System.Collections.SortedList m_sortedOtherValue=null;
        #endregion

        #region 其他属性
        /// <summary>
        /// Only values above 1 take effect: ConvertUnboundValue then applies this width to lines
        /// whose names start with 表格外框线, so the default of 1 leaves them as designed.
        /// </summary>
        ushort m_nTableOutlineWidth = 1;
        public ushort TableOutlineWidth
        {
            get
            {
                return m_nTableOutlineWidth;
            }
            set
            {
                m_nTableOutlineWidth = value;
            }
        }

        /// <summary>
        /// Maps control names to string values and also carries the "系统标志" flag and the "BM" entry.
        /// BeforePrint may rewrite "BM" in this same list, so the caller's list changes too.
        /// </summary>
        public SortedList SortedOtherValue
        {
            get
            {
                return m_sortedOtherValue;
            }
            set
            {
                m_sortedOtherValue = value;
            }
        }
        #endregion

        #region 设计器生成的代码
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Hooking GetPrintDialog makes the printing system ask OnGetPrintDialog for its dialog.
		/// </summary>
		public 成捷迅概预算报表()
		{
			/// 必需的设计器支持
			InitializeComponent();
			
			//定义获取我们自定义的打印机窗口事件
			PrintingSystem.GetPrintDialog+=new GetPrintDialogHandler(OnGetPrintDialog);
		}

		/// 清理所有正在使用的资源。
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 设计器生成的代码
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		private void InitializeComponent()
        {
            this.表格明细 = new DevExpress.XtraReports.UI.DetailBand();
            this.页眉 = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.m_dataset = new QuameDex.PrintReport.QuameDexDataset();
            this.页脚 = new DevExpress.XtraReports.UI.PageFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // 表格明细
            // 
            this.表格明细.Font = new System.Drawing.Font("宋体", 9F);
            this.表格明细.Name = "表格明细";
            this.表格明细.ParentStyleUsing.UseFont = false;
            // 
            // 页眉
            // 
            this.页眉.Font = new System.Drawing.Font("宋体", 9F);
            this.页眉.Name = "页眉";
            this.页眉.ParentStyleUsing.UseFont = false;
            // 
            // m_dataset
            // 
            this.m_dataset.DataSetName = "QuameDexDataset";
            this.m_dataset.Locale = new System.Globalization.CultureInfo("en-US");
            this.m_dataset.Namespace = "http://tempuri.org/QuameDexDataset.xsd";
            // 
            // 页脚
            // 
            this.页脚.Font = new System.Drawing.Font("宋体", 9F);
            this.页脚.Name = "页脚";
            this.页脚.ParentStyleUsing.UseFont = false;
            // 
            // 成捷迅概预算报表
            // 
             this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.表格明细,
            this.页眉,
            this.页脚});
            this.DataSource = this.m_dataset;
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.Landscape = true;
            this.PageHeight = 1169;
            this.PageWidth = 827;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.AfterPrint += new System.EventHandler(this.成捷迅概预算报表_AfterPrint);
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.成捷迅概预算报表_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.m_dataset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}

		#endregion
		#endregion

        #region 找到标签控件，根据字典类型名来改变对应的值
        /// <summary>
        /// Walks a control collection depth-first, applying the rules below to each control and
        /// recursing into its children.
        /// </summary>
        private void ConvertUnboundValue(XRComponentCollection components)
        {
            // Returning when there are no children or no values also ends the recursion at leaf
            // controls.
            if (components == null || components.Count == 0 || m_sortedOtherValue == null)
            {
                return;
            }
            //极其重要的判定，如果结果状态不符，则抛出异常
            if (Convert.ToBoolean(m_sortedOtherValue["系统标志"]) != m_bValide)
            {
                throw new Exception("");
            }
            XRLine xrLine;
            foreach (XRComponent xo in components)
            {
                if (!m_bValide)
                {
                    xo.BackColor = m_crBk;
                }
                // Page-info controls are only collected here and formatted later in AfterPrint.
                // Like lines, their children are not visited.
                if (xo is XRPageInfo)
                {
                    m_arrPageInfoArray.Add(xo);
                    continue;
                }
              else  if (xo is XRLine)
                {
                    if (m_nTableOutlineWidth > 1)
                    {
                        xrLine = xo as XRLine;
                        if (xrLine.Name.StartsWith("表格外框线"))
                        {
                            xrLine.LineWidth = Convert.ToInt32(m_nTableOutlineWidth);
                        }
                    }
                    continue;
                }
                if (m_sortedOtherValue != null)
                {
                    // Only labels with no child controls get text. A label with children keeps its
                    // text, but its children are still searched by the recursive call below.
                    if (xo is XRLabel 
                        && xo.XRComponents.Count == 0)//非边沿标签 空白框（边沿标签是由两个控件组成的，一个边沿线控件，一个标签控件） 
                    {

                        XRLabel xrLabel = xo as XRLabel;
                        // The label's Name is the lookup key, so a label named BM takes the list's
                        // BM value. A value that is not a string makes the cast throw.
                        int i = m_sortedOtherValue.IndexOfKey(xrLabel.Name);
                        if (i != -1)
                        {
                            xrLabel.Text = (string)m_sortedOtherValue.GetByIndex(i);
                            if (xrLabel.Text.Length == 0)
                            {
                                xrLabel.Text = " ";//空白框为了显示好看
                            }
                        }
                    }
                }
                //每个组件从父组件继承，因而每个组件都有一组子组件
                ConvertUnboundValue(xo.XRComponents);//递归调用自身
            }
        }
        #endregion

        #region 给需要定制的表头表明控件的属性重新赋值
        private void 成捷迅概预算报表_AfterPrint(object sender, System.EventArgs e)
        {
            // Set on the first call, so repeated AfterPrint events leave the formats alone.
            if (m_bAfterPrintIned)
            {
                return;
            }
            m_bAfterPrintIned = true;
            // Returns early if BeforePrint never built the page-info list or no values were given.
            if (m_arrPageInfoArray == null || m_sortedOtherValue == null)
            {
                return;
            }
            int i;
            string s;
            string s2;
            int nStartPage;
            foreach (XRPageInfo xpi in m_arrPageInfoArray)
            {
                // For BGBH, the stored value is a pattern: text before PageNumber becomes the
                // prefix of {0}, and a trailing +n sets the start page. For example,
                // "表PageNumber+2" gives the format "表{0}" and StartPage 2. A remainder not
                // starting with + keeps 0, and a non-numeric n makes int.Parse throw.
                if (xpi.Name == "BGBH")
                {
                    i = m_sortedOtherValue.IndexOfKey(xpi.Name);
                    if (i != -1)
                    {
                        s = (string)m_sortedOtherValue.GetByIndex(i);
                        i = s.IndexOf("PageNumber");
                        nStartPage = 0;
                        if (i != -1)
                        {
                            s2 = s.Substring(0, i) + "{0}";
                            s = s.Substring(i + "PageNumber".Length);
                            if (s.Length > 0 && s.StartsWith("+"))
                            {
                                nStartPage = int.Parse(s.TrimStart('+'));
                            }
                        }
                        else
                        {
                            s2 = s;
                        }
                        // An empty format is replaced by a space so the control prints blank.
                        if (s2.Length == 0)
                        {
                            s2 = " ";
                        }
                        xpi.PageInfo = DevExpress.XtraPrinting.PageInfo.Number;
                        xpi.Format = s2;
                        xpi.StartPage = nStartPage;
                    }
                    else
                    {
                        // Without a BGBH value, the control shows a date formatted as a single
                        // space, so nothing visible prints.
                        xpi.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
                        xpi.Format = " ";
                    }
                }
                else if (xpi.Name == "DPHYM")
                {
                    i = m_sortedOtherValue.IndexOfKey(xpi.Name);
                    if (i != -1)
                    {
                        // A DPHYM value is parsed as the start page, and the control shows the
                        // current page as 第{0}页.
                        nStartPage = int.Parse((string)m_sortedOtherValue.GetByIndex(i));
                        xpi.PageInfo = DevExpress.XtraPrinting.PageInfo.NumberOfTotal;
                        xpi.Format = "第{0}页";
                        xpi.StartPage = nStartPage;
                    }
                    else 
                    {
                        // Without a value, the format depends on the built document's page count:
                        // one page or fewer gets a fixed label, while more pages show current and
                        // total.
                        if (PrintingSystem.Document.PageCount <= 1)
                        {
                            xpi.Format = "全页";
                        }
                        else
                        {
                            xpi.Format = "第{0}页共{1}页";
                        }
                    }
                }
            }
        }

     

        private void 成捷迅概预算报表_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (m_bBeforePrintIned)
            {
                return;
            }
            m_bBeforePrintIned = true;
            // A null list or a false flag marks the report invalid. A missing key yields null,
            // which Convert.ToBoolean turns into false.
            m_bValide = m_sortedOtherValue != null && Convert.ToBoolean(m_sortedOtherValue["系统标志"]);
            if (!m_bValide)
            {
                // Applies the shared gray to the report and all three bands.
                BackColor = 页眉.BackColor = 表格明细.BackColor = 页脚.BackColor = m_crBk;
                if (m_sortedOtherValue != null)
                {
                    // Wraps the existing BM entry in fixed text in place, so a label named BM
                    // later shows the wrapped value.
                    m_sortedOtherValue["BM"] = "brareria" + m_sortedOtherValue["BM"] + "演示版";
                }
            }
            // The list is reused or created before the walk fills it, so page-info controls from
            // an earlier pass are not kept.
            if (m_arrPageInfoArray != null)
            {
                m_arrPageInfoArray.Clear();
            }
            else
            {
                m_arrPageInfoArray = new System.Collections.ArrayList();
            }
            // Starts the recursive walk from the report's top-level bands.
            ConvertUnboundValue(XRComponents);
        }
        #endregion

        #region 设计打印机创建对话框事件OnGetPrintDialog
        private void OnGetPrintDialog(object sender, DevExpress.XtraPrinting.GetPrintDialogEventArgs e)
        {
            // Disable the default dialog.
            e.OK = true;

            // The handler marks the event as handled and hands the printing system an
            // AlnoLin.PrintDialog bound to the document being printed. AllowSomePages lets the
            // user choose a page range.
            AlnoLin.PrintDialog dlg = new AlnoLin.PrintDialog();
            e.dlg = dlg;
            dlg.Document = e.PrintDocument;
            dlg.AllowSomePages = true;
        }
        #endregion
	}
}
