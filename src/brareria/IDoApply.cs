using System;

namespace brareria
{
	/// <summary>
	/// 取费控制窗口中的输入控件：数据改变时通知窗口（使“应用”“确定”可用）
	/// </summary>
	public interface IDoApply
	{
		/// <summary>
		/// 系统数据改变，接口处理
		/// </summary>
		void SetChange();
	}
}
