/*
 * Menu items draw themselves, with a 24-pixel image column on the left. An item made from a
 * Command mirrors it: Changed keeps Enabled and Checked in step, a click calls Execute, and
 * opening a sub-menu calls Update on each child's command so that its state is fresh before it is
 * drawn. Highlighting an item sends the command's hint to the enclosing CoolMainMenu. Measuring
 * and drawing handle three cases: separators ("-"), top-level items on the menu bar, which show
 * only centred text, and drop-down items with an image, text and a right-aligned shortcut.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace brareria.GARLETORCommonBFrm
{
	/// <summary>
	/// Owner-drawn menu item with an image beside its text. Made from a command it shows the
	/// command's text, image, shortcut and hint, executes the command when clicked and follows
	/// its Enabled/Selected; before its sub-menu opens it has the commands of its sub-items
	/// updated.
	/// </summary>
	public class CoolMenuItem : MenuItem
	{
		private const int IMAGE_SIZE = 16;
		/// <summary>
		/// The 16-pixel image plus 8 pixels, so the image sits 4 pixels in from the left edge (see
		/// rcImage).
		/// </summary>
		private const int IMAGE_MARGIN = IMAGE_SIZE + 8;	// 左侧图像栏宽度
		private const int SEPARATOR_HEIGHT = 8;

		private Command m_command = null;
		private Image m_image = null;

		/// <summary>
		/// A menu item for a command.
		/// </summary>
		public CoolMenuItem(Command command)
		{
			m_command = command;
			this.OwnerDraw = true;
			this.Text = command.Text;
			this.Shortcut = command.Shortcut;
			m_image = command.Image;
			SyncWithCommand();
			// The sync above covers the state at creation; this handler keeps the item in step
			// with later changes.
			command.Changed += new EventHandler(this.command_Changed);
		}

		/// <summary>
		/// A plain item with this text ("-" makes a separator).
		/// </summary>
		public CoolMenuItem(string text)
		{
			this.OwnerDraw = true;
			this.Text = text;
		}

		/// <summary>
		/// A copy of a menu item: its text, shortcut, sub-items and handlers.
		/// </summary>
		public CoolMenuItem(MenuItem menuItem)
		{
			// OwnerDraw is set after CloneMenu so the value copied from the source item cannot
			// turn owner drawing off. The copy has no command and no image.
			this.CloneMenu(menuItem);
			this.OwnerDraw = true;
		}

		/// <summary>
		/// The owner-drawn copy of a menu item.
		/// </summary>
		public static CoolMenuItem Load(MenuItem menuItem)
		{
			return new CoolMenuItem(menuItem);
		}

		/// <summary>菜单项左侧的图像</summary>
		public Image Image
		{
			get { return m_image; }
			set { m_image = value; }
		}

		/// <summary>菜单项所执行的命令（没有则为 null）</summary>
		public Command Command
		{
			get { return m_command; }
		}

		private void command_Changed(object sender, EventArgs e)
		{
			SyncWithCommand();
		}

		private void SyncWithCommand()
		{
			this.Enabled = m_command.Enabled;
			this.Checked = m_command.Selected;
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// Execute runs the update handler first and then the execute handler only if the
			// command is still enabled, so an item whose enabled state is stale does nothing.
			if (m_command != null)
				m_command.Execute();
		}

		protected override void OnPopup(EventArgs e)
		{
			base.OnPopup(e);
			// Items without a command are skipped. The others get Enabled and Checked from the
			// program's state as it is when the sub-menu opens.
			foreach (MenuItem item in this.MenuItems)
			{
				CoolMenuItem coolItem = item as CoolMenuItem;
				if (coolItem != null && coolItem.m_command != null)
					coolItem.m_command.Update();
			}
		}

		protected override void OnSelect(EventArgs e)
		{
			base.OnSelect(e);
			CoolMainMenu mainMenu = this.GetMainMenu() as CoolMainMenu;
			// An item without a command passes null, and the panel then shows empty text.
			if (mainMenu != null)
				mainMenu.ShowHint(m_command != null ? m_command.Hint : null);
		}

		private bool IsSeparator
		{
			get { return this.Text == "-"; }
		}

		private bool IsTopLevel
		{
			get { return this.Parent is MainMenu; }
		}

		private string ShortcutText
		{
			get
			{
				if (this.Shortcut == Shortcut.None || !this.ShowShortcut)
					return "";
				// Shortcut values share their bits with Keys, so the Keys converter yields display
				// text such as "Ctrl+S".
				return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)this.Shortcut);
			}
		}

		private static StringFormat MakeFormat(StringAlignment alignment)
		{
			StringFormat format = new StringFormat();
			// Show hides the '&' of the menu text and underlines the access key that follows it.
			format.HotkeyPrefix = HotkeyPrefix.Show;
			format.LineAlignment = StringAlignment.Center;
			format.Alignment = alignment;
			return format;
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem(e);
			if (IsSeparator)
			{
				e.ItemHeight = SEPARATOR_HEIGHT;
				e.ItemWidth = IMAGE_MARGIN;
				return;
			}

			Font font = SystemInformation.MenuFont;
			using (StringFormat format = MakeFormat(StringAlignment.Near))
			{
				SizeF sizeText = e.Graphics.MeasureString(this.Text, font, PointF.Empty, format);
				if (IsTopLevel)
				{
					e.ItemWidth = (int)Math.Ceiling(sizeText.Width);
					e.ItemHeight = SystemInformation.MenuHeight;
					return;
				}
				SizeF sizeShortcut = e.Graphics.MeasureString(ShortcutText, font);
				// Example: text 60.3 px and shortcut 40.2 px give Ceiling(100.5) = 101, so the
				// width is 24 + 101 + 48 = 173. The 48 leaves a gap between the text and the
				// shortcut.
				e.ItemWidth = IMAGE_MARGIN + (int)Math.Ceiling(sizeText.Width + sizeShortcut.Width) + 48;
				// At least 22 pixels, which leaves 3 pixels above and below a 16-pixel image.
				e.ItemHeight = Math.Max(IMAGE_SIZE + 6, SystemInformation.MenuHeight);
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			Graphics g = e.Graphics;
			Rectangle bounds = e.Bounds;
			// A disabled item is never drawn highlighted, even under the mouse.
			bool bSelected = (e.State & (DrawItemState.Selected | DrawItemState.HotLight)) != 0 && this.Enabled;

			using (Brush back = new SolidBrush(bSelected ? SystemColors.Highlight : SystemColors.Menu))
			{
				g.FillRectangle(back, bounds);
			}

			if (IsSeparator)
			{
				int y = bounds.Top + bounds.Height / 2;
				g.DrawLine(SystemPens.ControlDark, bounds.Left + IMAGE_MARGIN, y, bounds.Right - 2, y);
				g.DrawLine(SystemPens.ControlLightLight, bounds.Left + IMAGE_MARGIN, y + 1, bounds.Right - 2, y + 1);
				return;
			}

			Color colorText = !this.Enabled ? SystemColors.GrayText
				: (bSelected ? SystemColors.HighlightText : SystemColors.MenuText);
			Font font = SystemInformation.MenuFont;

			if (IsTopLevel)
			{
				using (StringFormat format = MakeFormat(StringAlignment.Center))
				using (Brush brush = new SolidBrush(colorText))
				{
					g.DrawString(this.Text, font, brush, bounds, format);
				}
				return;
			}

			// Example: in a 22-pixel-high item the image lands at (Left + 4, Top + 3).
			Rectangle rcImage = new Rectangle(bounds.Left + (IMAGE_MARGIN - IMAGE_SIZE) / 2,
				bounds.Top + (bounds.Height - IMAGE_SIZE) / 2, IMAGE_SIZE, IMAGE_SIZE);
			if (m_image != null)
			{
				if (this.Enabled)
					g.DrawImage(m_image, rcImage);
				else
					ControlPaint.DrawImageDisabled(g, m_image, rcImage.X, rcImage.Y, SystemColors.Menu);
				// A checked item that has an image gets a frame one pixel outside the image
				// instead of a checkmark.
				if (this.Checked)
					g.DrawRectangle(SystemPens.Highlight, Rectangle.Inflate(rcImage, 1, 1));
			}
			else if (this.Checked)
			{
				ControlPaint.DrawMenuGlyph(g, rcImage, MenuGlyph.Checkmark);
			}

			Rectangle rcText = new Rectangle(bounds.Left + IMAGE_MARGIN, bounds.Top,
				bounds.Width - IMAGE_MARGIN - 16, bounds.Height);
			using (Brush brush = new SolidBrush(colorText))
			{
				using (StringFormat format = MakeFormat(StringAlignment.Near))
				{
					g.DrawString(this.Text, font, brush, rcText, format);
				}
				using (StringFormat format = MakeFormat(StringAlignment.Far))
				{
					g.DrawString(ShortcutText, font, brush, rcText, format);
				}
			}
		}
	}
}
