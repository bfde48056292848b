namespace brareria
{
	/// <summary>
	/// 项目树中单项工程节点的图标（imageList_LeftUpTree 的序号）。
	/// </summary>
	public enum 管理树中相关项目图标
	{
		已经存在的项目图标 = 3,
		当前图标 = 4
	}
}
