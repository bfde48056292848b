using System;

namespace brareria
{
	/// <summary>
	/// 上传到服务器的个人概预算文件信息
	/// </summary>
	public class CIndiGysData
	{
		public string m_strGysName;		//文件名称
		public string m_strGysDesc;		//文件说明

		/// <summary>
		/// Both strings stay null until the caller sets them.
		/// </summary>
		public CIndiGysData()
		{
		}
	}

	/// <summary>
	/// 上传到服务器的个人定额库文件信息
	/// </summary>
	public class CIndiRationData
	{
		public CIndiRationData()
		{
		}
	}
}

namespace NorvaNia
{
	/// <summary>
	/// 网络版的工程项目信息
	/// </summary>
	public class CProjItemInfo
	{
		public UInt32 m_nProjID;			//项目ID
		public string m_strItemName;		//项目名称
		public string m_strItemNumber;		//项目编号
		public string m_strItemDesc;		//项目说明
		public string m_strItemDesigner;	//编制人
		public string m_strItemChecker;		//审核人
		public DateTime m_dateItemCreateDate;	//创建日期
		public DateTime m_dateItemMakeDate;		//编制日期

		/// <summary>
		/// The constructor sets nothing: strings start null, the ID at 0 and both dates at
		/// DateTime.MinValue.
		/// </summary>
		public CProjItemInfo()
		{
		}
	}
}
