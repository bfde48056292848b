// Stands in for DevExpress's DevExpress.XtraPrinting.Preview (the preview dialog and its tool bar).
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraPrinting.Preview
{
    /// <summary>
    /// Preview tool bar. m_bNeedApply adds an Apply button; pressing it sets m_bApplyClose and
    /// closes the preview, so the caller lays the report out again.
    /// </summary>
    public class PrintPreviewBar : ToolStrip
    {
        public static bool m_bNeedApply;
        public static bool m_bApplyClose;

        internal readonly ToolStripButton PrintButton, PageSetupButton, PrevButton, NextButton, ZoomInButton, ZoomOutButton, FitButton, ApplyButton, CloseButton;
        internal readonly ToolStripLabel PageLabel = new ToolStripLabel();

        internal PrintPreviewBar()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            PrintButton = AddButton("打印(&P)...");
            PageSetupButton = AddButton("页面设置(&U)...");
            Items.Add(new ToolStripSeparator());
            PrevButton = AddButton("上一页");
            NextButton = AddButton("下一页");
            Items.Add(PageLabel);
            Items.Add(new ToolStripSeparator());
            ZoomInButton = AddButton("放大");
            ZoomOutButton = AddButton("缩小");
            FitButton = AddButton("整页");
            Items.Add(new ToolStripSeparator());
            ApplyButton = AddButton("应用(&A)");
            ApplyButton.Visible = m_bNeedApply;
            CloseButton = AddButton("关闭(&C)");
        }

        ToolStripButton AddButton(string text)
        {
            ToolStripButton b = new ToolStripButton(text);
            b.DisplayStyle = ToolStripItemDisplayStyle.Text;
            Items.Add(b);
            return b;
        }
    }

    /// <summary>The preview dialog: one page at a time, drawn by the report's own page renderer.</summary>
    internal class PrintPreviewForm : Form
    {
        readonly XtraReport report;
        readonly PrintPreviewBar bar = new PrintPreviewBar();
        readonly Panel pagePanel = new Panel();
        readonly PictureBox pageBox = new PictureBox();
        int pageIndex;
        float zoom = 1f;
        bool fit = true;

        internal PrintPreviewForm(XtraReport report, string title, Icon icon, bool allowPrint)
        {
            this.report = report;
            Text = title;
            if (icon != null)
                Icon = icon;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(1000, 760);
            KeyPreview = true;
            pagePanel.Dock = DockStyle.Fill;
            pagePanel.AutoScroll = true;
            pagePanel.BackColor = SystemColors.AppWorkspace;
            pageBox.SizeMode = PictureBoxSizeMode.AutoSize;
            pagePanel.Controls.Add(pageBox);
            Controls.Add(pagePanel);
            Controls.Add(bar);
            bar.PrintButton.Enabled = allowPrint;
            bar.PrintButton.Click += delegate { Run(delegate { report.PrintingSystem.PrintWithDialog(this); }); };
            bar.PageSetupButton.Click += delegate { Run(PageSetup); };
            bar.PrevButton.Click += delegate { ShowPage(pageIndex - 1); };
            bar.NextButton.Click += delegate { ShowPage(pageIndex + 1); };
            bar.ZoomInButton.Click += delegate { SetZoom(CurrentZoom * 1.25f); };
            bar.ZoomOutButton.Click += delegate { SetZoom(CurrentZoom / 1.25f); };
            bar.FitButton.Click += delegate { fit = true; ShowPage(pageIndex); };
            bar.ApplyButton.Click += delegate { PrintPreviewBar.m_bApplyClose = true; Close(); };
            bar.CloseButton.Click += delegate { Close(); };
            pagePanel.Resize += delegate { if (fit) ShowPage(pageIndex); };
            KeyDown += OnKeyDown;
            ShowPage(0);
        }

        void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.PageDown) ShowPage(pageIndex + 1);
            else if (e.KeyCode == Keys.PageUp) ShowPage(pageIndex - 1);
            else if (e.KeyCode == Keys.Escape) Close();
        }

        void Run(MethodInvoker action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Zoom 1 = the page at its real size on a 96 dpi screen; fit = whole page in the window.</summary>
        float CurrentZoom
        {
            get
            {
                if (!fit)
                    return zoom;
                SizeF size = report.PrintingSystem.Document.PageSize;
                float f = report.HundredthsInchPerUnit * 0.96f;
                Size client = pagePanel.ClientSize;
                float z = Math.Min((client.Width - 20) / (size.Width * f), (client.Height - 20) / (size.Height * f));
                return Math.Max(0.1f, z);
            }
        }

        void SetZoom(float z)
        {
            fit = false;
            zoom = Math.Max(0.1f, Math.Min(8f, z));
            ShowPage(pageIndex);
        }

        void ShowPage(int index)
        {
            int count = report.PrintingSystem.Document.PageCount;
            pageIndex = Math.Max(0, Math.Min(count - 1, index));
            bar.PageLabel.Text = string.Format("第 {0}/{1} 页", pageIndex + 1, count);
            bar.PrevButton.Enabled = pageIndex > 0;
            bar.NextButton.Enabled = pageIndex < count - 1;
            Image old = pageBox.Image;
            pageBox.Image = count == 0 ? null : RenderPage(report, pageIndex, CurrentZoom);
            if (old != null)
                old.Dispose();
            pageBox.Location = new Point(Math.Max(10, (pagePanel.ClientSize.Width - pageBox.Width) / 2), 10);
        }

        /// <summary>The page as a bitmap at 96 dpi times zoom.</summary>
        internal static Bitmap RenderPage(XtraReport report, int pageIndex, float zoom)
        {
            SizeF size = report.PrintingSystem.Document.PageSize;
            float scale = report.HundredthsInchPerUnit * 0.96f * zoom;
            Bitmap bmp = new Bitmap(Math.Max(1, (int)(size.Width * scale)), Math.Max(1, (int)(size.Height * scale)));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                PageRenderer.Draw(g, report, pageIndex, scale, zoom, zoom, PointF.Empty);
                g.DrawRectangle(Pens.Gray, 0, 0, bmp.Width - 1, bmp.Height - 1);
            }
            return bmp;
        }

        /// <summary>Margins (millimetres) and orientation chosen here go back to the report, which is laid out again.</summary>
        void PageSetup()
        {
            // Report units per millimetre.
            float perMM = 100f / 25.4f / report.HundredthsInchPerUnit;
            Margins m = report.Margins;
            int[] old = { m.Left, m.Right, m.Top, m.Bottom };
            string[] names = { "左边距", "右边距", "上边距", "下边距" };
            NumericUpDown[] boxes = new NumericUpDown[4];
            using (Form dlg = new Form())
            {
                dlg.Text = "页面设置";
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.MinimizeBox = dlg.MaximizeBox = dlg.ShowInTaskbar = false;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ClientSize = new Size(260, 210);
                for (int i = 0; i < 4; i++)
                {
                    Label label = new Label();
                    label.Text = names[i] + "(毫米):";
                    label.SetBounds(12, 14 + i * 30, 110, 20);
                    boxes[i] = new NumericUpDown();
                    boxes[i].DecimalPlaces = 1;
                    boxes[i].Maximum = 200;
                    boxes[i].Value = (decimal)Math.Round(old[i] / perMM, 1);
                    boxes[i].SetBounds(130, 12 + i * 30, 110, 20);
                    dlg.Controls.Add(label);
                    dlg.Controls.Add(boxes[i]);
                }
                CheckBox landscape = new CheckBox();
                landscape.Text = "横向";
                landscape.Checked = report.Landscape;
                landscape.SetBounds(12, 134, 200, 22);
                Button ok = new Button();
                ok.Text = "确定";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(84, 172, 80, 26);
                Button cancel = new Button();
                cancel.Text = "取消";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(170, 172, 80, 26);
                dlg.Controls.AddRange(new Control[] { landscape, ok, cancel });
                dlg.AcceptButton = ok;
                dlg.CancelButton = cancel;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                int[] now = new int[4];
                for (int i = 0; i < 4; i++)
                    now[i] = boxes[i].Value == (decimal)Math.Round(old[i] / perMM, 1) ? old[i] : (int)Math.Round((float)boxes[i].Value * perMM);
                m.Left = now[0];
                m.Right = now[1];
                m.Top = now[2];
                m.Bottom = now[3];
                report.Landscape = landscape.Checked;
            }
            report.CreateDocument();
            ShowPage(pageIndex);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && pageBox.Image != null)
                pageBox.Image.Dispose();
            base.Dispose(disposing);
        }
    }
}
