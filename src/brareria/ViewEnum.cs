/*
 * Gives the four 表三甲 views the values 0 to 3, with -1 meaning none. Each alias below carries its
 * view's value, so it compares equal to the main name.
 */
namespace brareria
{
	/// <summary>
	/// 表三甲下表的视图（定额、材料、机械、仪器仪表）。各部分代码对同一视图用了不同的名字，
	/// 每个视图只有一个成员，其余写法都指向它。值为 -1 的请求是工程级命令。
	/// </summary>
	public enum ViewEnum
	{
		/// <summary>未指定视图</summary>
		View_Unknown = -1,
		Unknown = View_Unknown,

		/// <summary>定额视图（主视图）</summary>
		RationTreeView = 0,
		Ration = RationTreeView,
		VE_RATION = RationTreeView,
		IS_MAIN_VIEW = RationTreeView,
		按线路 = RationTreeView,

		/// <summary>材料视图</summary>
		MaterialTreeView = 1,
		Material = MaterialTreeView,
		VE_MATERIAL = MaterialTreeView,
		按材料 = MaterialTreeView,

		/// <summary>机械视图</summary>
		MachineTreeView = 2,
		Machine = MachineTreeView,
		VE_MACHINE = MachineTreeView,
		按费用类别 = MachineTreeView,

		/// <summary>仪器仪表视图</summary>
		ApparatusTreeView = 3,
		VE_APPATATUS = ApparatusTreeView,
		按机架应用 = ApparatusTreeView,
	}
}
