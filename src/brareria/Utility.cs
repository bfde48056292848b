/*
 * Static helpers for a Windows Forms estimating application: window animation, install-folder
 * paths and marker-file switches, cached lookup tables read through Tool's ration connection,
 * filter strings built from DataRow values, IME and help settings for controls, and an HTML export
 * of a DataTable. Most settings live as name/value rows in a table inside the shared m_dataset配置
 * and go through Check配置信息 and the Get/Set配置 helpers. Save配置信息 writes that DataSet to disk, but
 * only after a caller sets m_str配置信息文件. Lookup tables and flags are loaded on first use and then
 * kept for the process. The static constructor picks the branding object (an OEMBase) by whether a
 * marker file exists in SoftPath.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NorvaNia;
using DevExpress.XtraEditors.Repository;

namespace brareria
{
	sealed public class Utility
	{


		#region 静态变量
		/// <summary>
		/// Cached result of SoftPath; null until the getter first runs.
		/// </summary>
		private static string m_strSoftPath = null;
		#endregion

		#region 基本属性

		[DllImport("User32.dll")]
		static extern bool AnimateWindow(IntPtr hWnd,uint dwTime,uint dwFlags);


		#region 动画
		/// <summary>
		/// Flag values for the dwFlags argument of AnimateWindow; the table in AnimateWindowEx
		/// combines some of them.
		/// </summary>
		const uint AW_SLIDE  = 0x00040000 ;  //弹出
		const uint AW_ACTIVE = 0x7960 ;
		const uint AW_BLEND    = 0x00080000  ;   //淡出
		const uint AW_HIDE   = 0x00010000 ; //表示窗口为隐藏。这个应该是使用这句时窗口一下子就消失。
		const uint AW_CENTER    = 0x00000010 ;  //收缩
		const uint AW_HOR_POSITIVE  = 0x00000001 ;  //左右滑出
		const uint AW_HOR_NEGATIVE = 0x00000002  ;  //右左滑出.
		const uint AW_VER_POSITIVE = 0x00000004  ;  //上下滑出
		const uint AW_VER_NEGATIVE = 0x00000008  ;  //下上滑出.

		/// <summary>
		/// 显示窗口动画
		/// </summary>
		static public bool AnimateWindowEx(Control ctrl)
		{
			// Uses a default duration of 1000 ms.
			return AnimateWindowEx(ctrl,1000);
		}
		/// <summary>
		/// 显示窗口动画
		/// </summary>
		static public bool AnimateWindowEx(Control ctrl,uint dwTime)
		{
			// Eleven candidate effects; one is picked at random on each call, so each showing of a
			// window can animate differently.
			uint[] dwFlags =
				{
					AW_HOR_POSITIVE,
					AW_HOR_NEGATIVE,
					AW_VER_POSITIVE,
					AW_VER_NEGATIVE,
					AW_CENTER,
					AW_BLEND,
					AW_SLIDE,
					AW_SLIDE | AW_HOR_POSITIVE,
					AW_SLIDE | AW_HOR_NEGATIVE,
					AW_SLIDE | AW_VER_POSITIVE,
					AW_SLIDE | AW_VER_NEGATIVE,
				};
			// Seeded from the clock's ticks truncated to int. Reading ctrl.Handle below creates
			// the window handle if the control has none yet.
			Random rand = new Random((int)DateTime.Now.Ticks);
			// Where the window system has no AnimateWindow (Mono's user32), the window shows unanimated.
			try { return AnimateWindow(ctrl.Handle, dwTime, dwFlags[rand.Next(dwFlags.Length)]); }
			catch (EntryPointNotFoundException) { return false; }
		}
		#endregion


		/// <summary>
		/// 概预算软件根目录
		/// </summary>
		static public string SoftPath
		{
			get
			{
				// Computed once, so later changes to the base directory are not seen.
				if (m_strSoftPath == null)
				{
					// Trailing separators are stripped and exactly one '/' is appended, so
					// LastIndexOfAny below always finds that '/' and nIndex is never -1.
					m_strSoftPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/') + "/";

					int nIndex = m_strSoftPath.LastIndexOfAny(new char[]{'\\', '/'});
					if (nIndex != -1)
					{
						// Cuts off the appended '/': "C:\App\" becomes "C:\App/" and then
						// "C:\App". Callers therefore add their own leading "\" before file names.
						m_strSoftPath = m_strSoftPath.Substring(0,nIndex);
					}
				}
				return m_strSoftPath;
			}
		}

		/// <summary>
		/// 是否需要使用物资编码的标记
		/// </summary>
		static bool m_bChecked物资编码 = false;
		/// <summary>
		/// 是否需要使用物资编码的值
		/// </summary>
		static bool m_bHas物资编码 = false;
		/// <summary>
		/// 是否需要使用物资编码
		/// </summary>
		static public bool Has物资编码
		{
			get
			{
				// The marker file is checked only on the first read; creating or deleting it later
				// has no effect for the rest of the process.
				if (!m_bChecked物资编码)
				{
					m_bChecked物资编码 = true;
					m_bHas物资编码 = File.Exists(SoftPath + @"\使用物资编码.txt");
				}

				return m_bHas物资编码;
			}
		}

		/// <summary>
		/// 是否需要使用设备物资编码的标记
		/// </summary>
		static bool m_bChecked设备物资编码 = false;
		/// <summary>
		/// 是否需要使用设备物资编码的值
		/// </summary>
		static bool m_bHas设备物资编码 = false;
		/// <summary>
		/// 是否需要使用设备物资编码
		/// </summary>
		static public bool Has设备物资编码
		{
			get
			{
				// Same once-only marker-file check as Has物资编码, with its own file and its own pair
				// of fields.
				if (!m_bChecked设备物资编码)
				{
					m_bChecked设备物资编码 = true;
					m_bHas设备物资编码 = File.Exists(SoftPath + @"\使用设备物资编码.txt");
				}

				return m_bHas设备物资编码;
			}
		}

		/// <summary>
		/// Returns true only when both global switches are on and the project that owns
		/// single-project nSPID has a true 竖表打印 value. A missing row, a DBNull value or any
		/// exception gives false.
		/// </summary>
		static public bool Get竖表打印(System.Data.OleDb.OleDbConnection con,int nSPID)
		{
			if (Tool.HasVerTable && GlobalVariant.m_bStandardGYS)
			{
				try
				{
					System.Data.OleDb.OleDbCommand cmd = new OleDbCommand("SELECT A.竖表打印 FROM 工程项目信息表 A INNER JOIN 单项工程基本信息表 B ON A.项目ID = B.项目ID Where B.单项工程ID="+nSPID,con);
					
					object temp = cmd.ExecuteScalar();
					// ExecuteScalar gives null when no row matches and DBNull when the column is
					// empty; both are checked before Convert.ToBoolean.
					return (temp != null) && (temp != System.DBNull.Value) && Convert.ToBoolean(temp);
				}
				catch
				{}
			}
			return false;
		}
		#endregion

		#region 数据库配置信息
		static public System.Collections.SortedList m_sortedListFor多项汇总表 = null;

		static public DataTable m_dt材料主类表 = null;
		static public DataTable m_dt材料子类表 = null;
		/// <summary>
		/// Opens Tool's ration connection if needed, then fills each of the two category tables
		/// only while it is still null, so repeated calls query the database once per table.
		/// </summary>
		static public void Initial材料树表()
		{
			if (Tool.ConnectionRation.State != ConnectionState.Open)
			{
				Tool.OpenRationConnection();
			}
			if (m_dt材料主类表 == null)
			{
				m_dt材料主类表 = new DataTable();
				OleDbDataAdapter da = Tool.GetRationDataAdapter("Select * From 材料主类表");
				da.Fill(m_dt材料主类表);
			}
			if (m_dt材料子类表 == null)
			{
				OleDbDataAdapter da = Tool.GetRationDataAdapter("Select * From 材料类别表");
				m_dt材料子类表 = new DataTable();
				da.Fill(m_dt材料子类表);
			}
		}

		/// <summary>
		/// Builds a three-level tree under a new root "材料类别". The root's Tag is 0, main categories
		/// carry the negated ID and subcategories the positive ID, so a handler can tell the levels
		/// apart by sign: main ID 3 gets Tag -3 and its subcategory ID 12 gets Tag 12. Existing
		/// nodes are kept, so a second call adds a second root. The six ints are image and
		/// selected-image index pairs for root, main and sub nodes.
		/// </summary>
		static public void Initial材料树(TreeView treeView,int nImgT1,int nImgT2,int nImgM1,int nImgM2,int nImgS1,int nImgS2)
		{
			treeView.BeginUpdate();
			Initial材料树表();
			TreeNode node5 = new TreeNode("材料类别", nImgT1, nImgT2);
			node5.Tag = 0;
			treeView.Nodes.Add(node5);
			foreach (DataRow row in m_dt材料主类表.Rows)
			{
				TreeNode node = new TreeNode(row["类别名称"].ToString(), nImgM1, nImgM2);
				// The ID columns are unboxed directly as int, so their column type must be Int32
				// or the cast throws.
				int id = (int)row["ID"];
				node.Tag = -id;
				// Subcategories are matched to their main category through the 材料主类ID column of
				// the cached table.
				DataRow[] rows = m_dt材料子类表.Select("材料主类ID=" + id);
				foreach (DataRow row2 in rows)
				{
					TreeNode node2 = new TreeNode(row2["类别名称"].ToString(), nImgS1, nImgS2);
					node2.Tag = (int)row2["ID"];
					node.Nodes.Add(node2);
				}
				node5.Nodes.Add(node);
			}
			node5.Expand();
			treeView.EndUpdate();
		}

		/// <summary>
		/// Shared light-gray background colour.
		/// </summary>
		static public Color m_corlorReadOnlyBK = Color.FromArgb(223,223,223);
		#endregion

		static private string m_strPaintStyle = null;
		/// <summary>
		/// Returns "MixedXP" only when not on NT or when the NT version is below 5.1. Otherwise the
		/// field stays null, so the OS check repeats on every call and null is returned.
		/// </summary>
		static public string GetGridControlPaintStyle()
		{
			if (m_strPaintStyle == null)
			{
				OperatingSystem osVersion = System.Environment.OSVersion;
				if ((osVersion.Platform != PlatformID.Win32NT) ||
					(osVersion.Version.Major < 5) ||
					(osVersion.Version.Major==5) && (osVersion.Version.Minor<1))
				{
					m_strPaintStyle = "MixedXP";
				}
			}
			return m_strPaintStyle;
		}
		/// <summary>
		/// DataTable.Rows still holds rows marked Deleted until AcceptChanges, so a pending delete
		/// also counts as a change. An empty table gives false.
		/// </summary>
		static public bool IsDataTableModified(DataTable dt)
		{
			foreach (DataRow row in dt.Rows)
			{
				if ((row.RowState==DataRowState.Modified) ||
					(row.RowState == DataRowState.Deleted) ||
					(row.RowState==DataRowState.Added))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Passes "" as the default, so null, DBNull, unconvertible input and zero all give an
		/// empty string.
		/// </summary>
		static public string GetDecimalString(object obj,string strFormat)
		{
			return GetDecimalString(obj,strFormat,"");
		}
		/// <summary>
		/// Adds the formatted text, not the raw value, to dTotal, so the total follows what is
		/// shown after strFormat is applied. For example, obj "7 " with format "0.0" returns "7.0"
		/// and a total of 10 becomes 17.0. Empty results skip the add, and parse failures are
		/// ignored.
		/// </summary>
		static public string GetDecimalString(object obj,string strFormat,ref decimal dTotal)
		{
			string str = GetDecimalString(obj,strFormat);
			try
			{
				if (str.Length>0)
				{
					dTotal += Convert.ToDecimal(str.Trim());
				}
			}
			catch
			{
			}
			return str;
		}
		/// <summary>
		/// Null, DBNull and any value that Convert.ToDecimal rejects are treated as 0; strings are
		/// trimmed first. When the value is 0 and strDefault is not null, strDefault is returned
		/// instead of a formatted zero. For example, (0m,"0.00","-") gives "-", while
		/// (0m,"0.00",null) gives "0.00".
		/// </summary>
		static public string GetDecimalString(object obj,string strFormat,string strDefault)
		{
			decimal dValue = 0;
			try
			{
				if (!(obj is DBNull) && (obj != null))
				{
					if(obj is string)
					{
						dValue = Convert.ToDecimal(((string)obj).Trim());
					}
					else
					{
						dValue = Convert.ToDecimal(obj);
					}
				}
			}
			catch
			{
			}

			if ((strDefault != null) && (dValue == 0))
			{
				return strDefault;
			}
			return dValue.ToString(strFormat);
		}
		/// <summary>
		/// Joins one condition per field with " And " into a filter that matches the row's values
		/// in version ver. Non-empty strings become Field='value'. Empty strings, and DBNull in
		/// string columns, become (Field='' Or Field…) using Tool's 为空 text. Other DBNull values
		/// become the field followed by that text, and all remaining values are appended as text.
		/// For example, fields A and B holding "O'K" and 5 give "A='O''K' And B=5". An empty
		/// collection returns "".
		/// </summary>
		static public string GetCombinationString(StringCollection strs,DataRow row,DataRowVersion ver)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			bool bFirst = true;
			foreach (string strField in strs)
			{
				if (bFirst)
				{
					bFirst = false;
				}
				else
				{
					sb.Append(" And ");
				}
				object v = row[strField,ver];
				if (v is string)
				{
					// Doubling single quotes keeps a value such as O'K inside the quoted literal.
					string temp = ((string)v).Replace("'","''");
					if (temp.Length > 0)
					{
						sb.Append(strField);
						sb.Append("='");
						sb.Append(temp);
						sb.Append("'");
					}
					else
					{
						sb.Append("(");
						sb.Append(strField);
						sb.Append("='' Or ");
						sb.Append(strField);
						sb.Append(Tool.GetString(Tool.@string.为空) + ")");
					}
				}
				else if (!v.Equals(DBNull.Value))
				{
					sb.Append(strField);
					sb.Append("=");
					// The value is appended through its ToString, so numbers and dates follow the
					// current culture's format.
					sb.Append(v);
				}
				else
				{
					// The column is looked up only here, to choose between the string form and the
					// non-string form of the empty test.
					DataColumn col = row.Table.Columns[strField];
					if (col.DataType == typeof(string))
					{
						sb.Append("(");
						sb.Append(strField);
						sb.Append("='' Or ");
						sb.Append(strField);
						sb.Append(Tool.GetString(Tool.@string.为空) + ")");
					}
					else
					{
						sb.Append(strField);
						sb.Append(Tool.GetString(Tool.@string.为空));
					}
				}
			}
			return sb.ToString();
		}
		static public string GetCombinationString(StringCollection strs,DataRow row)
		{
			// Modified rows are read as Current; rows in any other state use Default, which
			// DataRow resolves itself.
			DataRowVersion ver = (row.RowState==DataRowState.Modified)?DataRowVersion.Current:DataRowVersion.Default;
			return GetCombinationString(strs,row,ver);
		}

		/// <summary>
		/// 得到组合字符串（来自原值版）
		/// </summary>
		static public string GetOrigionCombinationString(StringCollection strs,DataRow row)
		{
			// Original is used when the row has it, so a modified or deleted row is matched on its
			// values as loaded. Added rows have no Original and fall back to Default.
			DataRowVersion ver = DataRowVersion.Original;
			if (!row.HasVersion(DataRowVersion.Original))
			{
				ver = DataRowVersion.Default;
			}
			return GetCombinationString(strs,row,ver);
		}
		/// <summary>
		/// True only for the FIBER and LINE project types.
		/// </summary>
		static public bool 需要小工日调整(int nMainType)
		{
			return (nMainType == (int)Enum_工程类别.FIBER) || (nMainType == (int)Enum_工程类别.LINE);
		}

		/// <summary>
		/// 是否设备工程
		/// </summary>
		static public bool 是否设备工程(int nMainType)
		{
			return (nMainType == (int)Enum_工程类别.INSTALL)
				||(nMainType == (int)Enum_工程类别.REPAIR)
				||(nMainType == (int)Enum_工程类别.MACHINE);
		}
		static private DataTable m_dt控制类型 = null;
		/// <summary>
		/// Built once in memory with four rows in a fixed order. Fill控制类型 relies on 手动费率_公式 being
		/// the last row.
		/// </summary>
		static public DataTable 控制类型表
		{
			get
			{
				if (m_dt控制类型 == null)
				{
					m_dt控制类型 = new DataTable();
					m_dt控制类型.Columns.Add("控制ID",typeof(int));
					m_dt控制类型.Columns.Add("控制描述");
					m_dt控制类型.LoadDataRow(new object[]{0,"不计算"},true);
					m_dt控制类型.LoadDataRow(new object[]{(int)Enum_Char_Control.费用数值,"费用数值"},true);
					m_dt控制类型.LoadDataRow(new object[]{(int)Enum_Char_Control.计算公式,"计算公式"},true);
					m_dt控制类型.LoadDataRow(new object[]{(int)Enum_Char_Control.手动费率_公式,"手动费率 公式"},true);
				}
				return m_dt控制类型;
			}
		}
		static public void Fill控制类型(RepositoryItemComboBox repositoryItemComboBox控制类型)
		{
			Fill控制类型(repositoryItemComboBox控制类型,false);
		}
		static public void Fill控制类型(RepositoryItemComboBox repositoryItemComboBox控制类型,bool bHas手动费率)
		{
			repositoryItemComboBox控制类型.Items.BeginUpdate();
			repositoryItemComboBox控制类型.Items.Clear();
			// Without bHas手动费率 the loop stops one row early and leaves out 手动费率_公式. The combo-box
			// items are the 控制ID values, not the descriptions.
			for (int i = 0; i < 控制类型表.Rows.Count-(bHas手动费率?0:1); i++)
			{
				repositoryItemComboBox控制类型.Items.Add(控制类型表.Rows[i]["控制ID"]);
			}
			repositoryItemComboBox控制类型.Items.EndUpdate();
		}

		#region 配置信息部分
		/// <summary>
		/// Null until a caller sets it; while it is null, Save配置信息 writes nothing.
		/// </summary>
		static public string m_str配置信息文件 = null;
		static public DataSet m_dataset配置 = new DataSet();
		static public void Save配置信息()
		{
			try
			{
				if (m_str配置信息文件 != null)
				{
					// Any write error is swallowed, so a failed save is not reported.
					m_dataset配置.WriteXml(m_str配置信息文件);
				}
			}
			catch
			{
			}
		}
		static private DataView m_dv配置信息 = null;
		/// <summary>
		/// Creates the view once. It reuses the table named by Tool's 配置信息表 string, or adds a new
		/// one with 描述 and 值 string columns. If this fails, m_dv配置信息 stays null and the next call
		/// tries again.
		/// </summary>
		static private void Check配置信息()
		{
			try
			{
				if (m_dv配置信息 == null)
				{
					DataTable dt;
					string str = Tool.GetString(Tool.@string.配置信息表);
					if (m_dataset配置.Tables.Contains(str))
					{
						dt = m_dataset配置.Tables[str];
					}
					else
					{
						dt = new DataTable(str);
						dt.Columns.Add("描述",typeof(string));
						dt.Columns.Add("值",typeof(string));
						m_dataset配置.Tables.Add(dt);
					}
					// Sorting on 描述 is what lets DataView.Find look up a setting by its key.
					m_dv配置信息 = new DataView(dt,"","描述",DataViewRowState.CurrentRows);
				}
			}
			catch
			{
			}
		}
		static private bool Get配置BoolValue(string strValue)
		{
			return Get配置BoolValue(strValue,false);
		}
		/// <summary>
		/// Returns nDefaultValue when the key is missing or its 值 text does not convert to int: "1"
		/// gives 1, while "abc" gives the default.
		/// </summary>
		static private int Get配置IntValue(string strValue,int nDefaultValue)
		{
			int nTemp = nDefaultValue;
			try
			{
				Check配置信息();
				if (m_dv配置信息 != null)
				{
					// Find returns the index of the row whose 描述 equals the key, or -1.
					int nIndex = m_dv配置信息.Find(strValue);
					if (nIndex != -1)
					{
						nTemp = Convert.ToInt32(m_dv配置信息[nIndex]["值"]);
					}
				}
			}
			catch
			{
			}
			return nTemp;
		}

		/// <summary>
		/// Wraps the ref overload and returns strDefault when the key is missing.
		/// </summary>
		static private string Get配置StringValue(string strValue,string strDefault)
		{
			string strResult = null;
			if (Get配置StringValue(ref strResult,strValue))
			{
				return strResult;
			}
			return strDefault;
		}
		/// <summary>
		/// Sets strResult and returns true only when the key exists. A DBNull 值 makes the cast
		/// throw, which is caught and reported as false with strResult unchanged.
		/// </summary>
		static private bool Get配置StringValue(ref string strResult,string strValue)
		{
			try
			{
				Check配置信息();
				if (m_dv配置信息 != null)
				{
					int nIndex = m_dv配置信息.Find(strValue);
					if (nIndex != -1)
					{
						strResult = (string)m_dv配置信息[nIndex]["值"];
						return true;
					}
				}
			}
			catch
			{
			}
			return false;
		}
		static public int 自动升级方式
		{
			get
			{
				return Get配置IntValue("自动升级方式",1);
			}
			set
			{
				Set配置IntValue("自动升级方式",value);
			}
		}
		/// <summary>
		/// Write-only; read the value through Get自动升级路径, which also reports whether a value exists.
		/// </summary>
		static public string 自动升级路径
		{
			set
			{
				Set配置StringValue("自动升级路径",value);
			}
		}
		static public bool Get自动升级路径(ref string strValue)
		{
			return Get配置StringValue(ref strValue,"自动升级路径");
		}
		/// <summary>
		/// Written with the current culture's "g" format and read back with Convert.ToDateTime, so
		/// both steps depend on the same culture. When nothing is stored, a fixed default date is
		/// returned. Parse errors are not caught here, so they reach the caller.
		/// </summary>
		static public System.DateTime 上次升级时间
		{
			get
			{
				System.DateTime dtValue;
				string str = null;
				if (Get配置StringValue(ref str,"上次升级时间"))
				{
					dtValue = Convert.ToDateTime(str);
				}
				else
				{
					dtValue = new System.DateTime(2000,1,1);
				}
				return dtValue;
			}
			set
			{
				Set配置StringValue("上次升级时间",value.ToString("g"));
			}
		}
		/// <summary>
		/// Bools are stored as ints: any nonzero value reads as true, and the default is passed on
		/// as 1 or 0.
		/// </summary>
		static private bool Get配置BoolValue(string strValue,bool bDefaultValue)
		{
			return Get配置IntValue(strValue,bDefaultValue?1:0)!=0;
		}

		static private void Set配置IntValue(string strName,int nValue)
		{
			Set配置StringValue(strName,nValue.ToString());
		}
		/// <summary>
		/// Updates the row with this 描述 or appends a new one; nothing reaches disk until Save配置信息
		/// runs. Errors, including a null view after Check配置信息 failed, are swallowed and the value
		/// is dropped.
		/// </summary>
		static private void Set配置StringValue(string strName,string strValue)
		{
			try
			{
				Check配置信息();
				int nIndex = m_dv配置信息.Find(strName);
				if (nIndex != -1)
				{
					m_dv配置信息[nIndex]["值"] = strValue;
				}
				else
				{
					DataRow row = m_dv配置信息.Table.NewRow();
					row["描述"] = strName;
					row["值"] = strValue;
					m_dv配置信息.Table.Rows.Add(row);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Stored as "1" or "0".
		/// </summary>
		static private void Set配置BoolValue(string strName,bool bValue)
		{
			Set配置IntValue(strName,bValue?1:0);
		}

		static public bool NeedTotalIndex
		{
			get
			{
				// The key text comes from Tool.GetString rather than a literal, as with a few
				// other settings below.
				return Get配置BoolValue(Tool.GetString(Tool.@string.需要计算总价指标));
			}
			set
			{
				Set配置BoolValue(Tool.GetString(Tool.@string.需要计算总价指标),value);
			}
		}

		static public int 大排行方式
		{
			get
			{
				return Get配置IntValue("大排行方式",0);
			}
			set
			{
				Set配置IntValue("大排行方式",value);
			}
		}
		static public bool 表三乙机械名称输出时包含规格型号
		{
			get
			{
				return Get配置BoolValue("表三乙机械名称输出时包含规格型号",true);
			}
			set
			{
				Set配置BoolValue("表三乙机械名称输出时包含规格型号",value);
			}
		}

		static public bool 表三甲在不输出扩展定额后缀时定额名称按标准定额输出
		{
			get
			{
				return Get配置BoolValue("表三甲在不输出扩展定额后缀时定额名称按标准定额输出");
			}
			set
			{
				Set配置BoolValue("表三甲在不输出扩展定额后缀时定额名称按标准定额输出",value);
			}
		}
		static public string 材料表中不计入造价的材料备注文字
		{
			get
			{
				return Get配置StringValue("材料表中不计入造价的材料备注文字","不计入造价");
			}
			set
			{
				Set配置StringValue("材料表中不计入造价的材料备注文字",value);
			}
		}
		static public int 默认模板ID
		{
			get
			{
				return Get配置IntValue("模板编号",1);
			}
			set
			{
				Set配置IntValue("模板编号",value);
			}
		}
		static public bool OtherType材料不计四费
		{
			get
			{
				return Get配置BoolValue("其它类材料不计四费");
			}
			set
			{
				Set配置BoolValue("其它类材料不计四费",value);
			}
		}
		static public bool Tab2标准埴写方式
		{
			get
			{
				return Get配置BoolValue("表二标准埴写方式");
			}
			set
			{
				Set配置BoolValue("表二标准埴写方式",value);
			}
		}
		static public bool 自动替换概预结决字
		{
			get
			{
				return Get配置BoolValue("自动替换概预结决字",true);
			}
			set
			{
				Set配置BoolValue("自动替换概预结决字",value);
			}
		}
		static public bool 反向打印
		{
			get
			{
				return Get配置BoolValue("反向打印");
			}
			set
			{
				Set配置BoolValue("反向打印",value);
			}
		}
		/// <summary>
		/// A stored format wins. Otherwise the format is derived from two bool settings. With their
		/// defaults (print to the day, not simplified) the result is "yyyy年MM月dd日". Turning on the
		/// simplified flag gives "yy.MM.dd". Turning off day output gives "yyyy年MM月", whatever the
		/// simplified flag says.
		/// </summary>
		static public string 编制日期格式
		{
			get
			{
				string str = null;
				if (!Get配置StringValue(ref str,"编制日期格式"))
				{
					if (编制日期打印到日)
					{
						if (日期以简化方式输出)
						{
							str = "yy.MM.dd";
						}
						else
						{
							str = "yyyy年MM月dd日";
						}
					}
					else
					{
						str = "yyyy年MM月";
					}
				}
				return str;
			}
			set
			{
				Set配置StringValue("编制日期格式",value);
			}
		}
		/// <summary>
		/// Read only by 编制日期格式 when no explicit format is stored.
		/// </summary>
		static private bool 编制日期打印到日
		{
			get
			{
				return Get配置BoolValue("编制日期打印到日",true);
			}
			set
			{
				Set配置BoolValue("编制日期打印到日",value);
			}
		}
		static private bool 日期以简化方式输出
		{
			get
			{
				return Get配置BoolValue("日期以简化方式输出");
			}
			set
			{
				Set配置BoolValue("日期以简化方式输出",value);
			}
		}
		static public bool 表四材料单价保留4位
		{
			get
			{
				return Get配置BoolValue("表四材料单价保留4位");
			}
			set
			{
				Set配置BoolValue("表四材料单价保留4位",value);
			}
		}
		static public bool 表四材料表忽略优惠
		{
			get
			{
				return Get配置BoolValue("表四材料表忽略优惠");
			}
			set
			{
				Set配置BoolValue("表四材料表忽略优惠",value);
			}
		}
		static public bool 工程监理费费率使用内差法计算
		{
			get
			{
				return Get配置BoolValue("工程监理费费率使用内差法计算");
			}
			set
			{
				Set配置BoolValue("工程监理费费率使用内差法计算",value);
			}
		}
		
		static public bool 表三甲单位工日按乘以系数后输出
		{
			get
			{
				return Get配置BoolValue("表三甲单位工日按乘以系数后输出");
			}
			set
			{
				Set配置BoolValue("表三甲单位工日按乘以系数后输出",value);
			}
		}

		static public bool 表四材料表中按材料类别单独输出四费
		{
			get
			{
				return Get配置BoolValue(Tool.GetString(Tool.@string.表四材料表中按材料类别单独输出四费));
			}
			set
			{
				Set配置BoolValue(Tool.GetString(Tool.@string.表四材料表中按材料类别单独输出四费),value);
			}
		}
		static public bool 表一工程费分行输出
		{
			get
			{
				return Get配置BoolValue(Tool.GetString(Tool.@string.表一工程费分行输出),true);
			}
			set
			{
				Set配置BoolValue(Tool.GetString(Tool.@string.表一工程费分行输出),value);
			}
		}
		static public bool 表一预备费始终输出
		{
			get
			{
				return Get配置BoolValue("表一预备费始终输出");
			}
			set
			{
				Set配置BoolValue("表一预备费始终输出",value);
			}
		}

		static public bool 局供材料费计入主材费
		{
			get
			{
				return Get配置BoolValue("局供材料费计入主材费",true);
			}
			set
			{
				Set配置BoolValue("局供材料费计入主材费",value);
			}
		}
		/// <summary>
		/// Defaults to false, unlike the matching 自筹 and 利库 tax settings, which default to true.
		/// </summary>
		static public bool 局供材料计算税金
		{
			get
			{
				return Get配置BoolValue("局供材料计算税金");
			}
			set
			{
				Set配置BoolValue("局供材料计算税金",value);
			}
		}
		static public bool 局供材料计算辅材费
		{
			get
			{
				return Get配置BoolValue("局供材料计算辅材费",true);
			}
			set
			{
				Set配置BoolValue("局供材料计算辅材费",value);
			}
		}
		static public bool 局供材料计算表五相关费用
		{
			get
			{
				return Get配置BoolValue("局供材料计算表五相关费用",true);
			}
			set
			{
				Set配置BoolValue("局供材料计算表五相关费用",value);
			}
		}

		static public bool 局供材料费计入表一
		{
			get
			{
				return Get配置BoolValue("局供材料费计入表一",true);
			}
			set
			{
				Set配置BoolValue("局供材料费计入表一",value);
			}
		}
		/// <summary>
		/// The three "直接计入表一需安设备费" switches default to false, while most other material-source
		/// switches default to true.
		/// </summary>
		static public bool 局供材料费直接计入表一需安设备费
		{
			get
			{
				return Get配置BoolValue("局供材料费直接计入表一需安设备费",false);
			}
			set
			{
				Set配置BoolValue("局供材料费直接计入表一需安设备费",value);
			}
		}
		

		static public bool 自筹材料费计入主材费
		{
			get
			{
				return Get配置BoolValue("自筹材料费计入主材费",true);
			}
			set
			{
				Set配置BoolValue("自筹材料费计入主材费",value);
			}
		}
		static public bool 自筹材料计算税金
		{
			get
			{
				return Get配置BoolValue("自筹材料计算税金",true);
			}
			set
			{
				Set配置BoolValue("自筹材料计算税金",value);
			}
		}
		static public bool 自筹材料计算辅材费
		{
			get
			{
				return Get配置BoolValue("自筹材料计算辅材费",true);
			}
			set
			{
				Set配置BoolValue("自筹材料计算辅材费",value);
			}
		}
		static public bool 自筹材料计算表五相关费用
		{
			get
			{
				return Get配置BoolValue("自筹材料计算表五相关费用",true);
			}
			set
			{
				Set配置BoolValue("自筹材料计算表五相关费用",value);
			}
		}
		static public bool 自筹材料费计入表一
		{
			get
			{
				return Get配置BoolValue("自筹材料费计入表一",true);
			}
			set
			{
				Set配置BoolValue("自筹材料费计入表一",value);
			}
		}
		static public bool 自筹材料费直接计入表一需安设备费
		{
			get
			{
				return Get配置BoolValue("自筹材料费直接计入表一需安设备费",false);
			}
			set
			{
				Set配置BoolValue("自筹材料费直接计入表一需安设备费",value);
			}
		}

		static public bool 利库材料费计入主材费
		{
			get
			{
				return Get配置BoolValue("利库材料费计入主材费",true);
			}
			set
			{
				Set配置BoolValue("利库材料费计入主材费",value);
			}
		}
		static public bool 利库材料计算税金
		{
			get
			{
				return Get配置BoolValue("利库材料计算税金",true);
			}
			set
			{
				Set配置BoolValue("利库材料计算税金",value);
			}
		}
		static public bool 利库材料计算辅材费
		{
			get
			{
				return Get配置BoolValue("利库材料计算辅材费",true);
			}
			set
			{
				Set配置BoolValue("利库材料计算辅材费",value);
			}
		}
		static public bool 利库材料计算表五相关费用
		{
			get
			{
				return Get配置BoolValue("利库材料计算表五相关费用",true);
			}
			set
			{
				Set配置BoolValue("利库材料计算表五相关费用",value);
			}
		}
		static public bool 利库材料费计入表一
		{
			get
			{
				return Get配置BoolValue("利库材料费计入表一",true);
			}
			set
			{
				Set配置BoolValue("利库材料费计入表一",value);
			}
		}
		static public bool 利库材料费直接计入表一需安设备费
		{
			get
			{
				return Get配置BoolValue("利库材料费直接计入表一需安设备费",false);
			}
			set
			{
				Set配置BoolValue("利库材料费直接计入表一需安设备费",value);
			}
		}
		static public bool 自动全部生成
		{
			get
			{
				return Get配置BoolValue("自动全部生成");
			}
			set
			{
				Set配置BoolValue("自动全部生成",value);
			}
		}
		static public bool 生产准备费人数按进一法计算
		{
			get
			{
				return Get配置BoolValue("生产准备费人数按进一法计算");
			}
			set
			{
				Set配置BoolValue("生产准备费人数按进一法计算",value);
			}
		}
		static public bool 运营费在表一中列支
		{
			get
			{
				return Get配置BoolValue("运营费在表一中列支");
			}
			set
			{
				Set配置BoolValue("运营费在表一中列支",value);
			}
		}

		static public bool 表三甲不打印工日为0的项
		{
			get
			{
				return Get配置BoolValue("表三甲不打印工日为0的项");
			}
			set
			{
				Set配置BoolValue("表三甲不打印工日为0的项",value);
			}
		}
		/// <summary>
		/// Defaults to true, unlike the neighbouring zero-value print switches, which default to
		/// false.
		/// </summary>
		static public bool 表四材料表不打印数量为0的项
		{
			get
			{
				return Get配置BoolValue("表四材料表不打印数量为0的项",true);
			}
			set
			{
				Set配置BoolValue("表四材料表不打印数量为0的项",value);
			}
		}
		static public bool 表四材料表不打印单价为0的项
		{
			get
			{
				return Get配置BoolValue("表四材料表不打印单价为0的项");
			}
			set
			{
				Set配置BoolValue("表四材料表不打印单价为0的项",value);
			}
		}
		static public bool 表五甲不打印合价为0的项
		{
			get
			{
				return Get配置BoolValue("表五甲不打印合价为0的项");
			}
			set
			{
				Set配置BoolValue("表五甲不打印合价为0的项",value);
			}
		}
		static public bool 表三甲每页最后一行为该页小计
		{
			get
			{
				return Get配置BoolValue("表三甲每页最后一行为该页小计");
			}
			set
			{
				Set配置BoolValue("表三甲每页最后一行为该页小计",value);
			}
		}
		static public bool 设备明细费作为需安设备费
		{
			get
			{
				return Get配置BoolValue("设备明细费作为需安设备费");
			}
			set
			{
				Set配置BoolValue("设备明细费作为需安设备费",value);
			}
		}
		static public bool 设备明细费表一输出不单列
		{
			get
			{
				return Get配置BoolValue("设备明细费表一输出不单列");
			}
			set
			{
				Set配置BoolValue("设备明细费表一输出不单列",value);
			}
		}
		static public bool 备品备件费作为需安设备费
		{
			get
			{
				return Get配置BoolValue("备品备件费作为需安设备费");
			}
			set
			{
				Set配置BoolValue("备品备件费作为需安设备费",value);
			}
		}
		static public bool 备品备件费表一输出不单列
		{
			get
			{
				return Get配置BoolValue("备品备件费表一输出不单列");
			}
			set
			{
				Set配置BoolValue("备品备件费表一输出不单列",value);
			}
		}
		static public string 不自动加在定额编号上的状态
		{
			get
			{
				return Get配置StringValue("不自动加在定额编号上的状态","");
			}
			set
			{
				Set配置StringValue("不自动加在定额编号上的状态",value);
			}
		}
		/// <summary>
		/// The stored int is cast without a range check. Get单项工程基本信息Order sends any value outside
		/// the named cases to its default branch.
		/// </summary>
		static public Utility.P单项工程排列方式Enum 单项工程排序方式
		{
			get
			{
				return (Utility.P单项工程排列方式Enum)Get配置IntValue("单项工程排序方式",(int)Utility.P单项工程排列方式Enum.Create);
			}
			set
			{
				Set配置IntValue("单项工程排序方式",(int)value);
			}
		}
		#endregion

		/// <summary>
		/// Only Control senders are changed; null and other objects are ignored. The property is
		/// written only when it differs.
		/// </summary>
		static public void SetControlImeMode(object sender)
		{
			if (sender != null)
			{
				Control ctrl = sender as Control;
				if ((ctrl != null) && (ctrl.ImeMode != ImeMode.NoControl))
				{
					ctrl.ImeMode = ImeMode.NoControl;
				}
			}
		}
		/// <summary>
		/// For each table style mapped to the bound table, text-box columns bound to a non-string
		/// data column get ImeMode.NoControl, while string columns keep their mode. A DataSet
		/// source matches styles by the table names in the set; a DataTable or DataView source
		/// matches by its own table name. Any other source type ends the method at the first style.
		/// </summary>
		static public void SetDataGridImeMode(DataGrid dataGrid)
		{
			object ds = dataGrid.DataSource;
			if (ds == null)
			{
				return;
			}
			foreach (DataGridTableStyle dgts in dataGrid.TableStyles)
			{
				DataTable dt = null;
				if (ds is DataSet)
				{
					DataSet d = ds as DataSet;
					if(!d.Tables.Contains(dgts.MappingName))
					{
						continue;
					}
					dt = d.Tables[dgts.MappingName];
				}
				else if (ds is DataTable)
				{
					dt = ds as DataTable;
					if (dt.TableName != dgts.MappingName)
					{
						continue;
					}
				}
				else if(ds is DataView)
				{
					dt = (ds as DataView).Table;
					if (dt.TableName != dgts.MappingName)
					{
						continue;
					}
				}
				else
				{
					return;
				}

				foreach (DataGridColumnStyle dgcs in dgts.GridColumnStyles)
				{
					if (dgcs is DataGridTextBoxColumn)
					{
						// Column styles with no matching data column are skipped.
						if (dt.Columns.Contains(dgcs.MappingName))
						{
							Type type = dt.Columns[dgcs.MappingName].DataType;
							if (type != typeof(string))
							{
								(dgcs as DataGridTextBoxColumn).TextBox.ImeMode = ImeMode.NoControl;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// These fields are filled through the HelpProvider and ControlMain setters; the help
		/// members below do nothing until a provider is set.
		/// </summary>
		static private System.Windows.Forms.HelpProvider m_helpProvider1 = null;
		static private Control m_ctrlMain = null;
		/// <summary>
		/// Help keywords are stored with this extension, and CurrentHelp strips it again on
		/// reading.
		/// </summary>
		static private string m_strHlpExt = ".htm";
		static private DataTable m_dtMaterialSource = null;
		static public void ShowHelp()
		{
			try
			{
				if ((m_ctrlMain != null) && (m_helpProvider1 != null))
				{
					// Opens the provider's HelpNamespace for the main control; failures are
					// swallowed.
					Help.ShowHelp(m_ctrlMain,m_helpProvider1.HelpNamespace);
				}
			}
			catch
			{}
		}
		static public System.Windows.Forms.HelpProvider HelpProvider
		{
			set
			{
				m_helpProvider1 = value;
			}
		}
		static public Control ControlMain
		{
			set
			{
				m_ctrlMain = value;
			}
		}
		static public void ResetDefaultHelp()
		{
			if (m_helpProvider1 != null)
			{
				// The default keyword is "1" plus the extension, "1.htm".
				m_helpProvider1.SetHelpKeyword(m_ctrlMain,"1" + m_strHlpExt);
			}
		}
		/// <summary>
		/// Setting "25" stores "25.htm"; reading cuts the last m_strHlpExt.Length characters and
		/// gives back "25".
		/// </summary>
		static public string CurrentHelp
		{
			get
			{
				if (m_helpProvider1 != null)
				{
					string str = m_helpProvider1.GetHelpKeyword(m_ctrlMain);
					return str.Substring(0,str.Length-m_strHlpExt.Length);
				}
				return null;
			}
			set
			{
				if (m_helpProvider1 != null)
				{
					m_helpProvider1.SetHelpKeyword(m_ctrlMain,value + m_strHlpExt);
				}
			}
		}

		static public DataTable MaterialSource
		{
			// Loaded once through Tool's ration adapter and then shared.
			get
			{
				if(m_dtMaterialSource == null)
				{
					m_dtMaterialSource = new DataTable("材料来源名称表");
					(Tool.GetRationDataAdapter("Select * From 材料来源名称表")).Fill(m_dtMaterialSource);
				}
				return m_dtMaterialSource;
			}
		}

		static public DataTable Get单项工程_基本信息(OleDbTransaction trans,bool bNeedOrder)
		{
			// Uses the transaction's own connection, so the query runs inside trans.
			return Get单项工程_基本信息(trans.Connection,trans,bNeedOrder);
		}
		static public DataTable Get单项工程_基本信息(OleDbConnection con,bool bNeedOrder)
		{
			return Get单项工程_基本信息(con,null,bNeedOrder);
		}
		/// <summary>
		/// Returns "" when no ordering is wanted. Otherwise it returns the ORDER BY clause for the
		/// configured 单项工程排序方式, with PojectNODesc and any unknown value taking the default branch.
		/// </summary>
		static private string Get单项工程基本信息Order(bool bNeedOrder)
		{
			if (!bNeedOrder)
			{
				return "";
			}
			switch (单项工程排序方式)
			{
				case P单项工程排列方式Enum.Create:
					return " Order By 单项工程ID";
				case P单项工程排列方式Enum.Name:
					return " Order By 工程名称";
				case P单项工程排列方式Enum.PojectNO:
					return " Order By 工程编号";
				case P单项工程排列方式Enum.CreateDesc:
					return " Order By 单项工程ID Desc";
				case P单项工程排列方式Enum.NameDesc:
					return " Order By 工程名称 Desc";
				default:
					return " Order By 工程编号 Desc";
			}
		}
		static public DataTable Get单项工程_基本信息(OleDbConnection con,OleDbTransaction trans,bool bNeedOrder)
		{
			DataTable dt = new DataTable("单项工程基本信息表");
			try
			{
				// First leaves out rows whose 删除标记 is not 0. If this query throws, the catch
				// reruns it without that filter into the same table, and an error there reaches
				// the caller. trans may be null.
				using(OleDbDataAdapter da = new OleDbDataAdapter("Select * From 单项工程基本信息表 Where 删除标记=0"+Get单项工程基本信息Order(bNeedOrder),con))
				{
					da.SelectCommand.Transaction = trans;
					da.Fill(dt);
				}
			}
			catch
			{
				using(OleDbDataAdapter da = new OleDbDataAdapter("Select * From 单项工程基本信息表"+Get单项工程基本信息Order(bNeedOrder),con))
				{
					da.SelectCommand.Transaction = trans;
					da.Fill(dt);
				}
			}
			
			return dt;
		}
		/// <summary>
		/// Any error is swallowed and an empty table is returned, so callers cannot tell a missing
		/// nID from a failed query.
		/// </summary>
		static public DataTable Get单项工程_基本信息(OleDbConnection con,int nID)
		{
			DataTable dt = new DataTable("单项工程基本信息表");
			try
			{
				using(OleDbDataAdapter da = new OleDbDataAdapter("Select * From 单项工程基本信息表 Where 单项工程ID="+nID,con))
				{
					da.Fill(dt);
				}
			}
			catch
			{}
			return dt;
		}
		/// <summary>
		/// Overwrites strFileName with an HTML table encoded in GB2312: one header row of column
		/// names, then one row per DataRow. Values are written as their text without HTML escaping.
		/// Returns false on any error, otherwise true.
		/// </summary>
		static public bool WriteDataTableToFile(DataTable dt,string strFileName)
		{
			try
			{
				using (StreamWriter sw = new StreamWriter(strFileName,false,System.Text.Encoding.GetEncoding("GB2312")))
				{
					sw.WriteLine(@"<html><head>");
					sw.WriteLine("<meta http-equiv=Content-Type content=\"text/html; charset=GB2312\">");
					sw.WriteLine(@"</head><border><Table border=1><tr>");
					foreach(DataColumn dc in dt.Columns)
					{
						sw.Write(@"<td>");
						sw.Write(dc.ColumnName);
						sw.WriteLine(@"</td>");
					}
					sw.WriteLine(@"</tr>");
					foreach (DataRow dr in dt.Rows)
					{
						sw.WriteLine(@"<tr>");
						foreach(DataColumn dc in dt.Columns)
						{
							sw.Write(@"<td>");
							sw.Write(dr[dc]);
							sw.WriteLine(@"</td>");
						}
						sw.WriteLine(@"</tr>");
					}
					sw.WriteLine(@"</Table></border></html>");
				}
				return true;
			}
			catch
			{
			}
			return false;
		}

		static public ViewDataset m_ViewDataset = new ViewDataset();

		/// <summary>
		/// Saved as its int value by 单项工程排序方式, so reordering the members changes what stored
		/// settings mean; Create (0) is the default.
		/// </summary>
		public enum P单项工程排列方式Enum
		{
			Create,
			Name,
			PojectNO,
			CreateDesc,
			NameDesc,
			PojectNODesc,
		}

		#region OEM
		/// <summary>
		/// One of the two branding variants, and the only one that overrides OEMVersion (to false)
		/// and WebStartPage.
		/// </summary>
		sealed private class LanbeRio : OEMBase
		{
			public override bool OEMVersion
			{
				get
				{
					return false;
				}
			}
			public override string SoftName
			{
				get
				{
					return "成捷迅通信工程概预算 2008";
				}
			}
			protected override string SoftImageName
			{
				get
				{
					return "GARLETORSplash.bmp";
				}
			}
			public override string OpenSaveFileFilter
			{
				get
				{
					return "成捷迅通信工程概预算文件";
				}
			}
			public override string WebSite
			{
				get
				{
					return @"http://www.garletor.example";
				}
			}
			public override string WebStartPage
			{
				get
				{
					return @"http://www.garletor.example/Default.aspx";
				}
			}
			public override string CompanyCopyright
			{
				get
				{
					return "成捷迅软件";
				}
			}
		}
		/// <summary>
		/// Branding variant chosen when the marker dll exists. Its WebSite is null, so the
		/// inherited WebStartPage is null too.
		/// </summary>
		sealed private class WELSARIXSoft : OEMBase
		{
			public override string SoftName
			{
				get
				{
					return "二炮指挥自动化概预算";
				}
			}
			protected override string SoftImageName
			{
				get
				{
					return "WelsaRixGYS.bmp";
				}
			}
			public override string OpenSaveFileFilter
			{
				get
				{
					return "二炮指挥自动化概预算文件";
				}
			}
			public override string WebSite
			{
				get
				{
					return null;
				}
			}

			public override string CompanyCopyright
			{
				get
				{
					return "二炮概预算";
				}
			}

		}
		public abstract class OEMBase
		{
			protected OEMBase()
			{
			}
			public System.Drawing.Bitmap SoftImage
			{
				get
				{
					// The resource name is "brareria." plus SoftImageName. Each read creates a new
					// Bitmap, which the caller must dispose.
					Stream s = this.GetType().Assembly.GetManifestResourceStream("brareria."+SoftImageName);
					return new Bitmap(s);
				}
			}
			public abstract string SoftName
			{
				get;
			}
			public virtual bool OEMVersion
			{
				get
				{
					return true;
				}
			}
			protected abstract string SoftImageName
			{
				get;
			}
			public virtual string OpenSaveFileFilter
			{
				get
				{
					return "通信工程概预算文件";
				}
			}
			public string OpenSaveFileFilterText
			{
				get
				{
					// Forms a file-dialog filter pair: the description with "(*.BUD)" as the shown
					// text, and "*.BUD" as the pattern.
					return this.OpenSaveFileFilter+"(*.BUD)|*.BUD";
				}
			}
			public abstract string WebSite
			{
				get;
			}
			public virtual string WebStartPage
			{
				get
				{
					return WebSite;
				}
			}
			public abstract string CompanyCopyright
			{
				get;
			}
		}
		static private OEMBase m_oem = null;
		static public OEMBase OEM
		{
			get
			{
				return m_oem;
			}
			set
			{
				m_oem = value;
			}
		}
		/// <summary>
		/// Runs before any static member is first used. Static field initializers run before it, so
		/// m_strSoftPath is still null here and SoftPath computes the path. The OEM setter can
		/// replace the chosen variant later.
		/// </summary>
		static Utility()
		{
			if (File.Exists(SoftPath + @"\paopao.dll"))
			{
				m_oem = new WELSARIXSoft();
			}
			else
			{
				m_oem = new LanbeRio();
			}
		}
		#endregion
	}
}
