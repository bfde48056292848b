using System;
using System.Reflection;
using System.Windows.Forms;

namespace brareria
{
	/// <summary>
	/// 窗口消息
	/// </summary>
	public enum Msgs
	{
		WM_SETREDRAW = 0x000B,
		WM_KEYDOWN = 0x0100,
	}

	/// <summary>
	/// Window-message helpers. A message goes to the window procedure of the control that owns the
	/// handle, so a control handles a sent key or a posted message of its own as if it came from
	/// the system.
	/// </summary>
	public sealed class User32
	{
		private const int ES_NUMBER = 0x2000;	// 编辑框只接受数字

		private static readonly MethodInfo s_wndProc = typeof(Control).GetMethod("WndProc",
			BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(Message).MakeByRefType() }, null);

		private User32()
		{
		}

		private static void Deliver(Control ctrl, Message m)
		{
			s_wndProc.Invoke(ctrl, new object[] { m });
		}

		/// <summary>
		/// 向窗口发送消息，处理完后返回
		/// </summary>
		public static void SendMessage(IntPtr hWnd, Msgs msg, uint wParam, int lParam)
		{
			Control ctrl = Control.FromHandle(hWnd);
			if (ctrl != null)
			{
				Deliver(ctrl, Message.Create(hWnd, (int)msg, new IntPtr((long)wParam), new IntPtr(lParam)));
			}
		}

		/// <summary>
		/// 将消息放入窗口的消息队列，立即返回
		/// </summary>
		public static void PostMessage(IntPtr hWnd, Msgs msg, int wParam, int lParam)
		{
			Control ctrl = Control.FromHandle(hWnd);
			if (ctrl != null)
			{
				Message m = Message.Create(hWnd, (int)msg, new IntPtr(wParam), new IntPtr(lParam));
				ctrl.BeginInvoke(new MethodInvoker(delegate { Deliver(ctrl, m); }));
			}
		}

		/// <summary>
		/// 打开或关闭控件的重画（WM_SETREDRAW）
		/// </summary>
		public static void SetRedraw(Control ctrl, bool bRedraw)
		{
			SendMessage(ctrl.Handle, Msgs.WM_SETREDRAW, bRedraw ? 1u : 0u, 0);
		}

		/// <summary>
		/// 去掉和加上窗口风格。The programs change only ES_NUMBER of an edit box: with it the box
		/// takes digits only.
		/// </summary>
		public static void ModifyStyle(IntPtr hWnd, int nRemove, int nAdd)
		{
			TextBoxBase box = Control.FromHandle(hWnd) as TextBoxBase;
			if (box == null)
				return;
			if ((nRemove & ES_NUMBER) != 0)
				box.KeyPress -= new KeyPressEventHandler(NumberOnly_KeyPress);
			if ((nAdd & ES_NUMBER) != 0)
			{
				box.KeyPress -= new KeyPressEventHandler(NumberOnly_KeyPress);
				box.KeyPress += new KeyPressEventHandler(NumberOnly_KeyPress);
			}
		}

		private static void NumberOnly_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
				e.Handled = true;
		}
	}
}
