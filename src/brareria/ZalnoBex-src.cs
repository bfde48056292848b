/*
 * Holds several WinForms helpers and a formula evaluator. An event-args type carries a row, a
 * column and a flag. A subclass of GARLETORDataGrid adds only a designer container, which it
 * disposes. A folder-editor subclass wraps a FolderBrowserDialog whose description and root folder
 * are set before it is shown. The formula parser normalizes the formula text, splits it into
 * symbols and test-evaluates it with every variable set to zero. It computes a value by rebuilding
 * the text with variable values substituted, assigning that text as the expression of a static
 * one-row, one-column DataTable, and reading the computed cell; because the table is static, all
 * parser instances share it.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Security.Cryptography;
using System.Data;
using System.Text;

namespace brareria
{
	#region 数据网格自定义事件处理
	/// <summary>
	/// Carries a row index, a column index and a boolean for a grid-cell event; all three can still
	/// be changed after construction.
	/// </summary>
	public class DataGridEnableEventArgs : EventArgs{
		int _column;
		int _row;
		bool _enablevalue;
		public DataGridEnableEventArgs( int row, int col, bool val ){
			_row = row;
			_column = col;
			_enablevalue = val;
		}
		public int Column{
			get{ return _column;}
			set{ _column = value;}
		}
		public int Row{
			get{ return _row;}
			set{ _row = value;}
		}
		public bool EnableValue{
			get{ return _enablevalue;}
			set{ _enablevalue = value;}
		}
	}
	#endregion

	#region 工程量清单数据表格控件
	/// <summary>
	/// DataGridOfPiece 的摘要说明。
	/// </summary>
	public class DataGridOfPiece : brareria.GARLETORDataGrid
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates only the designer Container, which holds no child components here.
		/// </summary>
		public DataGridOfPiece()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the container only on the Dispose() path (disposing true); the base class
			// is disposed in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		/// <summary>
		/// Passes every message to the base class unchanged.
		/// </summary>
		public override bool PreProcessMessage(ref Message msg)
		{
			return base.PreProcessMessage (ref msg);
		}
	}
	#endregion

	#region 文件夹浏览
	/// <summary>
	/// DirBrowserBase 的摘要说明。
	/// </summary>
	public class DirBrowserBase : System.Windows.Forms.Design.FolderNameEditor
	{
		/// <summary>
		/// 标题
		/// </summary>
		public string Description
		{
			// Reads and writes the wrapped dialog directly, so a value set before ShowDialog is
			// the one the dialog displays.
			get{ return fb.Description;}
			set{ fb.Description = value;}
		}
		/// <summary>
		/// 返回路径
		/// </summary>
		public string ReturnPath{
			// Reflects the dialog's current selection, so it is meaningful after ShowDialog
			// returns OK.
			get{ return fb.SelectedPath;}
		}
		public DirBrowserBase(string strTitle):this(){
			Description = strTitle;
		}
		/// <summary>
		/// The folder is chosen in a FolderBrowserDialog.
		/// </summary>
		protected FolderBrowserDialog fb = new FolderBrowserDialog ();
		public DirBrowserBase()
		{
		}

		/// <summary>
		/// Both overloads return the dialog's result; check for OK before reading ReturnPath.
		/// </summary>
		public DialogResult ShowDialog(IWin32Window owner){
			return fb.ShowDialog (owner);
		}
		public DialogResult ShowDialog(){
			return fb.ShowDialog ();
		}
	}
	/// <summary>
	/// DirBrowser 的摘要说明。
	/// </summary>
	public class DirBrowser : DirBrowserBase{
		public DirBrowser(){
			this.Description = "请选择工程文件目录:";
			// Only file-system folders can be chosen, starting from the desktop.
			fb.RootFolder = Environment.SpecialFolder.Desktop;
		}
	}
	#endregion

	#region 公式计算
	/// <summary>
	/// 公式计算
	/// </summary>
	public class FormulaParser
	{
		#region 数学公式解析器
		#region 枚举

		/// <summary>
		/// 编译状态
		/// </summary>
		public enum ParseStatusEnum
		{
			/// <summary>
			/// None means Parse has not run since the formula last changed; the names after Error
			/// are aliases with the same value, so any of them compares equal to Error.
			/// </summary>
			None,
			OK,
			Error,
			PARSE__ERROR = Error,
			preStatusError = Error,
			VARIABLE_ERROR = Error,
		}

		/// <summary>
		/// 符号类型
		/// </summary>
		enum TypeEnum
		{ 
			Variable,
			Value,
			Operator,
			Function,
			Bracket,  
		}
		#endregion

		#region 变量数据映射表
		/// <summary>
		/// 变量数据映射表
		/// </summary>
		public class MapVariable2Value:DictionaryBase
		{
			/// <summary>
			/// 取变量值
			/// </summary>
			public decimal this[string variable]
			{
				// Keys are upper-cased on both read and write, so lookups ignore case; reading a
				// missing key unboxes null and throws.
				get{return (decimal)InnerHashtable[variable.ToUpper()];}
				set{InnerHashtable[variable.ToUpper()] = value;}
			}
            /// <summary>
            /// 检查变量是否存在
            /// </summary>
            /// <param name="variable">变量名</param>
            /// <returns>是否存在</returns>
            public bool ContainsKey(string variable)
            {
                return InnerHashtable.ContainsKey(variable.ToUpper());
            }
		}
		#endregion

		#region 符号表
		/// <summary>
		/// 符号表
		/// </summary>
		class Symbol
		{
			/// <summary>
			/// Name is the text written back into the expression; for a Value symbol it is the
			/// formatted number.
			/// </summary>
			public string m_strName = null;   //符号
			public TypeEnum m_eType;        //符号类型
			public decimal m_dValue;          //数值
            /// <summary>
            /// 创建符号
            /// </summary>
            /// <param name="strName"></param>
            /// <param name="eType"></param>
            public Symbol(string strName, TypeEnum eType)
			{
				m_strName = strName;
				m_eType = eType;
			}
			/// <summary>
			/// 创建值符号
			/// </summary>
			/// <param name="dValue"></param>
			public Symbol(decimal dValue):this(Decimal2String(dValue),TypeEnum.Value)
			{
				m_dValue = dValue;
			}
			/// <summary>
			/// 把decimal转换成字符串
			/// </summary>
			/// <param name="dValue">数字</param>
			/// <returns>字符串</returns>
			public static string Decimal2String(decimal dValue)
			{
				// Example: 5 formats as "5" and becomes "5.0", while 2.5 stays "2.5".
				string strValue = dValue.ToString("G0");
				if(strValue.IndexOf('.') == -1) return strValue + ".0";
				return strValue;
			}
		}
        /// <summary>
        /// 符号表
        /// </summary>
        class SymbolArray : CollectionBase
        {
            /// <summary>
            /// 删除指定符号
            /// </summary>
            /// <param name="obj">符号</param>
            public void Remove(Symbol obj)
            {
                InnerList.Remove(obj);
            }

            public Symbol this[int index]
            {
                get { return (Symbol)InnerList[index]; }
                set { InnerList[index] = value; }
            }

            public int Add(Symbol obj)
            {
                return InnerList.Add(obj);
            }
        }
		#endregion

		#region 静态变量初始化
		/// <summary>
		/// 数据表，用于计算公式
		/// </summary>
		private static DataTable s_dt = null;
		/// <summary>
		/// 函数表
		/// </summary>
		private static StringCollection s_astrFunctionArray = null;
		/// <summary>
		/// 静态变量初始化
		/// </summary>
		static FormulaParser()
		{
			//计算公式值用的数据表
			s_dt = new DataTable();
			// The single decimal column's Expression is set later, so the only row's cell holds
			// the computed result.
			s_dt.Columns.Add("0", typeof(decimal));
			s_dt.Rows.Add(s_dt.NewRow());

            //初始化函数表
            s_astrFunctionArray = new StringCollection();
			// IIF is the only recognised function name; every other non-numeric token becomes a
			// variable.
			s_astrFunctionArray.AddRange(new string[]{"IIF"});
		}
		#endregion

		#region 私有成员变量
        /// <summary>
        /// 符号表
        /// </summary>
        SymbolArray m_asArray = new SymbolArray();
		/// <summary>
		/// 当前公式
		/// </summary>
        string m_strFormula = null;
		/// <summary>
		/// 最后一个错误
		/// </summary>
		string m_strErrorInfo = null;
		/// <summary>
		/// 当前编译状态
		/// </summary>
		ParseStatusEnum m_eParseStatus = ParseStatusEnum.None;
		#endregion

		#region 属性
		/// <summary>
		/// 数据表，用于计算公式
		/// </summary>
		private static decimal Value
		{
			// Reading the cell evaluates the expression set last; an invalid expression or result
			// throws here.
			get{ return (decimal)s_dt.Rows[0][0]; }
		}
		/// <summary>
		/// 数据表，用于计算公式
		/// </summary>
		private static string ColumnExpression
		{
			set{ s_dt.Columns[0].Expression = value; }
		}
		/// <summary>
		/// 函数表
		/// </summary>
		private static StringCollection FunctionArray
		{
			get{ return s_astrFunctionArray; }
		}

		/// <summary>
		/// 最后一个错误
		/// </summary>
		public string ErrorInfo
		{
			get{ return m_strErrorInfo; }
		}
		/// <summary>
		/// 当前公式
		/// </summary>
		public string Formula
		{
			get{ return m_strFormula; }
			set
			{
				//如果相同就退出。
				if(m_strFormula == value) return;

				//清除空格和两个等号
				string strNewFormula = value;
				// Removes all spaces and rewrites "==" as "=" and "!=" as "<>"; for example "a !=
				// b" becomes "a<>b". Comparing after normalization keeps the parse state when only
				// spacing differs.
				if(strNewFormula != null) strNewFormula = strNewFormula.Replace(" ","").Replace("==","=").Replace("!=","<>");
				if(m_strFormula == strNewFormula) return;

				//保存公式
				m_strFormula = strNewFormula;
				// Any real change discards the symbols, status and error, so Parse must run again
				// before Variables or Calculate see the new formula.
				m_eParseStatus = ParseStatusEnum.None;
				m_asArray.Clear();
				m_strErrorInfo = null;
			}
		}
        
		/// <summary>
		/// 返回变量名集合
		/// </summary>
		public StringCollection Variables
		{
			get
			{
				// Returns names in first-seen order without duplicates, with their original case;
				// it is empty until Parse has split the formula.
				StringCollection sc = new StringCollection();
				foreach(Symbol s in m_asArray)
				{
					if(s.m_eType == TypeEnum.Variable && !sc.Contains(s.m_strName)) sc.Add(s.m_strName);
				}
				return sc;
			}
		}
		/// <summary>
		/// 当前编译状态
		/// </summary>
		public ParseStatusEnum ParseStatus
		{
			get{return m_eParseStatus;}
		}
		#endregion

		#region 公共函数
		#region 构造、析构、重建函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public FormulaParser()
		{
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		public FormulaParser(string strFormula)
		{
			Formula = strFormula;
		}
		#endregion

		#region 逻辑函数

		/// <summary>
		/// 解析公式
		/// </summary>
		/// <returns>解析状态</returns>
		public ParseStatusEnum Parse()
		{
			try
			{
				//检查公式是否为空
				if(m_strFormula == null || m_strFormula.Length == 0) Throw("公式为空");

				//非法字符检查
				if( m_strFormula.IndexOfAny(new char[]{'%','\'','"','?',':','|','[',']','\\','~','^',';','&'})!= -1)
				{
					Throw("公式中有非法字符");
				}

				//清空数组
				m_asArray.Clear();

				//拆分符号
				string strLastString = "";
				// Each bracket or operator character ends the pending token; any other character
				// is appended to it. Example: "IIF(a>1,2,b)" yields IIF (function), "(", a
				// (variable), ">", 1.0 (value), ",", 2.0 (value), ",", b (variable), ")".
				foreach(char chIn in m_strFormula)
				{
					switch(chIn)
					{
						case '(':
						case ')':
							CheckLast(ref strLastString);
							m_asArray.Add(new Symbol(new string(chIn,1),TypeEnum.Bracket));
							break;
						case ',':
						case '+':
						case '-':
						case '*':
						case '/':
						case '<':
						case '>':
						case '=':
						// After normalization "!=" is already gone, so a remaining '!' is kept as
						// its own operator symbol.
						case '!':
							CheckLast(ref strLastString);
							m_asArray.Add(new Symbol(new string(chIn,1),TypeEnum.Operator));
							break;
						default:
							strLastString += chIn;
							break;
					}
				}

				// Flushes the token left after the last character.
				CheckLast(ref strLastString);

				//测试编译是否成功
				StringCollection sc = Variables;
				// Performs a trial evaluation with every variable set to 0, so the DataTable
				// checks the rebuilt expression before status becomes OK.
				MapVariable2Value mv = new MapVariable2Value();
				foreach(string strResult in sc)
				{
					mv[strResult] = 0;
				}
				decimal dValue;
				if(!Calculate(out dValue, mv)) Throw(m_strErrorInfo);

				//解析正确
				m_eParseStatus = ParseStatusEnum.OK;
			}
			catch(Exception ex)
			{
				//解析失败
				m_strErrorInfo = ex.Message;
				m_eParseStatus = ParseStatusEnum.Error;
			}

			// Returns Error, with ErrorInfo set, on any failure and OK otherwise.
			return ParseStatus;
		}

		/// <summary>
		/// 用真实变量数据代替公式内的变量
		/// </summary>
		/// <param name="mv">真实数据</param>
		/// <returns>替换后的字符串</returns>
		private string GetRealString(MapVariable2Value mv)
		{
			// Writes variables as formatted values and all other symbols as their text. A null map
			// throws as soon as any variable is met.
			StringBuilder builder = new StringBuilder();
			foreach( Symbol s in m_asArray )
			{
				if(s.m_eType == TypeEnum.Variable)
				{
					if(mv == null || !mv.ContainsKey(s.m_strName)) Throw("找不到变量："+s.m_strName);
					builder.Append(Symbol.Decimal2String(mv[s.m_strName]));
				}
				else builder.Append(s.m_strName);
			}
			return builder.ToString();
		}

		/// <summary>
		/// 求值
		/// </summary>
		/// <param name="dValue">返回值</param>
		/// <returns>返回值</returns>
		public bool Calculate(out decimal dValue)
		{
			// Without a map, only formulas containing no variables succeed.
			return Calculate(out dValue, null);
		}

		public bool Calculate(out decimal dValue, MapVariable2Value mv)
		{
			// On failure, dValue stays 0, the message goes into ErrorInfo and false is returned
			// instead of an exception.
			dValue = 0;
			try
			{
				//计算结果
				ColumnExpression = GetRealString(mv);
				dValue = Value;
				return true;
			}
			catch(Exception ex)
			{
				//设置出错信息
				m_strErrorInfo = ex.Message;
			}
			return false;
		}

		/// <summary>
		/// 在最外层的第一个逗号处拆分
		/// </summary>
		public static void Split(string strIn, out string strOut1, out string strOut2)
		{
			// Both outputs are null for null or empty input.
			strOut1 = strOut2 = null;
			if(strIn == null || strIn.Length == 0) return;

			// Tracks bracket depth so that commas inside brackets are skipped. Example:
			// "IIF(a,b),c" splits into "IIF(a,b)" and "c".
			int nBracketCount = 0;
			for(int i = 0; i < strIn.Length; i++)
			{
				switch(strIn[i])
				{
					case ',':
						if(nBracketCount == 0)
						{
							strOut1 = strIn.Substring(0,i);
							strOut2 = strIn.Substring(i+1);
							return;
						}
						break;
					case '(':
						nBracketCount++;
						break;
					case ')':
						nBracketCount--;
						break;
				}
			}
			// With no top-level comma, the whole string goes to strOut1 and strOut2 stays null.
			strOut1 = strIn;
			return;
		}
		#endregion
		#endregion

		#region 保护函数
		/// <summary>
		/// 抛出异常
		/// </summary>
		void Throw(string strMsg)
		{
			// Every parse error is a plain Exception carrying only the message.
			throw new Exception(strMsg);
		}

		/// <summary>
		/// 检查strString是否是变量
		/// </summary>
		void CheckLast(ref string strLastString)
		{
			try
			{
				// Classifies the pending token by checking for a function name first, then a
				// number; anything Decimal.Parse rejects becomes a variable.
				if(strLastString.Length == 0) return;
				if(FunctionArray.Contains(strLastString.ToUpper()))
				{
					m_asArray.Add(new Symbol(strLastString,TypeEnum.Function));
					return;
				}
				decimal dValue = Decimal.Parse(strLastString);
				m_asArray.Add(new Symbol(dValue));
			}
			catch
			{
				m_asArray.Add(new Symbol(strLastString,TypeEnum.Variable));
			}
			finally
			{
				// Clears the token on every path, including the early returns.
				strLastString = "";
			}
		}
		#endregion
		#endregion
	}
	#endregion
}
