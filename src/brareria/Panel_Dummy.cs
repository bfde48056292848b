/*
 * Shows a title banner, a website link and a box of news links read from an XML file in the
 * software folder. On load, the title and the link come from global and OEM settings. Unless the
 * build is OEM, the news is read into a static DataSet, and Load新闻Data builds one LinkLabel per
 * row. It then resizes the box around those labels, keeping the box's right edge fixed. Clicking a
 * news link finds its row by ID, and the timer makes highlighted links blink.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// Panel_Dummy 的摘要说明。
	/// </summary>
	public class Panel_Dummy : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label_Company;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.LinkLabel linkLabelSrc;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Timer timerFlush;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Labels whose row has "突出显示" set; timerFlush_Tick toggles them, and Load新闻Data clears and
		/// refills the list on every call.
		/// </summary>
		System.Collections.ArrayList m_arr=new System.Collections.ArrayList();

		public Panel_Dummy()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label_Company = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.linkLabelSrc = new System.Windows.Forms.LinkLabel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.timerFlush = new System.Windows.Forms.Timer(this.components);
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_Company
			// 
			this.label_Company.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label_Company.Font = new System.Drawing.Font("隶书", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label_Company.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label_Company.Location = new System.Drawing.Point(24, 224);
			this.label_Company.Name = "label_Company";
			this.label_Company.Size = new System.Drawing.Size(776, 40);
			this.label_Company.TabIndex = 1;
			this.label_Company.Text = "成捷迅通信工程概预算2008专业版";
			this.label_Company.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// linkLabel1
			// 
			this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Font = new System.Drawing.Font("宋体", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.linkLabel1.Location = new System.Drawing.Point(512, 264);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(144, 22);
			this.linkLabel1.TabIndex = 2;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "www.budgetsoft.example";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// linkLabelSrc
			// 
			this.linkLabelSrc.AutoSize = true;
			this.linkLabelSrc.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.linkLabelSrc.Location = new System.Drawing.Point(16, 24);
			this.linkLabelSrc.Name = "linkLabelSrc";
			this.linkLabelSrc.Size = new System.Drawing.Size(197, 14);
			this.linkLabelSrc.TabIndex = 3;
			this.linkLabelSrc.TabStop = true;
			this.linkLabelSrc.Text = "linkLabel2saASasASasASasASasAS";
			this.linkLabelSrc.Visible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.linkLabelSrc});
			this.groupBox1.Location = new System.Drawing.Point(448, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(352, 128);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "成捷迅新闻速递(点击查看)";
			// 
			// timerFlush
			// 
			this.timerFlush.Interval = 300;
			this.timerFlush.Tick += new System.EventHandler(this.timerFlush_Tick);
			// 
			// Panel_Dummy
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1,
																		  this.linkLabel1,
																		  this.label_Company});
			this.Name = "Panel_Dummy";
			this.Size = new System.Drawing.Size(816, 304);
			this.Load += new System.EventHandler(this.Panel_Dummy_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void Panel_Dummy_Load(object sender, System.EventArgs e)
		{
			this.label_Company.Text=GlobalVariant.TitleString;
			
			if(GlobalVariant.m_bTrueNetVersionProject)
			{
				this.label_Company.Text+="网络版";
			}
			else
			{
				this.label_Company.Text+="专业版";
			}
			
			if(!Utility.OEM.OEMVersion)
			{
				this.Load新闻Data(false);
			}
			else
			{
				this.groupBox1.Visible=false;
			}
			if(Utility.OEM.WebSite!=null)
			{
				this.linkLabel1.Text=Utility.OEM.WebSite;
			}		
			else
			{
				this.linkLabel1.Visible=false;
			}
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens Utility.OEM.WebStartPage, a separate setting from the WebSite text shown on
			// the label.
			System.Diagnostics.Process.Start(Utility.OEM.WebStartPage);
		}

		/// <summary>
		/// Static, so every instance shares one cached copy of the XML; it is read only while null
		/// or when bReLoad is true.
		/// </summary>
		static System.Data.DataSet m_ds=null;
		public void Load新闻Data(bool bReLoad)
		{
			try
			{
				this.timerFlush.Enabled=false;
				this.groupBox1.Visible=false;
				this.groupBox1.Controls.Clear();
				this.m_arr.Clear();

				if(bReLoad && m_ds!=null)
				{
					m_ds.Dispose();
					m_ds=null;			
				}
				if(m_ds==null)
				{
					m_ds=new System.Data.DataSet();
					// If the file is missing or unreadable, the set is dropped and the method
					// returns with the box hidden and the timer off, so the next call reads the
					// file again.
					try
					{
						m_ds.ReadXml(Utility.SoftPath+"\\CJX新闻.XML");
					}
					catch
					{
						m_ds.Dispose();
						m_ds=null;			
						return;
					}
				}
				Point ptStart=linkLabelSrc.Location;	
				int nWidthMax=0;
				int nHeightTotal=0;
				int nSpacWidth=8;
				bool bModify=false;
				foreach(System.Data.DataRow r in m_ds.Tables[0].Rows)
				{
					System.Windows.Forms.LinkLabel ll=new System.Windows.Forms.LinkLabel();
					ll.AutoSize=true;
					ll.Text=r["描述"].ToString().Trim();
					ll.Location=new Point(ptStart.X, ptStart.Y);	
					ll.LinkClicked+=new LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
					ll.Tag=System.Convert.ToInt32(r["ID"]);
					if(System.Convert.ToBoolean(r["突出显示"]))
					{
						m_arr.Add(ll);
					}
					try
					{
						string sColorDesc=r["颜色"].ToString();
						// Converts a colour name or value with the Color type converter; a blank
						// or unparsable value throws and the label keeps its default link colour.
						Color c=(Color)System.ComponentModel.TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(sColorDesc);
						ll.LinkColor=c;					
					}
					catch{}
					this.groupBox1.Controls.Add(ll);
					int nHeight=ll.Size.Height+nSpacWidth;
					ptStart.Y+=nHeight;
					nHeightTotal+=nHeight;
					nWidthMax=Math.Max(nWidthMax, ll.Size.Width);

					try
					{
						// Only on a reload, a row marked "立即显示" shows its message once. The flag
						// is then cleared in the row and bModify causes the file to be rewritten
						// below, so later reloads do not show the popup again.
						if(bReLoad &&System.Convert.ToBoolean(r["立即显示"]))
						{
							bModify=true;
							r["立即显示"]=false;
							r.AcceptChanges();
						
							MessageBox.Show(this, r["信息"].ToString(), ll.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}						
					}
					catch{}					
				}
				this.groupBox1.Visible=this.groupBox1.Controls.Count>0;
				if(this.groupBox1.Visible==false)
					return;

				// Maps the hidden template label's position from group box to panel coordinates to
				// get the margins. Example: margins 16 and 24, widest label 200, three rows of
				// height 12 give nHeightTotal 60. Width is then 16*2+200=232 and height
				// 24*2+60-8-10=90, and with the right edge at 800 the box moves to X=568.
				ptStart=this.PointToClient(groupBox1.PointToScreen(this.linkLabelSrc.Location));
				int nLeftMargin=ptStart.X-this.groupBox1.Location.X;
				int nTopMargin=ptStart.Y-this.groupBox1.Location.Y;
				Point ptRight=new Point(this.groupBox1.Location.X+this.groupBox1.Size.Width, this.groupBox1.Location.Y);
				int nWidth=nLeftMargin*2+nWidthMax;
				int nSize=nTopMargin*2+nHeightTotal-nSpacWidth-10;			
				this.groupBox1.Location=new Point(ptRight.X-nWidth, ptRight.Y);
				this.groupBox1.Size=new Size(nWidth, nSize);

				this.timerFlush.Enabled=this.m_arr.Count>0;
				if(bModify)
					m_ds.WriteXml(Utility.SoftPath+"\\CJX新闻.XML");
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		private void linkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Windows.Forms.LinkLabel l=sender as System.Windows.Forms.LinkLabel;
				// Matches rows by the ID stored in the label's Tag. A non-empty "网址" is opened and
				// the loop moves on to the next match; otherwise a non-empty "信息" is shown and the
				// loop stops. Errors are swallowed.
				foreach(System.Data.DataRow r in m_ds.Tables[0].Select("ID="+l.Tag))
				{
					object o=r["网址"];
					if(o!=null && o!=System.DBNull.Value)
					{
						string s=o.ToString().Trim();
						if(s.Length>0)
						{
							System.Diagnostics.Process.Start(s);			
							continue;
						}
					}				
					o=r["信息"];
					if(o==null || o==System.DBNull.Value)
						break;
					string sInfo=o.ToString().Trim();				
					if(sInfo.Length<=0)
						break;
					MessageBox.Show(this, sInfo, l.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
				}
			}
			catch
			{
			}
		}

		private void timerFlush_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped while its interval changes. The highlighted labels toggle
			// together and b takes the last one's new state, so visible labels stay 4 s and hidden
			// ones 0.1 s, giving a short blink.
			this.timerFlush.Enabled=false;
			bool b=false;
			foreach(System.Windows.Forms.LinkLabel l in m_arr)
			{
				l.Visible=!l.Visible;			
				b=l.Visible;
			}
			this.timerFlush.Interval=b?4000:100;
			this.timerFlush.Enabled=true;
		}
	}
}
