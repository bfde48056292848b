namespace brareria
{
	/// <summary>
	/// 工程主类（工程归类码 / 100）
	/// </summary>
	public enum Enum_工程类别
	{
		/// <summary>通信线路工程</summary>
		LINE = 1,
		/// <summary>通信设备安装工程</summary>
		INSTALL = 2,
		/// <summary>邮政设备安装工程</summary>
		MACHINE = 3,
		/// <summary>通信管道工程</summary>
		FIBER = 5,
		/// <summary>空调设备安装工程</summary>
		REPAIR = 6,
	}
}
