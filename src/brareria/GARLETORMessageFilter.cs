/*
 * An application message filter that lets subscribers react to Ctrl+CapsLock and decide, through
 * the event's Cancel flag, whether that keystroke is swallowed; every other message passes through
 * untouched.
 */
using System.Windows.Forms;

namespace brareria
{
    /// <summary>
    /// 消息过滤器：负责控制焦点在控件之间的跳动
    /// </summary>
    public class GARLETORMessageFilter : IMessageFilter
    {
        #region ControlFocusHandler
        public class GARLETORMessageEvent
        {
            public bool Cancel
            {
                get { return m_bCancel; }
                set { m_bCancel = value; }
            }
            /// <summary>
            /// Defaults to false, so with no subscriber the keystroke is passed on.
            /// </summary>
            private bool m_bCancel = false;
        }

        public delegate void GARLETORControlFocusChangedHandler(object sender, GARLETORMessageEvent e);

        private GARLETORControlFocusChangedHandler OnGARLETORControlFocusChangedHandler;
        /// <summary>
        /// Subscriptions go into the private delegate field that PreFilterMessage invokes.
        /// </summary>
        public event GARLETORControlFocusChangedHandler FocusChangerHandler
        {
            add
            {
                OnGARLETORControlFocusChangedHandler += value;
            }
            remove
            {
                OnGARLETORControlFocusChangedHandler -= value;
            }
        }
        #endregion

        public bool PreFilterMessage(ref Message msg)
        {
            // Masking with Keys.KeyCode strips the modifier bits, so only the key code is
            // compared.
            Keys key = (Keys)(msg.WParam.ToInt32() & (int)Keys.KeyCode);
            if (msg.Msg == 0x100 || msg.Msg == 0x101) //0x100 0x101 分别为系统发送的消息WM_KEYDOWN和WM_KEYUP
            {
                if (msg.Msg == 0x100 && key == Keys.CapsLock && (Control.ModifierKeys & Keys.Control) != 0) //Control.ModifierKeys & Keys.Control)!=0 表示按下Ctrl
                {
                    GARLETORMessageEvent e = new GARLETORMessageEvent();
                    if (OnGARLETORControlFocusChangedHandler != null)
                    {
                        OnGARLETORControlFocusChangedHandler(this, e);
                    }
                    // Returning true removes the message before it is dispatched to any control.
                    return e.Cancel; //返回事件参数的Cancel属性
                }
            }
            return false;
        }

    }
}
