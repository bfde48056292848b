using System;
using System.Windows.Forms;

namespace brareria
{
    /// <summary>
    /// 主TabControl序号改变事件参数
    /// </summary>
    public class GARLETORMainTabIndexChanged : System.EventArgs
    {
        /// <summary>
        /// Index of the tab being switched to, fixed at construction.
        /// </summary>
        int indexNew;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="indNew"></param>
        public GARLETORMainTabIndexChanged(int indNew)
        {
            indexNew = indNew;
        }
        /// <summary>
        /// 获取新序号
        /// </summary>
        public int NewIndex 
        {
            get { return indexNew; }
        }
    }
}
