using System;

namespace brareria
{
	/// <summary>
	/// GARLETORTabCtrl 切换页签前的事件参数，处理者置 Cancel 可取消切换
	/// </summary>
	public class GARLETORTabIndexChangedArgs : System.EventArgs
	{
		/// <summary>
		/// 要切换到的页签序号
		/// </summary>
		private int indexNew;
		private bool bCancel;

		public GARLETORTabIndexChangedArgs(int indNew, bool cancel)
		{
			indexNew = indNew;
			bCancel = cancel;
		}

		/// <summary>
		/// 是否取消切换
		/// </summary>
		public bool Cancel
		{
			get { return bCancel; }
			set { bCancel = value; }
		}
	}
}
