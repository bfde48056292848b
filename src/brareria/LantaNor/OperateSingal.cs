/*
 * Keeps one flag and two events so that table processing can announce its start and its end.
 * BeginOperate sets the flag before raising its event, and OperateEnded clears it before raising
 * its own, so handlers already see the new state.
 */
using System;

namespace brareria.LantaNor
{
    /// <summary>
    /// 表格重算的处理信号。BeginOperate 通知开始处理一张表格，OperateEnded 通知处理完成；
    /// 两个事件都带 QuameDexTableEventArgs（表格项与是否继续处理后续表格）。
    /// 开始后到结束前 IsOperating 为 true，处理失败没有通知结束时它仍为 true。
    /// </summary>
    public class OperateSingal
    {
        /// <summary>
        /// Handlers get plain EventArgs, but both raise sites pass a QuameDexTableEventArgs, so a
        /// handler casts to reach the table item and the continue flag.
        /// </summary>
        public delegate void BeginningOperate(object sender, EventArgs e);
        public delegate void OperatingEnded(object sender, EventArgs e);

        public event BeginningOperate OnBeginningOperate;
        public event OperatingEnded OnOperatingEnded;

        /// <summary>
        /// Starts false; only BeginOperate, OperateEnded and Reset change it.
        /// </summary>
        private bool m_bOperating;

        public OperateSingal()
        {
        }

        /// <summary>
        /// 是否有表格正在处理（已开始而未结束）
        /// </summary>
        public bool IsOperating
        {
            get
            {
                return m_bOperating;
            }
        }

        /// <summary>
        /// 清除处理状态
        /// </summary>
        public void Reset()
        {
            // Clears the flag without raising OnOperatingEnded, for a run that never reached
            // OperateEnded.
            m_bOperating = false;
        }

        /// <summary>
        /// 开始处理表格 request，bContinue 为 true 时处理完后继续处理后续表格。
        /// </summary>
        public void BeginOperate(TREEITEMDATA request, bool bContinue)
        {
            m_bOperating = true;
            // With no subscriber the event is skipped and no argument object is made.
            if (OnBeginningOperate != null)
            {
                OnBeginningOperate(this, new QuameDexTableEventArgs(request, bContinue));
            }
        }

        /// <summary>
        /// 表格 request 已处理完成。
        /// </summary>
        public void OperateEnded(TREEITEMDATA request, bool bContinue)
        {
            m_bOperating = false;
            if (OnOperatingEnded != null)
            {
                OnOperatingEnded(this, new QuameDexTableEventArgs(request, bContinue));
            }
        }
    }
}
