/*
 * Pulls the rows of one single project (单项工程) out of a source project file into a caller's
 * DataSet, grouped by the data names that the constructors pair with tree items. Import2003Version
 * opens the source file over Jet OLE DB and checks its compatibility string. It then lets the user
 * pick a project in a dialog, and each override loads its tables filtered by that project's ID,
 * rewriting 单项工程ID to the destination m_nSPID. ImportOldVersion hands every load to the base
 * class's Importer and moves the returned DataTables into the caller's DataSet.
 * ProjectTablesReader runs the same filtered loads over a connection it is given, chosen by a
 * data-name string, and leaves the IDs as read.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.OleDb;
using NorvaNia;
using brareria.RenraTia.导旧版成捷迅;

namespace brareria.RenraTia
{
	/// <summary>
	/// 对于新版本进行导入
	/// </summary>
    public class Import2003Version:ImportImplementOfAll
    {
        /// <summary>
        /// ID of the source single project. Every query against srcConn filters on it, and each
        /// subquery in Import引进工程 uses it too.
        /// </summary>
        int idSrc;
        /// <summary>
        /// Connection to the source file, created and opened in Open; Open must succeed before any
        /// import override runs, since every adapter here is built on it.
        /// </summary>
        OleDbConnection srcConn;

		/// <summary>
		/// Passes each tree item with its data name to the base Add. The device, imported-project
		/// and control-information entries are registered only when GlobalVariant.m_bStandardGYS is
		/// true, so non-standard mode offers just 3A, 3B, main and maintenance materials, recycled
		/// materials and table 6.
		/// </summary>
		public Import2003Version( int nSPID ):base(nSPID)
		{
			Add( TREEITEMDATA.项目树三甲数据项,"表三甲数据");
			Add( TREEITEMDATA.项目树三乙数据项,"表三乙数据");
			
			if (GlobalVariant.m_bStandardGYS)
			{
				Add( TREEITEMDATA.项目树需安装设备数据项,"表四甲需安设备数据");
				Add( TREEITEMDATA.项目树不需安装设备数据项,"表四甲不需安设备数据");
				Add( TREEITEMDATA.项目树维护设备数据项,"表四甲维护设备数据");
				Add( TREEITEMDATA.项目树主要设备明细数据项,"表四甲设备明细数据");
				Add( TREEITEMDATA.项目树备品备件数据项,"表四甲备品备件数据");
				Add( TREEITEMDATA.项目树回收设备数据项,"回收设备数据");
			}
	
			Add( TREEITEMDATA.项目树主要材料数据项,"表四甲主材数据");
			Add( TREEITEMDATA.项目树维护材料数据项,"表四甲维护材料数据");
			Add( TREEITEMDATA.项目树回收主要材料数据项,"回收主材数据");
			
			Add( TREEITEMDATA.项目树表六数据项,"表六数据");


			if ( GlobalVariant.m_bStandardGYS )
			{
				Add( TREEITEMDATA.项目树引进需安装设备数据项,"引进工程需安设备数据");
				Add( TREEITEMDATA.项目树引进不需安装设备数据项,"引进工程不需安设备数据");
				Add( TREEITEMDATA.项目树引进主要材料数据项,"引进工程主材数据");
				Add( TREEITEMDATA.项目树引进维护设备数据项,"引进工程维护设备数据");
				Add( TREEITEMDATA.项目树引进主要设备明细数据项,"引进工程设备明细数据");
				Add( TREEITEMDATA.项目树引进备品备件数据项,"引进工程备品备件数据");

				Add( TREEITEMDATA.项目树表五乙数据项数据项,"表五乙数据项");
				Add( TREEITEMDATA.项目树总体取费信息表,"总体取费信息表");
				Add( TREEITEMDATA.项目树表一控制信息表,"表一控制信息");
				Add( TREEITEMDATA.项目树表二控制信息表,"表二控制信息");
				Add( TREEITEMDATA.项目树表三控制信息表,"表三控制信息");
				Add( TREEITEMDATA.项目树表四甲控制信息表,"表四甲控制信息");
				Add( TREEITEMDATA.项目树表五控制信息,"表五控制信息");
				Add( TREEITEMDATA.项目树引进工程控制信息,"引进工程控制信息");
			}
		}
		/// <summary>
		/// 打开概预算工程文件
		/// </summary>
		/// <param name="strProjPath">路径</param>
		/// <returns>是否成功</returns>
		public bool Open(string strProjPath,int prjID )
		{
			#region 打开连接
			// prjID is only a starting value: a confirmed dialog below replaces it with the
			// selected project ID.
			idSrc=prjID;
			// Jet OLE DB connection string opened in Share Deny None mode; strProjPath must name a
			// database file the Jet provider can read.
			string strConn =
				"Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source="+strProjPath
				+";Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";"
				+"Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=YOUR_DB_PASSWORD;Jet OLEDB:Engine Type=5;"
				+"Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;"
				+"Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False"
				+";Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";

			srcConn = new OleDbConnection(strConn);
			srcConn.Open();
			#endregion
		
			#region 选择分部工程ID
			// Compatibility is checked right after opening and before the project list is read, so
			// an incompatible file ends in an exception rather than a dialog.
			if(!CheckVersion())//检查版本
			{
				throw(new Exception("概预算工程文件不兼容，请选择同类型的概预算文件！"));
			}
			// Fills the selection dialog with one entry per single project in the source file,
			// keyed by 单项工程ID with 工程名称 as the shown text.
			DataTable dt = Utility.Get单项工程_基本信息(srcConn, false);
			SelSPID selSP = new SelSPID();

            foreach (DataRow row in dt.Rows)
				selSP.listSPName.Add(row["单项工程ID"],row["工程名称"]);
			// On OK the dialog's selIndex becomes idSrc. On cancel the connection is closed and
			// false is returned, so no import method should run afterwards.
			if (selSP.ShowDialog() == DialogResult.OK)
				idSrc  = selSP.selIndex;
			else
			{
				srcConn.Close();
				return false;
			}
			#endregion
			return true;
		}
		//检查工程文件版本是否兼容
		private bool CheckVersion()
		{
			// ExecuteScalar returns the first column of the first row, here the file's 最低兼容版本字串.
			string str = "Select 最低兼容版本字串 From 版本描述表";
			OleDbCommand cmd = new OleDbCommand(str, srcConn);
			//重新检查数据库版本
			object result = cmd.ExecuteScalar();
			// Standard mode rejects a file whose string equals CXDX, and non-standard mode accepts
			// only that string. For example, m_bStandardGYS false with value CXDX passes, while
			// any other value fails.
			string resul = result.ToString();  
			//不是否兼容概预算工程文件
			if(  (GlobalVariant.m_bStandardGYS && resul.CompareTo("CXDX")==0)||(!GlobalVariant.m_bStandardGYS && resul.CompareTo("CXDX")!=0))
			{
				return false;
			}

			return true;
		}

		#region 数据导入开始

		/// <summary>
		/// Shorthand for the filtered load with no extra condition.
		/// </summary>
		private void ImportTable_By_SPID(DataSet dsSource,string strTableName)
		{
			ImportTable_By_SPID(dsSource,strTableName,"");
		}
		/// <summary>
		/// 导入表,有些是单项工程的下级，可以用的此方
		/// </summary>
		/// <param name="dsSource"></param>
		/// <param name="strTableName"></param>
		private void ImportTable_By_SPID(DataSet dsSource,string strTableName,string otherselectand)
		{
			// The query is built as text. With idSrc 5, table 材料数量表 and suffix " and 主要材料=0" it
			// reads select * from 材料数量表 where 单项工程ID=5 and 主要材料=0, so a suffix must begin with a
			// space and a conjunction.
			OleDbDataAdapter da = new OleDbDataAdapter("select * from "+strTableName+" where 单项工程ID="+idSrc.ToString()+otherselectand,srcConn);
			// DataTableCollection.Add(string) throws if dsSource already holds a table of this
			// name, so each table name can be loaded only once per DataSet.
			dsSource.Tables.Add(strTableName);
			da.Fill(dsSource.Tables[strTableName]);
			// Rows are retargeted from the source project to the destination m_nSPID. A table
			// without the column is kept exactly as read.
			if(dsSource.Tables[strTableName].Columns.Contains("单项工程ID"))
			{
				foreach (DataRow row in dsSource.Tables[strTableName].Rows)
				{
					row["单项工程ID"] = m_nSPID;
				}
			}
			// AcceptChanges commits the rewritten IDs, so the rows end Unchanged with m_nSPID as
			// both their current and original value.
			dsSource.Tables[strTableName].AcceptChanges() ;
		}

		//表三甲定额输入
		protected internal override bool ImportTable3AData(DataSet dsSource)
		{
			// The quota input rows and their segment table are both loaded for the chosen project,
			// in this order.
			ImportTable_By_SPID(dsSource,"标准定额输入表");
			ImportTable_By_SPID(dsSource,"定额条目分段表");
			return true;
		}
		//表三乙机械量
		protected internal override bool ImportTable3BData(DataSet dsSource)
		{
			ImportTable_By_SPID(dsSource,"机械数量表","");
			ImportTable_By_SPID(dsSource,"机械数量初始表","");
			return true;
		}
		/// <summary>
		/// Resolves an install-category description to its ID in the ration database, loads the
		/// matching 设备数量表 rows and returns the ID so the caller can filter the device segment table
		/// on it.
		/// </summary>
		private int ImportDeviceTable_By_SPID_AND_InstallType(DataSet dsSource,string strInstall)
		{
			// The ration connection is opened here because the lookup command runs on it.
			Tool.OpenRationConnection( );

			OleDbCommand cmd = Tool.GetRationCommand("select ID from 设备安装类别表 where 设备类别描述=?");
			cmd.Parameters.AddWithValue("@设备类别描述", strInstall);
			object t = cmd.ExecuteScalar();
			if(t==null)
			{
				// A description absent from 设备安装类别表 stops the whole import with an exception that
				// names it.
				throw(new Exception(strInstall+" 类别没有找到"));
			}
			// The scalar is parsed through its text form, so an ID that is not an integer throws
			// FormatException.
			int nInstallID = int.Parse(t.ToString() );
			
			// In 设备数量表 and 设备数量初始表 the install-type column is 安装类别ID. The segment table
			// below filters on 安装类别 instead.
			string strand = string.Format(" and 安装类别ID={0}",nInstallID);
			ImportTable_By_SPID(dsSource,"设备数量表",strand);
			return nInstallID;
		}
		//表四甲需安
		protected internal override bool ImportTable4XAData(DataSet dsSource)
		{	
			// Only the install-required case also loads 设备数量初始表, filtered on 安装类别ID with the same
			// category ID.
			int nInstallID = ImportDeviceTable_By_SPID_AND_InstallType(dsSource,"需安设备");
			ImportTable_By_SPID(dsSource,"单项工程设备分段表"," and 安装类别=" + nInstallID.ToString());

			ImportTable_By_SPID(dsSource,"设备数量初始表"," and 安装类别ID=" + nInstallID.ToString());
			return true;
		}
		//表四甲不需安
		protected internal override bool ImportTable4BXAData( DataSet dsSource ) 
		{
			// Same sequence as the install-required case, minus the initial table.
			int nInstallID = ImportDeviceTable_By_SPID_AND_InstallType(dsSource,"不需安设备");
			ImportTable_By_SPID(dsSource,"单项工程设备分段表"," and 安装类别=" + nInstallID.ToString());
			return true;
		}
		//表四甲维护
		protected internal override bool ImportTable4WHData( DataSet dsSource ) 
		{
			int nInstallID = ImportDeviceTable_By_SPID_AND_InstallType(dsSource,"维护设备");
			ImportTable_By_SPID(dsSource,"单项工程设备分段表"," and 安装类别=" + nInstallID.ToString());
			return true;
		}
		//表四甲明细
		protected internal override bool ImportTable4MXData( DataSet dsSource ) 
		{
			int nInstallID = ImportDeviceTable_By_SPID_AND_InstallType(dsSource,"设备明细");	
			ImportTable_By_SPID(dsSource,"单项工程设备分段表"," and 安装类别=" + nInstallID.ToString());
			return true;
		}
		//表四甲备
		protected internal override bool ImportTable4BJData( DataSet dsSource ) 
		{
			int nInstallID = ImportDeviceTable_By_SPID_AND_InstallType(dsSource,"备品备件");	
			ImportTable_By_SPID(dsSource,"单项工程设备分段表"," and 安装类别=" + nInstallID.ToString());
			return true;
		}
		//表四甲主
		protected internal override bool ImportTable4ZCData( DataSet dsSource ) 
		{
			// Main materials take 主要材料 codes 1, 3, 4, 5 and 6 from the quantity and segment
			// tables, but the initial table is limited to code 1.
			ImportTable_By_SPID(dsSource,"材料数量表"," and (主要材料=1 or 主要材料=3 or 主要材料=4 or 主要材料=5 or 主要材料=6)");
			ImportTable_By_SPID(dsSource,"单项工程材料分段表"," and (主要材料=1 or 主要材料=3 or 主要材料=4 or 主要材料=5 or 主要材料=6)");
			ImportTable_By_SPID(dsSource,"材料数量初始表"," and 主要材料=1");
			return true;
		}
		//表四甲主要材料数据的父表
		protected internal override bool ImportTable4ZCFBData( DataSet dsSource ) 
		{
			//不判断类型直接导入
			ImportTable_By_SPID(dsSource,"材料数量表"," and 主要材料=0");
			ImportTable_By_SPID(dsSource,"单项工程材料分段表"," and 主要材料=0");
			return true;
		}
		
		//表四甲回收设备数据
		protected internal override bool ImportTableHSSBData( DataSet dsSource )
		{
			int nInstallID = ImportDeviceTable_By_SPID_AND_InstallType(dsSource,"回收设备");
			ImportTable_By_SPID(dsSource,"单项工程设备分段表"," and 安装类别=" + nInstallID.ToString());
			return true;
		}
		//表四甲回收主要材料数据
		protected internal override bool ImportTableHSZCData( DataSet dsSource )
		{
			// Recycled materials take code 2. That set is disjoint from the main-material codes
			// and from code 0 used for the parent table, so these three imports never select the
			// same row.
			ImportTable_By_SPID(dsSource,"材料数量表"," and 主要材料=2");
			ImportTable_By_SPID(dsSource,"单项工程材料分段表"," and 主要材料=2");
			return true;
		}

		//表五- 
		protected internal override bool ImportTable5AData( DataSet dsSource )
		{
			// Table-only imports read one per-project table in full and rely on the shared 单项工程ID
			// rewrite.
			ImportTable_By_SPID(dsSource,"单项工程表五甲数据项");
			
			return true;
		}
		//表六数据
		protected internal override bool ImportTable6Data( DataSet dsSource )
		{
			ImportTable_By_SPID(dsSource,"单项工程表六数据项");
			return true;
		}
		//导入设备表
		private int ImportImportDeviceTable_By_SPID_AND_InstallType(DataSet dsSource,string strInstall)
		{
			// Variant for imported devices that filters 引进设备数量表 on 安装类别, not 安装类别ID. It does not
			// open the ration connection itself, so that connection must already be open.
			OleDbCommand cmd= NorvaNia.Tool.GetRationCommand("select ID from 设备安装类别表 where 设备类别描述=?");
			cmd.Parameters.AddWithValue("@设备类别描述", strInstall);
			object t = cmd.ExecuteScalar();
			if(t==null)
			{
				throw(new Exception(strInstall+" 类别没有找到"));
			}
			int nInstallID = int.Parse(t.ToString() );
			
			string strand = string.Format(" and 安装类别={0}",nInstallID);
			ImportTable_By_SPID(dsSource,"引进设备数量表",strand);
			return nInstallID;
		}
		private void ImportTable_By_SQL(DataSet dsSource,string strTableName,string strsel)
		{
			// Loads rows by an arbitrary query under the given table name. Unlike
			// ImportTable_By_SPID, it leaves 单项工程ID as read.
			OleDbDataAdapter da = new OleDbDataAdapter(strsel,srcConn);
			dsSource.Tables.Add(strTableName);
			da.Fill(dsSource.Tables[strTableName]);
			dsSource.Tables[strTableName].AcceptChanges() ;

		}
		private void Import引进工程(DataSet dsSource,int nTableID)
		{
			try
			{
				// For one 表格ID, loads the segments and items first, then the rate rows belonging
				// to those segments and the child rows belonging to those items.
				string strand = " And 表格ID="+nTableID;
				ImportTable_By_SPID(dsSource,"引进材料设备分段表",strand);
				ImportTable_By_SPID(dsSource,"引进材料设备表",strand);

				// The subqueries run on the source file, so they use idSrc, not m_nSPID. With
				// idSrc 5 and table 12, the query selects rates whose 段ID is the IID of a segment
				// with 单项工程ID=5 and 表格ID=12.
				string strSQL = string.Format("Select * From 引进费率库 Where 段ID In (Select IID From 引进材料设备分段表 Where 单项工程ID={0} And 表格ID={1})",idSrc,nTableID);
				ImportTable_By_SQL(dsSource,"引进费率库",strSQL);

				strSQL = string.Format("Select * From 引进材料设备下级表 Where 上级ID In (Select IID From 引进材料设备表 Where 单项工程ID={0} And 表格ID={1})",idSrc,nTableID);
				ImportTable_By_SQL(dsSource,"引进材料设备下级表",strSQL);
			}
			catch
			{
				// Any failure removes every table in dsSource, including tables added before this
				// call.
				dsSource.Tables.Clear();
			}

		}
		//引进工程需安装设备

	
		protected internal override bool ImportTable4YJXAData( DataSet dsSource )
		{	
			// 表格ID 12 is used for install-required imported devices. The sibling overrides below
			// pass 13, 17, 16, 14 and 15.
			Import引进工程(dsSource,12);
			return true;
		}
		//引进工程 不需安装设备
		protected internal override bool ImportTable4YJBXAData( DataSet dsSource ) 
		{
			Import引进工程(dsSource,13);
			return true;
		}
		//引进工程维护设备
		protected internal override bool ImportTable4YJWHData( DataSet dsSource ) 
		{
			Import引进工程(dsSource,17);
			return true;
		}
		//引进工程备品备件
		protected internal override bool ImportTable4YJBJData( DataSet dsSource ) 
		{	
			Import引进工程(dsSource,16);
			return true;
		}
		//引进工程 明细
		protected internal override bool ImportTable4YJMXData( DataSet dsSource ) 
		{	
			Import引进工程(dsSource,14);
			return true;
		}
		//引进工程主材
		protected internal override bool ImportTable4YJZCData( DataSet dsSource ) 
		{
			Import引进工程(dsSource,15);
			return true;
		}
		//表五乙
		protected internal override bool ImportTable5YJData( DataSet dsSource )
		{
			ImportTable_By_SPID(dsSource,"单项工程表五乙数据项");
			return true;
		}
		//表格二数据
		protected internal override bool ImportTable2Data( DataSet dsSource )
		{
			ImportTable_By_SPID(dsSource,"单项工程表二数据项");			
			return true;
		}
		//表一数据
		protected internal override bool ImportTable1Data( DataSet dsSource )
		{
			ImportTable_By_SPID(dsSource,"单项工程表一数据项");			
			return true;
		}
		//表一控制信息
		protected internal override bool ImportControl1Data( DataSet dsSource )
		{
			ImportTable_By_SPID(dsSource,"单项工程表一控制信息表");
			return true;
		}
		//表二控制信息
		protected internal override bool ImportControl2Data( DataSet dsSource )
		{
			ImportTable_By_SPID(dsSource,"单项工程表二控制信息表");
			return true;
		}
		//表三控制信息
		protected internal override bool ImportControl3Data( DataSet dsSource )
		{
			ImportTable_By_SPID(dsSource,"单项工程表三控制信息表");
			return true;
		}
		//表四控制信息
		protected internal override bool ImportControl4Data( DataSet dsSource )
		{
			ImportTable_By_SPID(dsSource,"单项工程表四甲控制信息表");
			return true;
		}
		//表五控制信息
		protected internal override bool ImportControl5Data( DataSet dsSource )
		{
			ImportTable_By_SPID(dsSource,"单项工程表五控制信息表");
			return true;
		}
		//表四乙控制信息
		protected internal override bool ImportControl4YJData( DataSet dsSource )
		{
			ImportTable_By_SPID(dsSource,"单项工程引进工程控制信息表");

			return true;
		}
		//打印设置控制信息
		protected internal override bool ImportControlPrintData( DataSet dsSource )
		{
			// Print settings are not loaded here; success is reported with dsSource unchanged.
			return true;
		}
		//工程控制信息
		protected internal override bool ImportControlAllConfigureData( DataSet dsSource )
		{
			// Whole-project fee settings come from 单项工程总体取费信息表 for the chosen project.
			ImportTable_By_SPID(dsSource,"单项工程总体取费信息表");
			return true;
		}
		#endregion
	}
	
	/// <summary>
	/// 对现在的新工程文件格式进行数据交换
	/// </summary>
	public class ImportOldVersion: ImportImplementOfAll
	{
		/// <summary>
		/// 概预算工程数据导入
		/// </summary>
		public ImportOldVersion(int nSPID):base(nSPID)
		{
			// Registers the same six data items whatever m_bStandardGYS is, then creates the base
			// Importer that every load below uses.
			Add( TREEITEMDATA.项目树三乙数据项,"表三乙数据");
			Add( TREEITEMDATA.项目树需安装设备数据项,"表四甲需安设备数据");
			Add( TREEITEMDATA.项目树不需安装设备数据项,"表四甲不需安设备数据");
			
			Add( TREEITEMDATA.项目树主要材料数据项,"表四甲主材数据");
			Add( TREEITEMDATA.项目树维护材料数据项,"表四甲维护材料数据");

			Add( TREEITEMDATA.项目树表六数据项,"表六数据");
			// CreateImporter must run before Open or any import, since all of them call Importer.
			CreateImporter();
		}

		public override void Open( string strPath)
		{
			try
			{
				Importer.Open( strPath );
			}
			catch( Exception ex)
			{
				// An error while opening is shown through InfoEndedMessage and not rethrown, so
				// the caller gets no exception from Open.
				InfoEndedMessage(ex.Message);

			}
		}

		public bool CheckValidPath(string strPath)
		{
			
			// Path validation is left entirely to the Importer.
			return Importer.CheckValidPath(strPath);
		
		}

		//表三甲定额输入
		protected internal override bool ImportTable3AData(DataSet dsSource)
		{
			DataTable dtT3 = Importer.ImportTable3();
			DataSet  dsT3 = dtT3.DataSet;
			// A DataTable can belong to only one DataSet, so it is detached from the one the
			// Importer returned it in before being added to dsSource.
			if( dsT3 != null )
				dsT3.Tables.Remove(dtT3);
			//每单项工程增加一个‘独立项目’段
			DataTable dtT3AAdd=new DataTable("定额条目分段表");
			
			//添加列
			dtT3AAdd.Columns.Add(new DataColumn("单项工程ID", System.Type.GetType("System.Int32"),null,MappingType.Element));			
			dtT3AAdd.Columns.Add(new DataColumn("ID", System.Type.GetType("System.Int32"),null,MappingType.Element));
			dtT3AAdd.Columns.Add(new DataColumn("序号", System.Type.GetType("System.Int32"),null,MappingType.Element));
			dtT3AAdd.Columns.Add(new DataColumn("描述", System.Type.GetType("System.String"),null,MappingType.Element));
			dtT3AAdd.Columns.Add(new DataColumn("显示段标题", System.Type.GetType("System.Int32"),null,MappingType.Element));
			//填充数据
			DataRow dr=dtT3AAdd.NewRow();
			// Builds one extra segment row per import, owned by GlobalVariant.m_nCurrentSPID, with
			// ID 0, 序号 1, an empty 描述 and 显示段标题 0.
			dr["单项工程ID"]=GlobalVariant.m_nCurrentSPID ;
			dr["ID"]=0;
			dr["序号"]=1;
			dr["描述"]="";
			dr["显示段标题"]=0;
			dtT3AAdd.Rows.Add(dr);
			
			// The new segment row keeps the Added state, since no AcceptChanges is called here.
			dsSource.Tables.Add( dtT3 );
			dsSource.Tables.Add( dtT3AAdd );
			return true;
		}
		//表三乙机械量
		protected internal override bool ImportTable3BData(DataSet dsSource)
		{
			DataTable dtT3 = Importer.ImportTable3Y();
			DataSet  dsT3 = dtT3.DataSet;
			if( dsT3 != null )
				dsT3.Tables.Remove(dtT3);
			dsSource.Tables.Add( dtT3 );
			return true;
		}
		//表主要材料数据
		protected internal override bool ImportTable4ZCData( DataSet dsSource ) 
		{
			try
			{
				// Moves the material quantity and segment tables out of the typed DatasetImport
				// from ImportTable42 into dsSource, then clears what is left in it.
				DatasetImport dsImport = Importer.ImportTable42() ;
				DataTable dtT4 = dsImport.材料数量表;
				dsImport.Tables.Remove( dtT4 );
				dsSource.Tables.Add( dtT4 ); 
				DataTable dtFD = dsImport.单项工程材料分段表 ;
				dsImport.Tables.Remove( dtFD );
				dsSource.Tables.Add( dtFD );
				dsImport.Tables.Clear() ;
			}
			catch( System.Exception ex  )
			{
				// Failures are caught and only the message is kept in a local, so the method
				// returns true even when nothing was added.
				string s =ex.Message;
			}
			return true;
		}
		/// <summary>
		/// 表四甲主要材料数据的父表
		/// </summary>
		/// <param name="dsSource"></param>
		/// <returns></returns>
		protected internal override bool ImportTable4ZCFBData( DataSet dsSource ) 
		{
			
			try
			{
				// Same move as the main-material import, but the data comes from ImportTable44.
				DatasetImport dsImport = Importer.ImportTable44() ;
				DataTable dtT4 = dsImport.材料数量表;
				dsImport.Tables.Remove( dtT4 );
				dsSource.Tables.Add( dtT4 ); 
				DataTable dtFD = dsImport.单项工程材料分段表 ;
				dsImport.Tables.Remove( dtFD );
				dsSource.Tables.Add( dtFD );
				dsImport.Tables.Clear() ;
			}
			catch( System.Exception ex )
			{
				string s =ex.Message;
			}
			return true;
		}
		//表四需安设备数据
		protected internal override bool ImportTable4XAData( DataSet dsSource ) 
		{
			// ImportTable41 supplies the install-required device tables. Nothing is caught here,
			// so failures reach the caller.
			DatasetImport dsImport = Importer.ImportTable41() ;
			DataTable dtT4 = dsImport.设备数量表;
			dsImport.Tables.Remove( dtT4 );
			dsSource.Tables.Add( dtT4 ); 
			DataTable dtFD = dsImport.单项工程设备分段表 ;
			dsImport.Tables.Remove( dtFD );
			dsSource.Tables.Add( dtFD );
			dsImport.Tables.Clear() ;
			
			return true;
		}
		//表四不需安设备数据
		protected internal override bool ImportTable4BXAData( DataSet dsSource ) 
		{
			// ImportTable43 supplies the not-install-required device tables, moved the same way.
			DatasetImport dsImport = Importer.ImportTable43() ;
			DataTable dtT4 = dsImport.设备数量表;
			dsImport.Tables.Remove( dtT4 );
			dsSource.Tables.Add( dtT4 ); 
			DataTable dtFD = dsImport.单项工程设备分段表 ;
			dsImport.Tables.Remove( dtFD );
			dsSource.Tables.Add( dtFD );
			dsImport.Tables.Clear() ;
			return true;
		}

		//表六数据
		protected internal override bool ImportTable6Data( DataSet dsSource )
		{
			// Detached from its returned DataSet for the same reason as table 3.
			DataTable dtT6 = Importer.ImportTable6();
			DataSet  dsT6 = dtT6.DataSet;
			if( dsT6 != null )
				dsT6.Tables.Remove(dtT6);
			dsSource.Tables.Add( dtT6 );
			return true;
		}
	}

	/// <summary>
	/// 负责读取表格数据集
	/// </summary>
	public class ProjectTablesReader
	{
		/// <summary>
		/// Connection supplied by the caller; the reader never opens or closes it.
		/// </summary>
		private OleDbConnection conSrc;
		int idSrc;

		/// <summary>
		/// Takes an already open connection and the source project ID used in every filter.
		/// </summary>
		public ProjectTablesReader(OleDbConnection conSrc1,int id)
		{
			conSrc = conSrc1;
			idSrc = id;
		}

		#region 数据导入开始

		private void ImportTable_By_SPID(DataSet dsSource,string strTableName)
		{
			ImportTable_By_SPID(dsSource,strTableName,"");
		}
		/// <summary>
		/// 导入表,有些是单项工程的下级，可以用的此方
		/// </summary>
		/// <param name="dsSource"></param>
		/// <param name="strTableName"></param>
		private void ImportTable_By_SPID(DataSet dsSource,string strTableName,string otherselectand)
		{
			// Errors are caught inside, so a failed load never stops ReadDataItem. If Fill fails
			// after the table was added, dsSource keeps an empty table of that name, and a
			// duplicate name leaves the existing table untouched.
			try
			{
				// The suffix may also be an ordering clause such as " Order By ID", since it is
				// appended after the condition. Rows keep the source 单项工程ID.
				using (OleDbDataAdapter da = new OleDbDataAdapter("select * from "+strTableName+" where 单项工程ID="+idSrc+otherselectand,conSrc))
				{
					dsSource.Tables.Add(strTableName);
					da.Fill(dsSource.Tables[strTableName]);
				}
			}
			catch{}
		}
		private int ImportDeviceTable_By_SPID_AND_InstallType(DataSet dsSource,string strInstall)
		{
			Tool.OpenRationConnection( );
            // The lookup is built straight on Tool.ConnectionRation, right after opening it.
            OleDbCommand cmd = new OleDbCommand("select ID from 设备安装类别表 where 设备类别描述=?", Tool.ConnectionRation);
			cmd.Parameters.AddWithValue("@设备类别描述", strInstall);
			object t = cmd.ExecuteScalar();
			if(t==null)
			{
				// An unknown category throws out of ReadDataItem, because this lookup sits outside
				// the catch in ImportTable_By_SPID.
				throw(new Exception(strInstall+" 类别没有找到"));
			}
			int nInstallID = int.Parse(t.ToString() );
			
			string strand = string.Format(" and 安装类别ID={0}",nInstallID);
			ImportTable_By_SPID(dsSource,"设备数量表",strand);
			return nInstallID;
		}
		private int ImportImportDeviceTable_By_SPID_AND_InstallType(DataSet dsSource,string strInstall)
		{
			OleDbCommand cmd= NorvaNia.Tool.GetRationCommand("select ID from 设备安装类别表 where 设备类别描述=?");
			cmd.Parameters.AddWithValue("@设备类别描述", strInstall);
			object t = cmd.ExecuteScalar();
			if(t==null)
			{
				throw(new Exception(strInstall+" 类别没有找到"));
			}
			int nInstallID = int.Parse(t.ToString() );
			
			string strand = string.Format(" and 安装类别={0}",nInstallID);
			ImportTable_By_SPID(dsSource,"引进设备数量表",strand);
			return nInstallID;
		}
		private void ImportTable_By_SQL(DataSet dsSource,string strTableName,string strsel)
		{
			// Nothing is caught here, so a failing query reaches Import引进工程.
			OleDbDataAdapter da = new OleDbDataAdapter(strsel,conSrc);
			dsSource.Tables.Add(strTableName);
			da.Fill(dsSource.Tables[strTableName]);
			dsSource.Tables[strTableName].AcceptChanges() ;
         

		}
		private void Import引进工程(DataSet dsSource,int nTableID)
		{
			try
			{
				string strand = " And 表格ID="+nTableID;
				ImportTable_By_SPID(dsSource,"引进材料设备分段表",strand);
				ImportTable_By_SPID(dsSource,"引进材料设备表",strand);

				string strSQL = string.Format("Select * From 引进费率库 Where 段ID In (Select IID From 引进材料设备分段表 Where 单项工程ID={0} And 表格ID={1})",idSrc,nTableID);
				ImportTable_By_SQL(dsSource,"引进费率库",strSQL);

				strSQL = string.Format("Select * From 引进材料设备下级表 Where 上级ID In (Select IID From 引进材料设备表 Where 单项工程ID={0} And 表格ID={1})",idSrc,nTableID);
				ImportTable_By_SQL(dsSource,"引进材料设备下级表",strSQL);
			}
			catch
			{
				// The two table loads catch their own errors, so this clear runs only when a rate
				// or child query fails, and it empties all of dsSource.
				dsSource.Tables.Clear();
			}

		}
		/// <summary>
		/// Maps a data-name string to the tables it needs by exact, case-sensitive comparison; an
		/// unrecognised name returns false with dsSource unchanged. Several names load the same
		/// table names, so each name needs a fresh DataSet.
		/// </summary>
		public bool ReadDataItem(string strData , DataSet dsSource)
		{
			if(strData.Equals("表三甲数据"))
				{
					ImportTable_By_SPID(dsSource,"标准定额输入表");
					ImportTable_By_SPID(dsSource,"定额条目分段表");
				}
			else if(strData.Equals("表三乙数据"))
				{
					ImportTable_By_SPID(dsSource,"机械数量表");
					ImportTable_By_SPID(dsSource,"机械数量初始表");
				}
			else if(strData.Equals("表四甲需安设备数据"))
				{
					// The returned category ID filters the segment table on 安装类别 and the initial
					// table on 安装类别ID.
					int nInstallID = ImportDeviceTable_By_SPID_AND_InstallType(dsSource,"需安设备");
					ImportTable_By_SPID(dsSource,"单项工程设备分段表"," and 安装类别=" + nInstallID.ToString());

					ImportTable_By_SPID(dsSource,"设备数量初始表"," and 安装类别ID=" + nInstallID.ToString());
				}
			else if(strData.Equals("表四甲不需安设备数据"))
				{
					int nInstallID = ImportDeviceTable_By_SPID_AND_InstallType(dsSource,"不需安设备");
					ImportTable_By_SPID(dsSource,"单项工程设备分段表"," and 安装类别=" + nInstallID.ToString());
				}
			else if(strData.Equals("表四甲设备明细数据"))
				{
					int nInstallID = ImportDeviceTable_By_SPID_AND_InstallType(dsSource,"设备明细");	
					ImportTable_By_SPID(dsSource,"单项工程设备分段表"," and 安装类别=" + nInstallID.ToString());
				}
			else if(strData.Equals("表四甲备品备件数据"))
				{
					int nInstallID = ImportDeviceTable_By_SPID_AND_InstallType(dsSource,"备品备件");	
					ImportTable_By_SPID(dsSource,"单项工程设备分段表"," and 安装类别=" + nInstallID.ToString());
				}
			else if(strData.Equals("表四甲维护设备数据"))
				{
					int nInstallID = ImportDeviceTable_By_SPID_AND_InstallType(dsSource,"维护设备");
					ImportTable_By_SPID(dsSource,"单项工程设备分段表"," and 安装类别=" + nInstallID.ToString());
				}
			else if(strData.Equals("表四甲主要材料数据"))
				{
					ImportTable_By_SPID(dsSource,"材料数量表"," and (主要材料=1 or 主要材料=3 or 主要材料=4 or 主要材料=5 or 主要材料=6) ");
					ImportTable_By_SPID(dsSource,"单项工程材料分段表"," and (主要材料=1 or 主要材料=3 or 主要材料=4 or 主要材料=5 or 主要材料=6) ");
					ImportTable_By_SPID(dsSource,"材料数量初始表"," and 主要材料=1 ");
				}
			else if(strData.Equals("表四甲维护材料数据"))
				{
					//不判断类型直接导入
					ImportTable_By_SPID(dsSource,"材料数量表"," and 主要材料=0");
					ImportTable_By_SPID(dsSource,"单项工程材料分段表"," and 主要材料=0");
				}
			else if(strData.Equals("表四乙引进需安设备数据"))
				{
					Import引进工程(dsSource,12);
				}
			else if(strData.Equals("表四乙引进不需安设备数据"))
				{
					Import引进工程(dsSource,13);
				}
			else if(strData.Equals("表四乙引进设备明细数据"))
				{
					Import引进工程(dsSource,14);
				}
			else if(strData.Equals("表四乙引进备品备件数据"))
				{
					Import引进工程(dsSource,16);
				}
			else if(strData.Equals("表四乙引进维护设备数据"))
				{
					Import引进工程(dsSource,17);
				}
			else if(strData.Equals("表四乙引进主要材料数据"))
				{
					Import引进工程(dsSource,15);
				}

			else if(strData.Equals("表五乙数据项"))
				{
					ImportTable_By_SPID(dsSource,"单项工程表五乙数据项");
				}
			else if(strData.Equals("表六数据"))
				{
					ImportTable_By_SPID(dsSource,"单项工程表六数据项");
				}
			else if(strData.Equals("回收主材数据"))
				{
					ImportTable_By_SPID(dsSource,"材料数量表"," and 主要材料=2");
					ImportTable_By_SPID(dsSource,"单项工程材料分段表"," and 主要材料=2");
				}
			else if(strData.Equals("回收设备数据"))
				{
					int nInstallID = ImportDeviceTable_By_SPID_AND_InstallType(dsSource,"回收设备");
					ImportTable_By_SPID(dsSource,"单项工程设备分段表"," and 安装类别=" + nInstallID.ToString());
				}
			else if(strData.Equals("总体取费信息表"))
				{
					ImportTable_By_SPID(dsSource,"单项工程总体取费信息表");
				}
			else if(strData.Equals("表一控制信息表"))
				{
					ImportTable_By_SPID(dsSource,"单项工程表一控制信息表");
					// Table one's control data also brings its fee list ordered by ID, its data
					// items ordered by 费用ID, and 表一附加数据 ordered by ID.
					ImportTable_By_SPID(dsSource,"单项工程表一费用列表"," Order By ID");
					ImportTable_By_SPID(dsSource,"单项工程表一数据项"," Order By 费用ID");
					ImportTable_By_SPID(dsSource,"表一附加数据"," Order By ID");
				}
			else if(strData.Equals("表二控制信息表"))
				{
					ImportTable_By_SPID(dsSource,"单项工程表二控制信息表");
					ImportTable_By_SPID(dsSource,"单项工程表二费用列表"," Order By ID");
					ImportTable_By_SPID(dsSource,"单项工程表二数据项"," Order By 费用ID");
				}
			else if(strData.Equals("表三控制信息表"))
				{
					ImportTable_By_SPID(dsSource,"单项工程表三控制信息表");
				}
			else if(strData.Equals("表四甲控制信息表"))
				{
					ImportTable_By_SPID(dsSource,"单项工程表四甲控制信息表");
					// Table 4A control also loads both material-source tables, which can be
					// requested separately by their own names further down.
					ImportTable_By_SPID(dsSource,"材料来源表");
					ImportTable_By_SPID(dsSource,"定额材料缺省来源表");
				}
			else if(strData.Equals("表五控制信息表"))
				{
					ImportTable_By_SPID(dsSource,"单项工程表五控制信息表");
					ImportTable_By_SPID(dsSource,"单项工程表五费用列表"," Order By ID");
					ImportTable_By_SPID(dsSource,"单项工程表五甲数据项"," Order By 费用ID");
					ImportTable_By_SPID(dsSource,"单项工程表五乙数据项");
					try
					{
						// 勘察设计费记录表 is keyed by PROJID compared with idSrc. It is filled into a new
						// table and added to dsSource only after the fill succeeds.
						OleDbDataAdapter da = new OleDbDataAdapter("Select * From 勘察设计费记录表 Where PROJID="+idSrc,conSrc);
						DataTable dt = new DataTable("勘察设计费记录表");
						da.Fill(dt);
						dsSource.Tables.Add(dt);
					}
					catch{}
				}
			else if(strData.Equals("概预算表格编号"))
				{
					ImportTable_By_SPID(dsSource,"概预算表格编号");
				}
			else if(strData.Equals("打印设置控制表"))
			{
				ImportTable_By_SPID(dsSource,"单项工程打印设置控制表");
			}
			else if(strData.Equals("工程控制信息表"))
			{
				ImportTable_By_SPID(dsSource,"单项工程工程控制信息表");
			}


			else if(strData.Equals("引进工程控制信息表"))
				{
					ImportTable_By_SPID(dsSource,"单项工程引进工程控制信息表");
				}
			else if(strData.Equals("材料来源表"))
				{
					ImportTable_By_SPID(dsSource,"材料来源表");
				}
			else if(strData.Equals("定额材料缺省来源表"))
				{
					ImportTable_By_SPID(dsSource,"定额材料缺省来源表");
				}
			else if(strData.Equals("赔补费明细表"))
				{
					ImportTable_By_SPID(dsSource,"赔补费明细表");
				}
			else if(strData.Equals("表四费用名称表"))
				{
					try
					{
						ImportTable_By_SPID(dsSource,"表四费用名称表");
					}
					catch{}
				}
			else 
				return false;
			// Reached by every recognised name, even when loads inside failed and were caught.
			return true;
		}
		#endregion
	}
}
