/*
 * A numeric input that enables the fee form's Apply and OK buttons on any text or value change,
 * and offers a pop-up list of preset rates. A right-click or Ctrl+Enter calls PopupMenu. When
 * DescName is set, PopupMenu fills a fresh menu from the rows that CCreateMenuDataTable returns
 * for DescName and the shared query condition, then shows it under the control. Choosing an item
 * writes its decimal rate into Value.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace brareria
{
    public class QuameDexNumericUpDown : System.Windows.Forms.NumericUpDown, IDoApply
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Static, so one condition is shared by every instance. Setting it to null makes
        /// GetMenuItems return an empty menu, and then no popup appears.
        /// </summary>
        static internal CGetFeeCondition m_clsQueryCondition = new CGetFeeCondition();
        //子目名称
        private string m_strDescName = "";
        /// <summary>
        /// An empty or all-blank name disables the rate popup.
        /// </summary>
        public string DescName
        {
            get { return m_strDescName; }
            set { m_strDescName = value; }
        }
        //弹出菜单
        private ContextMenu m_menu = new ContextMenu();
        public QuameDexNumericUpDown()
            : base()
        {
            InitializeComponent();
            // m_menu stays empty. The rate list is a separate ContextMenu built on each PopupMenu
            // call.
            this.ContextMenu = m_menu;
        }

        private void InitializeComponent()
        {
            // 
            // QuameDexNumericUpDown
            // 
            this.Name = "QuameDexNumericUpDown";
            this.Size = new System.Drawing.Size(256, 112);
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region IDoApply 成员
        public void SetChange()
        {
            Form frm = this.FindForm();
            if ((frm != null) && (frm is FeeControlMainFrm))
            {
                (frm as FeeControlMainFrm).buttonApply.Enabled = true;
                (frm as FeeControlMainFrm).buttonOK.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Keystrokes in the text part count as changes before the value is committed.
        /// </summary>
        protected override void OnTextBoxTextChanged(object source, EventArgs e)
        {
            SetChange();
            base.OnTextBoxTextChanged(source, e);
        }


        protected override void OnValueChanged(EventArgs e)
        {
            SetChange();
            base.OnValueChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Ctrl+Enter is the keyboard route to the same rate menu. The base handler still runs
            // afterwards.
            if ((e.Control)
                && (e.KeyCode == Keys.Enter)
                )
            {
                PopupMenu();
            }
            base.OnKeyDown(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
                PopupMenu();
            base.OnMouseUp(e);
        }

        private void PopupMenu()
        {
            if (m_strDescName.Trim().Length > 0)
            {
                ContextMenu objMenu = new ContextMenu();
                // Client coordinates: the menu opens just below the bottom edge, 3 pixels left of
                // the control. For a height of 20 this is (-3, 18).
                System.Drawing.Point p = new System.Drawing.Point(0 - 3, this.Height - 2);

                GetMenuItems(objMenu);
                // The menu is empty when no rows matched or when building it threw.
                if (objMenu.MenuItems.Count > 0)
                {
                    SendKeys.Send("{DOWN}");
                    objMenu.Show(this, p);
                }
            }
        }
        private void GetMenuItems(ContextMenu menu)
        {
            try
            {
                menu.MenuItems.Clear();
                if (m_clsQueryCondition == null)
                    return;

                CCreateMenuDataTable clsTemp = new CCreateMenuDataTable();
                // Layout: a separator, the first row as the default item, a separator only if more
                // rows follow, the remaining rows, and a closing separator. For example, 3 rows
                // give 6 items (-, r0, -, r1, r2, -), and 1 row gives 3 items.
                System.Data.DataRow[] objRows = clsTemp.GetMenuDataTable(m_strDescName, m_clsQueryCondition);
                if (objRows.Length > 0)
                {
                    MenuItemEx objMenu = new MenuItemEx();
                    objMenu.Text = "-";
                    menu.MenuItems.Add(objMenu);

                    objMenu = new MenuItemEx();
                    objMenu.Text = objRows[0]["提示文字"].ToString();
                    // decimal.Parse reads the rate text with the current culture. Text it cannot
                    // parse throws and lands in the catch below.
                    objMenu.Tag = decimal.Parse(objRows[0]["费率值"].ToString());
                    objMenu.Click += new EventHandler(MenuClick);
                    objMenu.DefaultItem = true;
                    menu.MenuItems.Add(objMenu);

                    if (objRows.Length > 1)
                    {
                        objMenu = new MenuItemEx();
                        objMenu.Text = "-";
                        menu.MenuItems.Add(objMenu);

                        for (int i = 1; i < objRows.Length; i++)
                        {
                            objMenu = new MenuItemEx();
                            objMenu.Text = objRows[i]["提示文字"].ToString();
                            objMenu.Tag = decimal.Parse(objRows[i]["费率值"].ToString());
                            objMenu.Click += new EventHandler(MenuClick);
                            menu.MenuItems.Add(objMenu);
                        }
                    }
                    objMenu = new MenuItemEx();
                    objMenu.Text = "-";
                    menu.MenuItems.Add(objMenu);
                }
            }
            catch
            {
                // Any failure here, such as a query error, a missing column or a bad rate, clears
                // the menu so a partial list is never shown.
                menu.MenuItems.Clear();
            }
        }

        private void MenuClick(object sender, EventArgs e)
        {
            // Choosing the rate already in Value does nothing. A rate outside Minimum..Maximum
            // makes the Value setter throw.
            if (!this.Value.Equals((decimal)((MenuItemEx)sender).Tag))
            {
                this.Value = (decimal)((MenuItemEx)sender).Tag;
                // OnValueChanged is called with null args, so overrides and subscribers must
                // tolerate a null EventArgs.
                OnValueChanged(null);
            }
        }
    }

    /// <summary>
    /// A MenuItem that carries an arbitrary object. In this file that object is always the boxed
    /// decimal rate that MenuClick unboxes.
    /// </summary>
    internal class MenuItemEx : MenuItem
    {
        private object m_Tag;
        public MenuItemEx()
            : base()
        {
        }
        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }
    }
}
