using System;

namespace brareria
{
    /// <summary>
    /// 信息改变事件参数
    /// </summary>
    public class RenraTiaInfoChangedArgs : System.EventArgs
    {
        /// <summary>
        /// Stored as given; null is neither checked nor replaced.
        /// </summary>
        string info;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="info"></param>
        public RenraTiaInfoChangedArgs(string info)
        {
            this.info = info;
        }
        /// <summary>
        /// 获取信息
        /// </summary>
        public string Info 
        {
            // Read-only, so handlers cannot change the text they receive.
            get { return info; }
        }
    }
}
