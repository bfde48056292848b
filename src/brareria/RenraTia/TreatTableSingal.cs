using System;
using System.Data;

namespace brareria.RenraTia
{
	/// <summary>
	/// 导入数据时的表格处理信号。BeginOperate 通知开始读取一张表格的数据，OperateEnded 通知读取完成；
	/// 两个事件都带 QuameDexTableDataReadArgs（表格项与装数据的 DataSet）。
	/// </summary>
	public class TreatTableSingal
	{
		public delegate void BeginningOperate(object sender, EventArgs e);
		public delegate void OperatingEnded(object sender, EventArgs e);

		public event BeginningOperate OnBeginningOperate;
		public event OperatingEnded OnOperatingEnded;

		public TreatTableSingal()
		{
		}

		/// <summary>
		/// 开始处理表格 table，其数据读入 dsData。
		/// </summary>
		public void BeginOperate(TREEITEMDATA table, DataSet dsData)
		{
			if (OnBeginningOperate != null)
			{
				OnBeginningOperate(this, new QuameDexTableDataReadArgs(table, dsData));
			}
		}

		/// <summary>
		/// 表格 table 的数据已读入 dsData。
		/// </summary>
		public void OperateEnded(TREEITEMDATA table, DataSet dsData)
		{
			if (OnOperatingEnded != null)
			{
				OnOperatingEnded(this, new QuameDexTableDataReadArgs(table, dsData));
			}
		}
	}
}
