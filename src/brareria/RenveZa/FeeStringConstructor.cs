/*
 * Builds a two-way lookup between Chinese fee and form-field labels and short Latin-letter codes.
 * The constructor creates two StringCollection lists, and DoConstruct fills them from two literal
 * arrays in the same order, so an entry's position in one list is its partner's position in the
 * other. Each lookup method finds a string's position in one list and reads the other list at that
 * position. The two lookups return different things on a miss.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;


namespace brareria.RenveZa
{
    internal class FeeStringConstructor
	{
		/// <summary>
		/// Chinese labels. Position N pairs with position N of m_listEnglish, so the two lists must
		/// only ever be filled together and in the same order.
		/// </summary>
		private StringCollection   m_listChinese;
		private StringCollection   m_listEnglish; 
		/// <summary>
		/// Both lists must exist before DoConstruct runs because it adds to them. If it reports
		/// false, a message box is shown, but the object is still created and usable.
		/// </summary>
		public FeeStringConstructor()
		{
			m_listChinese = new StringCollection();

			m_listEnglish = new StringCollection();

			if(!this.DoConstruct())
			{
				MessageBox.Show("错误！对应文本数量不一致！");
			}
		}

		bool DoConstruct()
		{
			string strChn, strEng;

			// Order matters here: each label must sit at the same index as its code in
			// strEngArray, which the trailing index comments track. Inserting or removing an entry
			// in only one array shifts every later pairing.
			string [] strChnArray ={
									   "建筑安装工程费" //0
									,  "直接工程费" //1
									,  "直接费" //2
									,  "人工费" //3
									,  "技工费" //4
									,  "成建制普工费" //5
									,  "普工费" //6
									,  "材料费" //7
									,  "主要材料费" //8
									,  "辅助材料费" //9
									,  "机械使用费" //10
									,  "其他直接费" //11
									,  "冬雨季施工增加费" //12
									,  "夜间施工增加费" //13
									,  "工程干扰费" //14
									,  "特殊地区施工增加费" //15
									,  "新技术培训费" //16
									,  "仪器仪表使用费" //17
									,  "生产工具用具使用费" //18
									,  "生产工具用具使用费技工" //19
									,  "生产工具用具使用费普工" //20
									,  "工程车辆使用费" //21
									,  "工程车辆使用费技工" //22
									,  "工程车辆使用费普工" //23
									,  "工程车辆使用费成建制普工" //24
									,  "工地器材搬运费" //25

									,	"流动施工津贴"//26
									,	"流动施工津贴技工"//27
									,	"流动施工津贴普工"//28
									,	"流动施工津贴成建制普工"//29

									,	"人工费差价"//30
									,	"人工费差价技工"//31
									,	"人工费差价普工"//32

									,	"工程点交场地清理费"//33
									,	"施工生产用水电蒸汽费"//34
									,	"增项一"//35
									,	"增项二"//36
									,  "现场经费" //37
									,  "临时设施费" //38
									,  "临时设施费技工" //39
									,  "临时设施费普工" //40
									,  "临时设施费成建制普工" //41
									,  "现场管理费" //42
									,  "现场管理费技工" //43
									,  "现场管理费普工" //44
									,  "现场管理费成建制普工"//45
									,  "间接费" //46
									,  "企业管理费" //47
									,  "财务费" //48
									,  "计划利润" //49
									,  "税金" //50
					
									,  "建设项目名称" //51
									,  "单项工程名称" //52
									,  "建设单位名称" //53
									,  "表格编号" //54
									,  "负责人" //55
									,  "设计负责人" //56
									,  "审核" //57
									,  "编制" //58
									,  "编制日期" //59
									,  "编制单位" //60 
								
									,	"劳务费"//61
									,	"施工管理费"//62
								
									,	"其他间接费"//63

									,	"施工队伍调遣费"//64
									,	"大型施工机械调遣费"//65
									,	"其他工程费"//66
									,	"土地青苗补偿费"//67
									,	"联合试运转费"//68
									,	"勘察设计费"//69
									,	"维护单位管理费"//70
									,	"预备费"//71
									,	"维护用房建筑费"//72
									,	"工程总投资"//73
									,	"工程折旧费"//74
									,	"工程实际投资"//75
									,	"主要折旧材料费"//76
									,	"其他折旧材料费"//77
									,	"审核人概预算证号"//78
									,	"编制人概预算证号"//79
								};

			string [] strEngArray ={
									   "JZAZGCF" //0
										, "ZJGCF"//1
										, "ZJF"//2
										, "RGF"//3
										, "JGF"//4
										, "CJZPGF"//5
										, "PGF"//6
										, "CLF"//7
										, "ZYCLF"//8
										, "FZCLF"//9
										, "JXSYF"//10
										, "QTZJF"//11
										, "DYJSGZJF"//12
										, "YJSGZJF"//13
										, "GCGRF"//14
										, "TSDQSGZJF"//15
										, "XJSPXF"//16
										, "YQYBSYF"//17
										, "SCGJYJSYF"//18
										, "SCGJYJSYFJG"//19
										, "SCGJYJSYFPG"//20
										, "GCCLSYF"//21
										, "GCCLSYFJG"//22
										, "GCCLSYFPG"//23
										, "GCCLSYFCJZPG"//24
										, "GDQCBYF"//25
							
										, "LDSGJT"//26
										, "LDSGJTJG"//27
										, "LDSGJTPG"//28
										, "LDSGJTCJZPG"//29

										, "RGFCJ"//30
										, "RGFCJJG"//31
										, "RGFCJPG"//32

										, "GCDJCDQLF"//33
										, "SGSCYSDZQF"//34

										, "ZXY"//35
										, "ZXE"//36
										, "XCJF"//37
										, "LSSSF"//38
										, "LSSSFJG"//39
										, "LSSSFPG"//40
										, "LSSSFCJZPG"//41
										, "XCGLF"//42
										, "XCGLFJG"//43
										, "XCGLFPG"//44
										, "XCGLFCJZPG"//45
										, "JJF"//46
										, "QYGLF"//47
										, "CWF"//48
										, "JHLR"//49
										, "SJ"//50
										, "JSXMMC"//51
										, "DXGCMC"//52
										, "JSDWMC"//53
										, "BGBH"//54
										, "FZR"//55
										, "SJFZR"//56
										, "SH"//57
										, "BZ"//58
										, "BZRQ"//59
										, "BZDW"//60
					
										, "LWF"//61
										, "SGGLF"//62

										, "QTJJF"//63 

										, "SGDWDQF"//64
										, "DXSGJXDQF"//65
										, "QTGCF"//66
										, "TDQMBCF"//67
										, "LHSYZF"//68
										, "KCSJF"//69
										, "WHDWGLF"//70
										, "YBF"//71
										, "WHYFJZF"//72
										, "GCZTZ"//73
										, "GCZJF"//74
										, "GCSJTZ"//75
										, "ZYZJCLF"//76
										, "QTZJCLF"//77
										, "SHRGYSZH"//78
										, "GZRGYSZH"//79
								};

			if(m_listChinese.Count != m_listEnglish.Count)
			{
				return false;
			}

			// Items are appended in array order, so list index equals array index and the pairing
			// with m_listEnglish holds.
			foreach(string str in strChnArray)
			{
				strChn = str;

				m_listChinese.Add(strChn);
			}

			foreach(string str in strEngArray)
			{
				strEng = str;

				m_listEnglish.Add(strEng);
			}

			return true;
		}


		/// <summary>
		/// Looks up the exact Chinese label and returns the code at the same position; for example
		/// "人工费" is at 3 and yields "RGF". IndexOf gives the first match or -1, so an unknown label
		/// falls through and the input itself comes back unchanged.
		/// </summary>
		public string GetEnglishFromChinese(string strChn)
		{
			int index = m_listChinese.IndexOf(strChn);

			if(index >= 0 && index < m_listChinese.Count)
			{
				return m_listEnglish[index];
			}

			return strChn;
		}

		/// <summary>
		/// Reverse lookup; for example "SJ" is at 50 and yields "税金". Unlike GetEnglishFromChinese,
		/// an unknown code returns an empty string rather than the input.
		/// </summary>
		public string GetChineseFromEnglish(string strEng)
		{
			int index = m_listEnglish.IndexOf(strEng);

			if(index >= 0 && index < m_listEnglish.Count)
			{
				return m_listChinese[index];
			}

			return "";
		}
	}
}
