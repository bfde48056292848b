/*
 * Keeps a table of named variables, each keyed by its name together with an integer SPID and
 * stored as an SPSymbol that carries a value, a DataType and a changed flag. Values are written
 * through Add and ChangeValue, which raise the changed flag when a value differs from the stored
 * one. Values are read back through typed getters that throw when the key is missing or the stored
 * type does not match. CompareValue walks the changed entries, compares them with a second list,
 * and passes each real difference to GetValueDesc. GetValueDesc turns the old and new values into
 * readable text, sometimes by querying the ration database, and appends rows to a DataTable.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;


namespace brareria
{
	/// <summary>
	/// 全局变量表
	/// </summary>
	public class GlobalVariantList
	{
		/// <summary>
		/// Backing store, keyed by ISKey (name plus SPID) and ordered by the ISKeyComparable passed
		/// in the constructor; every SPSymbol stored here is reached through this one list.
		/// </summary>
		private SPSymbolSortedList m_globalList;

		public GlobalVariantList()
		{
			// Each instance gets its own sorted list; only the _Hashtable used by GetValueDesc is
			// shared across instances.
			m_globalList = new SPSymbolSortedList(new ISKeyComparable());
		}


		/// <summary>
		/// 强行清除
		/// </summary>
		public void Clear()
		{
			// Drops every entry, whatever its SPID or changed flag.
			m_globalList.Clear();
		}


		/// <summary>
		/// 添加一个已经定义好的SPSymbol 的变量
		/// </summary>
		/// <param name="sym">符号</param>
		private void Add(SPSymbol sym)
		{
			// The key is taken from the symbol itself, so the symbol's own name and SPID must
			// already be set before this is called.
			m_globalList.Add(sym.GetKey(), sym);
		}


		/// <summary>
		/// 查找
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="nSPID">SPID</param>
		/// <returns>是否查找到</returns>
		public bool Find(string name, int nSPID)
		{
			// The same name under two different SPIDs gives two distinct keys, so lookups never
			// cross SPIDs.
			ISKey key = new ISKey(name, nSPID);

			return m_globalList.ContainsKey(key);
		}

		/// <summary>
		/// 改变一个全局变量的值
		/// 设置其改变过
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="dataValue">值</param>
		/// <param name="nSPID">SPID</param>
		public void ChangeValue(string name, object dataValue, int nSPID)
		{
			ISKey key = new ISKey(name, nSPID);
			// A missing variable is ignored without an error, unlike the getters, which throw; use
			// Add to create a variable.
			if(!m_globalList.ContainsKey(key)) return;
			SPSymbol en = ((SPSymbol)m_globalList[key]);
			// The flag is sticky: with a stored 5, writing 5 leaves the flag as it was, writing 6
			// sets it true, and writing 5 again keeps it true. A null dataValue throws here
			// because Equals is called on it.
			en.m_bChanged = !dataValue.Equals(en.m_object) || en.m_bChanged;
			en.m_object = dataValue;
		}

		/// <summary>
		/// 改变一个全局变量的值
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="dataValue">值</param>
		/// <param name="bChanged">改变状态</param>
		/// <param name="nSPID">SPID</param>
		public void ChangeValue(string name, object dataValue, bool bChanged, int nSPID)
		{
			ISKey key = new ISKey(name, nSPID);
			if(!m_globalList.ContainsKey(key)) return;
			SPSymbol en = ((SPSymbol)m_globalList[key]);
			// Unlike the other overload, the caller's flag is taken as given, even when the value
			// did not really change.
			en.m_object = dataValue;
			en.m_bChanged = bChanged;
		}


		/// <summary>
		/// 添加或修改一个全局变量
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="dataValue">值</param>
		/// <param name="type">类型</param>
		/// <param name="nSPID">SPID</param>
		public void Add(string name, object dataValue, DataType type, int nSPID)
		{
			ISKey strKey = new ISKey(name, nSPID);
			// A new entry is created with the flag cleared, so a first assignment never counts as
			// a change.
			if(!m_globalList.ContainsKey(strKey))
			{
				SPSymbol en = new SPSymbol();
				en.m_name = name;
				en.m_object = dataValue;
				en.m_type = type;
				en.SPID = nSPID;
				en.m_bChanged = false;
				m_globalList.Add(strKey, en);
				return;
			}
			SPSymbol en1 = ((SPSymbol)m_globalList[strKey]);
			// For an existing entry only the value and the sticky flag change; the stored DataType
			// keeps its first value even if a different type is passed.
			en1.m_bChanged = !dataValue.Equals(en1.m_object) || en1.m_bChanged;
			en1.m_object = dataValue;
		}

		/// <summary>
		/// 在现有的变量类中追加变量类中的变量
		/// </summary>
		/// <param name="list">变量类</param>
		public void AddRange(GlobalVariantList list)
		{
			// Copies every entry of the other list into this one; on a duplicate key the incoming
			// entry wins.
			int nIndex = 0;
			int nCount = list.m_globalList.Count;
			for(nIndex = 0; nIndex < nCount; nIndex ++)
			{
				// A Clone of each source symbol is inserted rather than the source object itself.
				SPSymbol en = list.m_globalList.GetByIndex(nIndex).Clone();
				ISKey strKey = en.GetKey();
				if(m_globalList.ContainsKey(strKey))
				{
					// The old entry is removed first so the following Add inserts the copied
					// symbol under the same key.
					m_globalList.Remove(strKey);
				}
				m_globalList.Add(strKey, en);
			}
		}

		/// <summary>
		/// 添加或修改一个全局变量
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="dataValue">值</param>
		/// <param name="type">类型</param>
		/// <param name="bChanged">改变状态</param>
		/// <param name="nSPID">SPID</param>
		public void Add(string name, object dataValue, DataType type, 
					bool bChanged, int nSPID)
		{
			// Same as the four-argument Add, except that the caller sets the changed flag
			// directly.
			ISKey strKey = new ISKey(name, nSPID);
			if(!m_globalList.ContainsKey(strKey))
			{
				SPSymbol en = new SPSymbol();
				en.m_name = name;
				en.m_object = dataValue;
				en.m_type = type;
				en.SPID = nSPID;
				en.m_bChanged = bChanged;

				m_globalList.Add(strKey, en);
				return;
			}
			SPSymbol en1 = ((SPSymbol)m_globalList[strKey]);
			// For an existing entry the flag is overwritten, not combined with the old one, and
			// the stored DataType is left unchanged.
			en1.m_bChanged = bChanged;
			en1.m_object = dataValue;
		}


		/// <summary>
		/// 删除一个全局变量
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="nSPID">SPID</param>
		public void Delete(string name, int nSPID)
		{
			ISKey key = new ISKey(name, nSPID);
			// Removes the entry for this name and SPID.
			m_globalList.Remove(key);
		}


		/// <summary>
		/// 获取全局变量的值
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="nSPID">SPID</param>
		/// <returns>全局变量的值</returns>
		public object GetValue(string name, int nSPID)
		{
			ISKey key = new ISKey(name, nSPID);
			// Unlike ChangeValue, a missing variable is an error here; the message names the
			// missing variable.
			if(!m_globalList.ContainsKey(key))
			{
				throw new Exception("不能找到变量" + name + "！");
			}
			// The raw boxed value is returned whatever its DataType; the typed getters below add a
			// type check.
			return ((SPSymbol)m_globalList[key]).m_object;
		}
		/// <summary>
		/// 获得双精度类型的全局变量的值
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="nSPID">SPID</param>
		/// <returns>全局变量的值</returns>
		public double GetDoubleValue(string name, int nSPID)
		{
			ISKey key = new ISKey(name, nSPID);
			if(!m_globalList.ContainsKey(key))
			{
				throw new Exception("不能找到变量" + name + "！");
			}
			// Only entries stored as DataType.Double pass; the result comes from the symbol's
			// DoubleValue property.
			if(((SPSymbol)m_globalList[key]).m_type == DataType.Double)
			{
				return ((SPSymbol)m_globalList[key]).DoubleValue;
			}

			// A variable that exists but has another DataType gives this error, never a
			// conversion.
			throw new Exception("变量(" + name + ")的类型不正确！该变量不是双精度类型！");
		}


		/// <summary>
		/// 获得双精度类型的全局变量的值
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="nSPID">SPID</param>
		/// <param name="bChanged">改变状态</param>
		/// <returns>全局变量的值</returns>
		public double GetDoubleValue(string name, int nSPID, ref bool bChanged)
		{
			// Same checks as the two-argument overload; bChanged is written only on success and
			// stays untouched when an exception is thrown.
			ISKey key = new ISKey(name, nSPID);
			if(!m_globalList.ContainsKey(key))
			{
				throw new Exception("不能找到变量" + name + "！");
			}
			if(((SPSymbol)m_globalList[key]).m_type == DataType.Double)
			{
				bChanged = ((SPSymbol)m_globalList[key]).Changed;
				return ((SPSymbol)m_globalList[key]).DoubleValue;
			}

			throw new Exception("变量(" + name + ")的类型不正确！该变量不是双精度类型！");
		}


		/// <summary>
		/// 获得十进制类型的全局变量的值
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="nSPID">SPID</param>
		/// <returns>全局变量的值</returns>
		public decimal GetDecimalValue(string name, int nSPID)
		{
			// Requires DataType.Decimal; a Double or Int entry is rejected rather than converted.
			ISKey key = new ISKey(name, nSPID);
			if(!m_globalList.ContainsKey(key))
			{
				throw new Exception("不能找到变量" + name + "！");
			}
			if(((SPSymbol)m_globalList[key]).m_type == DataType.Decimal)
			{
				return ((SPSymbol)m_globalList[key]).DecimalValue;
			}

			throw new Exception("变量(" + name + ")的类型不正确！该变量不是小数类型！");
		}


		/// <summary>
		/// 获得十进制类型的全局变量的值
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="nSPID">SPID</param>
		/// <param name="bChanged">改变状态</param>
		/// <returns>全局变量的值</returns>
		public decimal GetDecimalValue(string name, int nSPID, ref bool bChanged)
		{
			// Reports the entry's Changed property through bChanged before returning DecimalValue.
			ISKey key = new ISKey(name, nSPID);
			if(!m_globalList.ContainsKey(key))
			{
				throw new Exception("不能找到变量" + name + "！");
			}
			if(((SPSymbol)m_globalList[key]).m_type == DataType.Decimal)
			{
				bChanged = ((SPSymbol)m_globalList[key]).Changed;
				return ((SPSymbol)m_globalList[key]).DecimalValue;
			}

			throw new Exception("变量(" + name + ")的类型不正确！该变量不是小数类型！");
		}

		/// <summary>
		/// 获得字符串类型的全局变量的值
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="nSPID">SPID</param>
		/// <returns>全局变量的值</returns>
		public string GetStringValue(string name, int nSPID)
		{
			// Requires DataType.String and returns the symbol's StringValue.
			ISKey key = new ISKey(name, nSPID);
			if(!m_globalList.ContainsKey(key))
			{
				throw new Exception("不能找到变量" + name + "！");
			}
			if(((SPSymbol)m_globalList[key]).m_type == DataType.String)
			{
				return ((SPSymbol)m_globalList[key]).StringValue;
			}

			throw new Exception("变量(" + name + ")的类型不正确！该变量不是字符串类型！");
		}

		/// <summary>
		/// 获得字符串类型的全局变量的值
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="nSPID">SPID</param>
		/// <param name="bChanged">改变状态</param>
		/// <returns>全局变量的值</returns>
		public string GetStringValue(string name, int nSPID, ref bool bChanged)
		{
			// Same as the string getter above, but also returns the Changed state through the ref
			// argument.
			ISKey key = new ISKey(name, nSPID);
			if(!m_globalList.ContainsKey(key))
			{
				throw new Exception("不能找到变量" + name + "！");
			}
			if(((SPSymbol)m_globalList[key]).m_type == DataType.String)
			{
				bChanged = ((SPSymbol)m_globalList[key]).Changed;
				return ((SPSymbol)m_globalList[key]).StringValue;
			}

			throw new Exception("变量(" + name + ")的类型不正确！该变量不是字符串类型！");
		}

		/// <summary>
		/// 获得整数类型的全局变量的值
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="nSPID">SPID</param>
		/// <returns>全局变量的值</returns>
		public int GetIntValue(string name, int nSPID)
		{
			// Requires DataType.Int; GetValueDesc and the Treat helpers read 建设阶段 and 工程归类码
			// through this, so those variables must be stored as Int.
			ISKey key = new ISKey(name, nSPID);
			if(!m_globalList.ContainsKey(key))
			{
				throw new Exception("不能找到变量" + name + "！");
			}
			if(((SPSymbol)m_globalList[key]).m_type == DataType.Int)
			{
				return ((SPSymbol)m_globalList[key]).IntValue;
			}

			throw new Exception("变量(" + name + ")的类型不正确！该变量不是整数类型！");
		}


		/// <summary>
		/// 获得整数类型的全局变量的值
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="nSPID">SPID</param>
		/// <param name="bChanged">改变状态</param>
		/// <returns>全局变量的值</returns>
		public int GetIntValue(string name, int nSPID, ref bool bChanged)
		{
			// Adds the Changed state to the Int getter through the ref argument.
			ISKey key = new ISKey(name, nSPID);
			if(!m_globalList.ContainsKey(key))
			{
				throw new Exception("不能找到变量" + name + "！");
			}
			if(((SPSymbol)m_globalList[key]).m_type == DataType.Int)
			{
				bChanged = ((SPSymbol)m_globalList[key]).Changed;
				return ((SPSymbol)m_globalList[key]).IntValue;
			}

			throw new Exception("变量(" + name + ")的类型不正确！该变量不是整数类型！");
		}


		/// <summary>
		/// 获得布尔类型的全局变量的值
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="nSPID">SPID</param>
		/// <returns>全局变量的值</returns>
		public bool GetBoolValue(string name, int nSPID)
		{
			// Requires DataType.Bool; there is no overload that also reports the flag.
			ISKey key = new ISKey(name, nSPID);
			if(!m_globalList.ContainsKey(key))
			{
				throw new Exception("不能找到变量" + name + "！");
			}
			if(((SPSymbol)m_globalList[key]).m_type == DataType.Bool)
			{
				return ((SPSymbol)m_globalList[key]).BoolValue;
			}

			throw new Exception("变量(" + name + ")的类型不正确！该变量不是BOOL类型！");
		}


		/// <summary>
		/// 设置一个变量的状态值
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="bValue">状态值</param>
		/// <param name="nSPID">SPID</param>
		public void SetUnChanged(string name, bool bValue, int nSPID)
		{
			// Despite the method name, the flag is set to whatever bValue is, so passing true
			// marks the variable as changed; a missing variable throws.
			ISKey key = new ISKey(name, nSPID);
			if(!m_globalList.ContainsKey(key))
			{
				throw new Exception("不能找到变量" + name + "！");
			}
			((SPSymbol)m_globalList[key]).m_bChanged = bValue;
		}

		/// <summary>
		/// 把所有临时变量设为没改变
		/// </summary>
		public void SetTmpValueUnChanged()
		{
			// Clears the flag on every entry in this list, whatever its SPID.
			for(int i = m_globalList.Count, j = 0; j < i; j++)
			{
				((SPSymbol)m_globalList.GetByIndex(j)).m_bChanged = false;
			}
		}


		/// <summary>
		/// 将项目变量设置为未改变,并将非临时全局变量补充到当前变量
		/// </summary>
		/// <param name="varList">非临时全局变量</param>
		/// <param name="nSPID">项目Id</param>
		public void SetProjectValueWithUnChanged(GlobalVariantList varList, int nSPID)
		{
			// Only entries of the other list whose SPID equals nSPID are copied in; entries of
			// other SPIDs are skipped.
			for(int i = varList.m_globalList.Count, j = 0; j < i; j++)
			{
				SPSymbol en = ((SPSymbol)varList.m_globalList.GetByIndex(j));
				if(en.SPID == nSPID)
				{
					// This clears the flag on the source list's own entry before cloning, so both
					// the source entry and the copy start unchanged.
					en.m_bChanged = false;
					m_globalList.Add(en.GetKey(), en.Clone());
				}
			}
		}

		/// <summary>
		/// 比较两个列表，并将不同的结果插入到Datatable中
		/// </summary>
		/// <param name="varList">非临时全局变量</param>
		/// <param name="ddTable">比较结果表</param>
		public void CompareValue(GlobalVariantList varList, System.Data.DataTable ddTable)
		{
			// Only entries flagged as changed are checked. For each one the value under the same
			// name and SPID is read from varList and compared with the value here.
			foreach(SPSymbol en in m_globalList.GetValueList())
			{
				if(en.Changed)
				{
					try
					{
						// Throws when varList has no such variable; the catch below then skips
						// this entry without adding a row.
						object  oldValue = (object)varList.GetValue(en.m_name, en.SPID);
						if(!en.m_object.Equals(oldValue))
						{
							// A real difference becomes one or more description rows in ddTable;
							// the flag stays set.
							GetValueDesc(en.m_name, oldValue, en.m_object, ddTable, varList, en.SPID);

						}
						else
						{
							// A flagged entry whose value equals the other list's value is not
							// really changed, so its flag is cleared here.
							en.m_bChanged = false;
						}
					}
					catch(System.Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Turns one changed variable into description rows of the form {1, label, new text, old
		/// text}. Cases that end in break use the variable name as the label in the common row at
		/// the end; cases that return either add their own row with a different label or add no row
		/// at all. Unboxing casts and array indexes can throw; CompareValue catches these.
		/// </summary>
		private void GetValueDesc(string name, object oldValue, object newValue, DataTable ddTable, GlobalVariantList varList, int nSPID)
		{
			string HidInfo;
			string HidInfo1;
			// The name-to-case table is static and built on first use, so every instance shares
			// it; it maps 89 names to the case numbers 0 through 88 below.
			if (_Hashtable == null)
			{
				// Initial capacity 180 with a load factor of 0.5.
				_Hashtable = new Hashtable(180,(float)0.5);
				_Hashtable.Add("定额库ID", 0);
				_Hashtable.Add("定额库名称", 1);
				_Hashtable.Add("材料库ID", 2);
				_Hashtable.Add("费率库ID", 3);
				_Hashtable.Add("设备库ID", 4);
				_Hashtable.Add("机械库ID", 5);
				_Hashtable.Add("成建制普工参与施工", 6);
				_Hashtable.Add("人工单价计取要求", 7);
				_Hashtable.Add("正常施工条件", 8);
				_Hashtable.Add("高原地区", 9);
				_Hashtable.Add("森林及沙漠地区", 10);
				_Hashtable.Add("引进工程", 11);
				_Hashtable.Add("单位控制", 12);
				_Hashtable.Add("打印定额编号后缀", 13);
				_Hashtable.Add("计取施工项目承包费", 14);
				_Hashtable.Add("计取管道工程城市规划管理费", 15);
				_Hashtable.Add("计取预备费", 16);
				_Hashtable.Add("预备费基数包括外汇", 17);
				_Hashtable.Add("引进设备单独计取预备费", 18);
				_Hashtable.Add("附表主材取税金", 19);
				_Hashtable.Add("表三甲分段输出", 20);
				_Hashtable.Add("设备类工程人工工日按技工工日处理", 21);
				_Hashtable.Add("使用合同外币", 22);
				_Hashtable.Add("工程质量监督费单独计列", 23);
				_Hashtable.Add("千位显示", 24);
				_Hashtable.Add("工程干扰费控制", 25);
				_Hashtable.Add("扩建定额特殊调整", 26);
				_Hashtable.Add("夜间施工增加费控制", 27);
				_Hashtable.Add("特殊地区施工增加费控制", 28);
				_Hashtable.Add("冬雨季施工增加费控制", 29);
				_Hashtable.Add("普工流动施工津贴控制", 30);
				_Hashtable.Add("预备费费率控制", 31);
				_Hashtable.Add("大型机械总吨位", 32);
				_Hashtable.Add("森林机械系数", 33);
				_Hashtable.Add("森林人工系数", 34);
				_Hashtable.Add("高原机械系数", 35);
				_Hashtable.Add("高原人工系数", 36);
				_Hashtable.Add("大型机械调遣里程", 37);
				_Hashtable.Add("设备运距", 38);
				_Hashtable.Add("光缆运距", 39);
				_Hashtable.Add("电缆运距", 40);
				_Hashtable.Add("水泥运距", 41);
				_Hashtable.Add("塑料运距", 42);
				_Hashtable.Add("木材运距", 43);
				_Hashtable.Add("钢材运距", 44);
				_Hashtable.Add("设计新增人数", 45);
				_Hashtable.Add("合计价格计算到元", 46);
				_Hashtable.Add("包工包料", 47);
				_Hashtable.Add("筹建机构", 48);
				_Hashtable.Add("有增项一", 49);
				_Hashtable.Add("有增项二", 50);
			    _Hashtable.Add("计费标准A数量", 51);
				_Hashtable.Add("计费标准B数量", 52);
				_Hashtable.Add("计费标准C数量", 53);
				_Hashtable.Add("计费标准D数量", 54);
				_Hashtable.Add("计费标准E数量", 55);
				_Hashtable.Add("计费标准A费率", 56);
				_Hashtable.Add("计费标准B费率", 57);
				_Hashtable.Add("计费标准C费率", 58);
				_Hashtable.Add("计费标准D费率", 59);
				_Hashtable.Add("计费标准E费率", 60);
				_Hashtable.Add("设备购置费控制", 61);
				_Hashtable.Add("不需安视作交流引入安装", 62);
				_Hashtable.Add("成建制普工参与比例", 63);
				_Hashtable.Add("预备费费率", 64);
				_Hashtable.Add("工程干扰费调整系数", 65);
				_Hashtable.Add("夜间施工增加费调整系数", 66);
				_Hashtable.Add("特殊地区施工增加费调整系数", 67);
				_Hashtable.Add("冬雨季施工增加费调整系数", 68);
				_Hashtable.Add("普工流动施工津贴调整系数", 69);
				_Hashtable.Add("特殊地区施工人工增加系数", 70);
				_Hashtable.Add("特殊地区施工机械增加系数", 71);
				_Hashtable.Add("线路小工日调整100", 72);
				_Hashtable.Add("线路小工日调整250", 73);
				_Hashtable.Add("工日调整", 74);
				_Hashtable.Add("工日调整数量", 75);
				_Hashtable.Add("计取线路小时工工日调整费", 76);	
				_Hashtable.Add("施工企业到工地", 77);
				_Hashtable.Add("成建制普工到工地", 78);


				_Hashtable.Add("工程性质", 79);	
				_Hashtable.Add("建设阶段", 80);	
				_Hashtable.Add("合同外币兑换", 81);	
				_Hashtable.Add("结算外币兑换", 82);	
				_Hashtable.Add("设计阶段", 83);	
				_Hashtable.Add("施工资质", 84);	
				_Hashtable.Add("工程归类码", 85);	
				_Hashtable.Add("工程类别", 86);
                _Hashtable.Add("结算外币ID", 87);
                _Hashtable.Add("合同外币ID", 88);
			}

			object obtmp = (name == null) ? null : (object)_Hashtable[name];
			// A null name or a name not in the table maps to -1, which reaches the default case.
			switch((obtmp == null) ? -1 : (int)obtmp)
			{
				case 0:				//定额库ID
					// An ID is turned into its library name through the ration database, for both
					// the new and the old value, and the row is labelled with the name column
					// rather than the ID variable.
					HidInfo = GetStandardReader("定额库名称", "定额库名表", "ID = " + System.Convert.ToInt32(newValue).ToString());
					HidInfo1 = GetStandardReader("定额库名称", "定额库名表", "ID = " + System.Convert.ToInt32(oldValue).ToString());
					ddTable.Rows.Add(new object[] {1, "定额库名称", HidInfo, HidInfo1});
					return;
				case 1:				//定额库名称
					// No row for the name itself; it is covered by the row written for 定额库ID.
					return;
				case 2:				//材料库ID
					HidInfo = GetStandardReader("名称", "材料库名表", "ID = " + System.Convert.ToInt32(newValue).ToString());
					HidInfo1 = GetStandardReader("名称", "材料库名表", "ID = " + System.Convert.ToInt32(oldValue).ToString());
					ddTable.Rows.Add(new object[] {1, "材料库名称", HidInfo, HidInfo1});
					return;
				case 3:				//费率库ID
					HidInfo = GetStandardReader("费率库名称", "工程费率库名表", "ID = " + System.Convert.ToInt32(newValue).ToString());
					HidInfo1 = GetStandardReader("费率库名称", "工程费率库名表", "ID = " + System.Convert.ToInt32(oldValue).ToString());
					ddTable.Rows.Add(new object[] {1, "费率库名称", HidInfo, HidInfo1});
					return;
				case 4:				//设备库ID
					HidInfo = GetStandardReader("名称", "设备库名表", "ID = " + System.Convert.ToInt32(newValue).ToString());
					HidInfo1 = GetStandardReader("名称", "设备库名表", "ID = " + System.Convert.ToInt32(oldValue).ToString());
					ddTable.Rows.Add(new object[] {1, "设备库名称", HidInfo, HidInfo1});
					return;
				case 5:				//机械库ID
					HidInfo = GetStandardReader("名称", "机械库名表", "ID = " + System.Convert.ToInt32(newValue).ToString());
					HidInfo1 = GetStandardReader("名称", "机械库名表", "ID = " + System.Convert.ToInt32(oldValue).ToString());
					ddTable.Rows.Add(new object[] {1, "机械库名称", HidInfo, HidInfo1});
					return;
				case 6:				//成建制普工参与施工
					// Boolean values are shown as the participation wording rather than 是/否.
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "参与" : "不参与";
					HidInfo = System.Convert.ToBoolean(newValue) ? "参与" : "不参与";
					break;
				case 7:				//人工单价计取要求
					// A direct unbox, so the stored value must be a boxed int; 0 selects the first
					// wording and any other value selects the second.
					HidInfo1 = (int)oldValue == 0 ? "按施工资质单独计取" : "按施工资质和工程类别共同控制" ;
					HidInfo = (int)newValue == 0 ? "按施工资质单独计取" : "按施工资质和工程类别共同控制" ;
					break;
				case 8:				//正常施工条件
					HidInfo1 = (int)oldValue == 0 ? "是" : "否" ;
					HidInfo = (int)newValue == 0 ? "是" : "否" ;
					break;
				case 9:				//高原地区
					// The integer is used as an index into the label array, so only 0 to 3 are
					// valid; anything else throws IndexOutOfRangeException.
					string[] strGLJ = {"正常地区", "高原地区 \u007F海拔2000米以上", "高原地区 \u007F海拔3000米以上", 
										  "高原地区 \u007F海拔4000米以上"};
					HidInfo = strGLJ[(int)newValue];
					HidInfo1 = strGLJ[(int)oldValue];
					break;
				case 10:				//森林及沙漠地区
					string[] strSLSM = {"正常地区", "森林地区室外及沼泽地区", "非固定沙漠地区室外施工", 
										   "其他非正常地区"};
					HidInfo = strSLSM[(int)newValue];
					HidInfo1 = strSLSM[(int)oldValue];
					break;
				case 11:				//引进工程
				case 12:				//单位控制
				case 13:				//打印定额编号后缀
				case 14:				//计取施工项目承包费
				case 15:				//计取管道工程城市规划管理费
				case 16:				//计取预备费
				case 17:				//预备费基数包括外汇
				case 18:				//引进设备单独计取预备费
				case 19:				//附表主材取税金
				case 20:				//表三甲分段输出
				case 21:				//设备类工程人工工日按技工工日处理
				case 22:				//使用合同外币
				case 23:				//工程质量监督费单独计列
				case 24:				//千位显示
					// All of these switches share the same 是/否 rendering and use the variable name
					// as the label.
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "是" : "否" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "是" : "否" ;
					break;
				case 25:				//工程干扰费控制
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "是" : "否" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "是" : "否" ;
					// Same 是/否 rendering, but the row carries a longer label and returns instead
					// of reaching the common row; cases 26 to 30 follow the same pattern.
					ddTable.Rows.Add(new object[] { 1, "工程干扰费采用百分比控制", HidInfo, HidInfo1 } );
					return;
				case 26:	//扩建定额特殊调整
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "是" : "否" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "是" : "否" ;
					ddTable.Rows.Add(new object[] { 1, "扩建定额采用特殊调整(先调增再计取扩建调整量)", HidInfo, HidInfo1 } );
					return;
				case 27:	//夜间施工增加费控制
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "是" : "否" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "是" : "否" ;
					ddTable.Rows.Add(new object[] { 1, "夜间施工增加费采用百分比控制", HidInfo, HidInfo1 } );
					return;
				case 28:	//特殊地区施工增加费控制
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "是" : "否" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "是" : "否" ;
					ddTable.Rows.Add(new object[] { 1, "特殊地区施工增加费采用百分比控制", HidInfo, HidInfo1 } );
					return;
				case 29:	//冬雨季施工增加费控制
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "是" : "否" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "是" : "否" ;
					ddTable.Rows.Add(new object[] { 1, "冬雨季施工增加费采用百分比控制", HidInfo, HidInfo1 } );
					return;
				case 30:   //普工流动施工津贴控制
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "是" : "否" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "是" : "否" ;
					ddTable.Rows.Add(new object[] { 1, "普工流动施工津贴采用百分比控制", HidInfo, HidInfo1 } );
					return;
				case 31:	//预备费费率控制
					// Index 0 to 2 selects the label; other values throw.
					string[] strYBFFL = {"不计算", "费用数值", "计算公式"};
					HidInfo = strYBFFL[(int)newValue];
					HidInfo1 = strYBFFL[(int)oldValue];
					break;
				case 32:	//大型机械总吨位
					// Plain ToString with a tonnage unit; no type cast, so any value type works.
					HidInfo1 = oldValue.ToString() + "吨";
					HidInfo = newValue.ToString() + "吨";
					break;
				case 33:	//森林机械系数
					// The stored decimal fraction is shown as a percentage: 0.15 becomes 15.00
					// after multiplying by 100, shown as "15.00%". A non-decimal boxed value
					// throws InvalidCastException.
					HidInfo1 = ((decimal)oldValue * 100).ToString() + "%";
					HidInfo = ((decimal)newValue * 100).ToString() + "%";
					ddTable.Rows.Add(new object[] { 1, "森林地区机械调增系数", HidInfo, HidInfo1 } );
					return;
				case 34:	//森林人工系数
					HidInfo1 = ((decimal)oldValue * 100).ToString() + "%";
					HidInfo = ((decimal)newValue * 100).ToString() + "%";
					ddTable.Rows.Add(new object[] { 1, "森林地区人工调增系数", HidInfo, HidInfo1 } );
					return;
				case 35:	//高原机械系数
					HidInfo1 = ((decimal)oldValue * 100).ToString() + "%";
					HidInfo = ((decimal)newValue * 100).ToString() + "%";
					ddTable.Rows.Add(new object[] { 1, "高原地区机械调增系数", HidInfo, HidInfo1 } );
					return;
				case 36:	//高原人工系数
					HidInfo1 = ((decimal)oldValue * 100).ToString() + "%";
					HidInfo = ((decimal)newValue * 100).ToString() + "%";
					ddTable.Rows.Add(new object[] { 1, "高原地区人工调增系数", HidInfo, HidInfo1 } );
					return;
				case 37:				//大型机械调遣里程
				case 38:				//设备运距
				case 39:				//光缆运距
				case 40:				//电缆运距
				case 41:				//水泥运距
				case 42:				//塑料运距
				case 43:				//木材运距
				case 44:				//钢材运距
					// Distances are shown as their ToString followed by the kilometre unit.
					HidInfo1 = oldValue.ToString() + "公里";
					HidInfo = newValue.ToString() + "公里";
					break;
				case 45:				//设计新增人数
					HidInfo1 = oldValue.ToString() + "人";
					HidInfo = newValue.ToString() + "人";
					break;
				case 46:	//合计价格计算到元
					// 1 gives 计算到元, 2 gives 计算到万元, and any other value gives 计算到分. Equals compares
					// with a boxed int, so a value of another numeric type always falls through to
					// 计算到分.
					HidInfo1 = oldValue.Equals(1) ? "计算到元" : oldValue.Equals(2) ? "计算到万元" : "计算到分";
					HidInfo = newValue.Equals(1) ? "计算到元" : newValue.Equals(2) ? "计算到万元" : "计算到分";
					break;
				case 47:	//包工包料
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "包工包料" : "包工不包料" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "包工包料" : "包工不包料" ;
					break;
				case 48:	//筹建机构
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "有" : "无" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "有" : "无" ;
					// 有/无 rendering with a longer label; cases 49 and 50 do the same with their
					// own labels.
					ddTable.Rows.Add(new object[] {1, "有无筹建机构", HidInfo, HidInfo1});
					return;
				case 49:	//有增项一
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "有" : "无" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "有" : "无" ;
					ddTable.Rows.Add(new object[] {1, "增项一", HidInfo, HidInfo1});
					return;
				case 50:	//有增项二
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "有" : "无" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "有" : "无" ;
					ddTable.Rows.Add(new object[] {1, "增项二", HidInfo, HidInfo1});
					return;
				case 51:	//计费标准A数量
					// Cases 51 to 60 hand off to helpers whose label and unit depend on 工程归类码.
					// That code is read from this list (this is passed in), not from the list
					// being compared against.
					TreatYQYBSYFSLA(name, oldValue, newValue, ddTable,this,nSPID);
					return;
				case 52:	//计费标准B数量
					TreatYQYBSYFSLB(name, oldValue, newValue, ddTable,this,nSPID);
					return;
				case 53:	//计费标准C数量
					TreatYQYBSYFSLC(name, oldValue, newValue, ddTable,this,nSPID);
					return;
				case 54:	//计费标准D数量
					TreatYQYBSYFSLD(name, oldValue, newValue, ddTable,this,nSPID);
					return;
				case 55:	//计费标准E数量
					TreatYQYBSYFSLE(name, oldValue, newValue, ddTable,this,nSPID);
					return;
				case 56:	//计费标准A费率
					TreatYQYBSYFFLA(name, oldValue, newValue, ddTable,this,nSPID);
					return;
				case 57:	//计费标准B费率
					TreatYQYBSYFFLB(name, oldValue, newValue, ddTable,this,nSPID);
					return;
				case 58:	//计费标准C费率
					TreatYQYBSYFFLC(name, oldValue, newValue, ddTable,this,nSPID);
					return;
				case 59:	//计费标准D费率
					TreatYQYBSYFFLD(name, oldValue, newValue, ddTable,this,nSPID);
					return;
				case 60:	//计费标准E费率
					TreatYQYBSYFFLE(name, oldValue, newValue, ddTable,this,nSPID);
					return;
				case 61:	//设备购置费控制
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "是" : "否" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "是" : "否" ;
					// 是/否 rendering under a longer descriptive label; case 62 does the same.
					ddTable.Rows.Add(new object[] { 1, "设备购置费按两级中转考虑", HidInfo, HidInfo1 } );
					return;
				case 62:			//不需安视作交流引入安装
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "是" : "否" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "是" : "否" ;
					ddTable.Rows.Add(new object[] { 1, "不需安设备费视作交流引入安装工程费", HidInfo, HidInfo1 } );
					return;
				case 63:	//成建制普工参与比例
				case 64:	//预备费费率
				case 65:	//工程干扰费调整系数
				case 66:	//夜间施工增加费调整系数
				case 67:	//特殊地区施工增加费调整系数
				case 68:	//冬雨季施工增加费调整系数
				case 69:	//普工流动施工津贴调整系数
				case 70:	//特殊地区施工人工增加系数
				case 71:	//特殊地区施工机械增加系数
					// All of these fractions share the percentage rendering and use the variable
					// name as the label.
					HidInfo1 = ((decimal)oldValue * 100).ToString() + "%";
					HidInfo = ((decimal)newValue * 100).ToString() + "%";
					break;
				case 72:	//线路小工日调整100
					HidInfo1 = ((decimal)oldValue * 100).ToString() + "%";
					HidInfo = ((decimal)newValue * 100).ToString() + "%";
					// Percentage rendering under a label naming the 100 workday threshold; case 73
					// does the same for 250.
					ddTable.Rows.Add(new object[] { 1, "线路总工日小于100工日时调整量", HidInfo, HidInfo1 } );
					return;
				case 73:	//线路小工日调整250
					HidInfo1 = ((decimal)oldValue * 100).ToString() + "%";
					HidInfo = ((decimal)newValue * 100).ToString() + "%";
					ddTable.Rows.Add(new object[] { 1, "线路总工日小于250工日时调整量", HidInfo, HidInfo1 } );
					return;
				case 74:	//工日调整
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "是" : "否" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "是" : "否" ;
					ddTable.Rows.Add(new object[] { 1, "表三工日进行人为调整", HidInfo, HidInfo1 } );
					return;
				case 75:	//工日调整数量
					HidInfo1 = ((decimal)oldValue * 100).ToString() + "%";
					HidInfo = ((decimal)newValue * 100).ToString() + "%";
					ddTable.Rows.Add(new object[] { 1, "表三工日人为调整百分比", HidInfo, HidInfo1 } );
					return;	
				case 76:	//计取线路小时工工日调整费
					HidInfo1 = System.Convert.ToBoolean(oldValue) ? "是" : "否" ;
					HidInfo = System.Convert.ToBoolean(newValue) ? "是" : "否" ;
					ddTable.Rows.Add(new object[] { 1, "是否计取线路小工日调整费", HidInfo, HidInfo1 } );
					return;
				case 77:			//施工企业到工地
				case 78:			//成建制普工到工地
					HidInfo1 = oldValue.ToString() + "公里";
					HidInfo = newValue.ToString() + "公里";
					break;
				case 79:	//工程性质
					string[] strGCXZ = {"", "新建", "拆除", "更换", "扩建", "拆除再利用"};
					// Index 0 gives an empty label; valid values are 0 to 5.
					HidInfo = strGCXZ[(int)newValue];
					HidInfo1 = strGCXZ[(int)oldValue];
					break;
				case 80:	//建设阶段
					string[] strJSJD = {"", "概算", "预算", "结算", "决算"};
					// Valid values are 0 to 4.
					HidInfo = strJSJD[(int)newValue];
					HidInfo1 = strJSJD[(int)oldValue];
					break;
				case 81:				//合同外币兑换
					HidInfo1 = oldValue.ToString() +"元";
					HidInfo = newValue.ToString() +"元";
					// Exchange rates are shown with the yuan unit under a descriptive label; case
					// 82 does the same for settlement.
					ddTable.Rows.Add(new object[] { 1, "合同外币兑换比例", HidInfo, HidInfo1 } );
					return;
				case 82:				//结算外币兑换
					HidInfo1 = oldValue.ToString() +"元";
					HidInfo = newValue.ToString() +"元";
					ddTable.Rows.Add(new object[] { 1, "结算外币兑换比例", HidInfo, HidInfo1 } );
					return;
				case 83:		//设计阶段
					// The design-stage label depends on the construction stage, so each side uses
					// its own list's 建设阶段: the old text uses varList and the new text uses this
					// list.
					int nConStage = varList.GetIntValue("建设阶段" ,nSPID );
					HidInfo = GetDesignString(GetIntValue("建设阶段" ,nSPID ),(int)newValue);
					HidInfo1 = GetDesignString(nConStage,(int)oldValue);
					break;
				case 84:	//施工资质
					string[] strZZ = {"", "一级施工资质", "二级施工资质", "三级施工资质", 
										 "四级施工资质", "集体所有制"};
					// Valid values are 0 to 5.
					HidInfo = strZZ[(int)newValue];
					HidInfo1 = strZZ[(int)oldValue];
					break;
				case 85:	//工程归类码
					// The code packs the main class in the hundreds and the subclass in the
					// remainder: 205 gives main 2 and sub 205 - 200 = 5. The first row names the
					// main class only (sub 0 selects the main-class query).
					HidInfo = GetProjectString(((int)newValue) / (100), 0);
					HidInfo1 = GetProjectString(((int)oldValue) / (100), 0);
					ddTable.Rows.Add(new object[] { 1, "工程主类", HidInfo, HidInfo1 } );
					// The second row names the subclass looked up by both parts.
					HidInfo = GetProjectString(((int)newValue) / (100), ((int)newValue) - (((int)newValue) / (100) * 100));
					HidInfo1 = GetProjectString(((int)oldValue) / (100), ((int)oldValue) - (((int)oldValue) / (100) * 100));
					ddTable.Rows.Add(new object[] { 1, "工程子类", HidInfo, HidInfo1 } );
					return;
				case 86:	//工程类别
					string[] strGCLB = {"", "一类工程", "二类工程", "三类工程", "四类工程"};
					// Valid values are 0 to 4.
					HidInfo = strGCLB[(int)newValue];
					HidInfo1 = strGCLB[(int)oldValue];
					break;
				case 87:				//临时插入的外币对应ID	结算外币
				case 88:				//临时插入的外币对应ID	合同外币外币
					// These currency ID variables produce no row.
					return;

				default:
					// Names without a case are shown as their plain ToString values.
					HidInfo1 = oldValue.ToString();
					HidInfo = newValue.ToString();
					break;
			}
			// Common row for every case that ended in break, labelled with the variable name
			// itself.
			ddTable.Rows.Add(new object[] {1, name, HidInfo, HidInfo1});
		}

		//得到设计阶段的定义
		private static string GetDesignString(int nConStage, int nDesignStage)
		{
			// Picks the design-stage label from the construction stage, then from the design
			// stage. For example, (1,1) gives 初步设计 and (1,5) gives 技术设计; (2,2) gives 二阶段施工图 and
			// (2,9) gives 三阶段施工图; stage 3 always gives 合同实施, and any other construction stage
			// gives 竣工验收资料.
			switch(nConStage)
			{
				case 1:
					switch(nDesignStage)
					{
						case 1:
							return "初步设计";
						default:
							return "技术设计";
					}
				case 2:
					switch(nDesignStage)
					{
						case 1:
							return "一阶段设计";
						case 2:
							return "二阶段施工图";
						default:
							return "三阶段施工图";
					}
				case 3:
					return "合同实施";
				default:
					return "竣工验收资料";
			}
		}

		private static string GetProjectString(int nMainCode, int nSubCode)
		{
			// Looks up a project class name in the ration database. A zero sub code queries the
			// main-class table; any other value queries the category table by both IDs.
			OleDbDataReader reader = null;
			string info = "";
			try
			{
				if(nSubCode == 0)
				{
					reader = NorvaNia.Tool.GetRationReader("Select 主类名称 as 名称 From 工程主类名表 Where 主类ID = " + nMainCode.ToString());
				}
				else
				{
					reader = NorvaNia.Tool.GetRationReader("Select 工程名称 as 名称 From 工程类别表 Where 主类ID = " + nMainCode.ToString() + " And 类别ID = " + nSubCode.ToString());
				}
				// Only the first row's first column is read; an empty result leaves info as "".
				if(reader.Read())
				{
					info = reader.GetString(0);
				}
			}
			catch(System.Exception)
			{
				
			}
			// The reader is null only if GetRationReader itself failed, so Close is skipped in
			// that case.
			if(reader != null)
			{
				reader.Close();
			}
			return info;
		}

		private static string GetStandardReader(string selItem, string selTable, string selCondition)
		{
			// Builds the query as "Select selItem From selTable Where selCondition" and returns
			// the first column of the first row, or "" when there is no row.
			string strTreatInfo = "";
			OleDbDataReader reader = NorvaNia.Tool.GetRationReader("Select " + selItem + " From " + selTable + " Where " + selCondition);
			try
			{
				if(reader.Read())
				{
					strTreatInfo = reader.GetString(0);
				}
			}
			catch(System.Exception)
			{
				
			}
			reader.Close();
			return strTreatInfo;
		}

		private static bool TreatYQYBSYFSLA(string name, object oldValue, object newValue, DataTable ddTable, GlobalVariantList varList, int nSPID)
		{
			// All Treat helpers share one pattern: read 工程归类码 (which throws if the variable is
			// missing or not Int), pick a label and unit from that code, and add one row. They
			// return true when a row was added and false when the code has no case, in which case
			// no row is added.
			int strWorkCode = varList.GetIntValue("工程归类码", nSPID);
			string HidInfo;
			string HidInfo1 = "";
			HidInfo = ""; 

			// In this helper, codes 104/106 count core kilometres, 201/202/211 count lines, and
			// the 203 to 212 and 207/208 groups count stations; code 101 has no case here.
			switch(strWorkCode)
			{
				case 104:				//24芯以下芯公里总数
				case 106:				//24芯以下芯公里总数(综合布线)
					HidInfo1 = oldValue.ToString() + "芯公里";
					HidInfo = newValue.ToString() + "芯公里";
					ddTable.Rows.Add(new object[] { 1, "24芯以下芯公里总数", HidInfo, HidInfo1 } );
					break;
				case 201:				//市话局
				case 202:				//市话局
				case 211:				//市话局(综合布线)
					HidInfo1 = oldValue.ToString() + "门(线)";
					HidInfo = newValue.ToString() + "门(线)";
					ddTable.Rows.Add(new object[] { 1, "市话局", HidInfo, HidInfo1 } );
					break;
				case 203:				//终端站、枢纽站
				case 205:				//终端站、枢纽站
				case 209:				//终端站(新技术)
				case 210:				//枢纽站(新技术)
				case 212:				//枢纽站(综合布线)
					HidInfo1 = oldValue.ToString() + "站";
					HidInfo = newValue.ToString() + "站";
					ddTable.Rows.Add(new object[] { 1, "终端站、枢纽站数量", HidInfo, HidInfo1 } );
					break;
				case 204:				//基站
				case 206:				//基站
					HidInfo1 = oldValue.ToString() + "站";
					HidInfo = newValue.ToString() + "站";
					ddTable.Rows.Add(new object[] { 1, "基站数量", HidInfo, HidInfo1 } );
					break;
				case 207:				//卫星通信地球站数量(天线直径6m以下)
				case 208:				//卫星通信地球站数量(天线直径6m以下)
					HidInfo1 = oldValue.ToString() + "站";
					HidInfo = newValue.ToString() + "站";
					ddTable.Rows.Add(new object[] { 1, "卫星通信地球站数量(天线直径6m以下)", HidInfo, HidInfo1 } );
					break;
				default:
					// Unlisted codes add no row and return false.
					return false;				
			}
			return true;
		}

		private static bool TreatYQYBSYFSLB(string name, object oldValue, object newValue, DataTable ddTable, GlobalVariantList varList, int nSPID)
		{
			// Counterpart of the A-count helper for the second quantity; same codes, with
			// different labels and units.
			int strWorkCode = varList.GetIntValue("工程归类码", nSPID);
			string HidInfo;
			string HidInfo1 = "";
			HidInfo = ""; 
			switch(strWorkCode)
			{
				case 104:				//24芯以上芯公里总数
				case 106:				//24芯以上芯公里总数(综合布线)
					HidInfo1 = oldValue.ToString() + "芯公里";
					HidInfo = newValue.ToString() + "芯公里";
					ddTable.Rows.Add(new object[] { 1, "24芯以上芯公里总数", HidInfo, HidInfo1 } );
					break;
				case 201:				//长话局
				case 202:				//长话局
				case 211:				//长话局(综合布线)
					HidInfo1 = oldValue.ToString() + "路端";
					HidInfo = newValue.ToString() + "路端";
					ddTable.Rows.Add(new object[] { 1, "长话局", HidInfo, HidInfo1 } );
					break;
				case 203:				//分路站、转接站
				case 205:				//分路站、转接站
				case 209:				//分路站(新技术)
				case 210:				//转接站(新技术)
				case 212:				//转接站(综合布线)
					HidInfo1 = oldValue.ToString() + "站";
					HidInfo = newValue.ToString() + "站";
					ddTable.Rows.Add(new object[] { 1, "分路站、转接站数量", HidInfo, HidInfo1 } );
					break;
				case 207:				//卫星通信地球站数量(天线直径8m以下)
				case 208:				//卫星通信地球站数量(天线直径8m以下)
					HidInfo1 = oldValue.ToString() + "站";
					HidInfo = newValue.ToString() + "站";
					ddTable.Rows.Add(new object[] { 1, "卫星通信地球站数量(天线直径8m以下)", HidInfo, HidInfo1 } );
					break;
				default:
					return false;				
			}
			return true;
		}

		private static bool TreatYQYBSYFSLC(string name, object oldValue, object newValue, DataTable ddTable, GlobalVariantList varList, int nSPID)
		{
			// Third quantity: only the relay-station codes and the satellite codes give a row.
			int strWorkCode = varList.GetIntValue("工程归类码", nSPID);
			string HidInfo;
			string HidInfo1 = "";
			HidInfo = ""; 
			switch(strWorkCode)
			{
				case 203:				//中继站数量
				case 205:				//中继站数量
				case 209:				//中继站数量(新技术)
				case 210:				//中继站数量(新技术)
				case 212:				//中继站数量(综合布线)
					HidInfo1 = oldValue.ToString() + "站";
					HidInfo = newValue.ToString() + "站";
					ddTable.Rows.Add(new object[] { 1, "中继站数量", HidInfo, HidInfo1 } );
					break;
				case 207:				//卫星通信地球站数量(天线直径13m以下)
				case 208:				//卫星通信地球站数量(天线直径13m以下)
					HidInfo1 = oldValue.ToString() + "站";
					HidInfo = newValue.ToString() + "站";
					ddTable.Rows.Add(new object[] { 1, "卫星通信地球站数量(天线直径13m以下)", HidInfo, HidInfo1 } );
					break;
				default:
					return false;				
			}
			return true;
		}

		private static bool TreatYQYBSYFSLD(string name, object oldValue, object newValue, DataTable ddTable, GlobalVariantList varList, int nSPID)
		{
			// Fourth quantity: only codes 207 and 208 give a row.
			int strWorkCode = varList.GetIntValue("工程归类码", nSPID);
			string HidInfo;
			string HidInfo1 = "";
			HidInfo = ""; 
			switch(strWorkCode)
			{
				case 207:				//卫星通信地球站数量(天线直径20m以下)
				case 208:				//卫星通信地球站数量(天线直径20m以下)
					HidInfo1 = oldValue.ToString() + "站";
					HidInfo = newValue.ToString() + "站";
					ddTable.Rows.Add(new object[] { 1, "卫星通信地球站数量(天线直径20m以下)", HidInfo, HidInfo1 } );
					break;
				default:
					return false;				
			}
			return true;
		}

		private static bool TreatYQYBSYFSLE(string name, object oldValue, object newValue, DataTable ddTable, GlobalVariantList varList, int nSPID)
		{
			// Fifth quantity: only codes 207 and 208 give a row.
			int strWorkCode = varList.GetIntValue("工程归类码", nSPID);
			string HidInfo;
			string HidInfo1 = "";
			HidInfo = ""; 
			switch(strWorkCode)
			{
				case 207:				//卫星通信地球站数量(天线直径30m以下)
				case 208:				//卫星通信地球站数量(天线直径30m以下)
					HidInfo1 = oldValue.ToString() + "站";
					HidInfo = newValue.ToString() + "站";
					ddTable.Rows.Add(new object[] { 1, "卫星通信地球站数量(天线直径30m以下)", HidInfo, HidInfo1 } );
					break;
				default:
					return false;				
			}
			return true;
		}

		private static bool TreatYQYBSYFFLA(string name, object oldValue, object newValue, DataTable ddTable, GlobalVariantList varList, int nSPID)
		{
			// Rate helper A: most codes show a yuan amount, but code 101 is a fraction shown as a
			// percentage.
			int strWorkCode = varList.GetIntValue("工程归类码", nSPID);
			string HidInfo;
			string HidInfo1 = "";
			HidInfo = ""; 
			switch(strWorkCode)
			{
				case 104:				//24芯以下计费标准
				case 106:				//24芯以下计费标准(综合布线)
					HidInfo1 = oldValue.ToString() + "元";
					HidInfo = newValue.ToString() + "元";
					ddTable.Rows.Add(new object[] { 1, "24芯以下计费标准", HidInfo, HidInfo1 } );
					break;
				case 201:				//市话局计费标准
				case 202:				//市话局计费标准
				case 211:				//市话局计费标准(综合布线)
					HidInfo1 = oldValue.ToString() + "元";
					HidInfo = newValue.ToString() + "元";
					ddTable.Rows.Add(new object[] { 1, "市话局计费标准", HidInfo, HidInfo1 } );
					break;
				case 203:				//终端站、枢纽站计费标准
				case 205:				//终端站、枢纽站计费标准
				case 209:				//终端站(新技术)
				case 210:				//枢纽站(新技术)
				case 212:				//枢纽站(综合布线)
					HidInfo1 = oldValue.ToString() + "元";
					HidInfo = newValue.ToString() + "元";
					ddTable.Rows.Add(new object[] { 1, "终端站、枢纽站计费标准", HidInfo, HidInfo1 } );
					break;
				case 204:				//基站计费标准
				case 206:				//基站计费标准
					HidInfo1 = oldValue.ToString() + "元";
					HidInfo = newValue.ToString() + "元";
					ddTable.Rows.Add(new object[] { 1, "基站计费标准", HidInfo, HidInfo1 } );
					break;
				case 207:				//卫星通信地球站计费标准(天线直径6m以下)
				case 208:				//卫星通信地球站计费标准(天线直径6m以下)
					HidInfo1 = oldValue.ToString() + "元";
					HidInfo = newValue.ToString() + "元";
					ddTable.Rows.Add(new object[] { 1, "卫星通信地球站计费标准(天线直径6m以下)", HidInfo, HidInfo1 } );
					break;
				case 101:			//市话及工矿线路工程计费标准
					// The stored decimal is multiplied by 100, so 0.05 is shown as "5.00%"; a
					// non-decimal boxed value throws.
					HidInfo1 = ((decimal)oldValue * 100).ToString() + "%";
					HidInfo = ((decimal)newValue * 100).ToString() + "%";
					ddTable.Rows.Add(new object[] { 1, "市话及工矿线路工程计费标准", HidInfo, HidInfo1 } );
					break;
				default:
					return false;				
			}
			return true;
		}

		private static bool TreatYQYBSYFFLB(string name, object oldValue, object newValue, DataTable ddTable, GlobalVariantList varList, int nSPID)
		{
			// Rate helper B: yuan amounts for the same code groups as the B-count helper.
			int strWorkCode = varList.GetIntValue("工程归类码", nSPID);
			string HidInfo;
			string HidInfo1 = "";
			HidInfo = ""; 
			switch(strWorkCode)
			{
				case 104:				//24芯以上计费标准
				case 106:				//24芯以上计费标准(综合布线)
					HidInfo1 = oldValue.ToString() + "元";
					HidInfo = newValue.ToString() + "元";
					ddTable.Rows.Add(new object[] { 1, "24芯以上计费标准", HidInfo, HidInfo1 } );
					break;
				case 201:				//长话局计费标准
				case 202:				//长话局计费标准
				case 211:				//长话局计费标准(综合布线)
					HidInfo1 = oldValue.ToString() + "元";
					HidInfo = newValue.ToString() + "元";
					ddTable.Rows.Add(new object[] { 1, "长话局计费标准", HidInfo, HidInfo1 } );
					break;
				case 203:				//分路站、转接站计费标准
				case 205:				//分路站、转接站计费标准
				case 209:				//分路站(新技术)
				case 210:				//转接站(新技术)
				case 212:				//转接站(综合布线)
					HidInfo1 = oldValue.ToString() + "元";
					HidInfo = newValue.ToString() + "元";
					ddTable.Rows.Add(new object[] { 1, "分路站、转接站计费标准", HidInfo, HidInfo1 } );
					break;
				case 207:				//卫星通信地球站计费标准(天线直径8m以下)
				case 208:				//卫星通信地球站计费标准(天线直径8m以下)
					HidInfo1 = oldValue.ToString() + "元";
					HidInfo = newValue.ToString() + "元";
					ddTable.Rows.Add(new object[] { 1, "卫星通信地球站计费标准(天线直径8m以下)", HidInfo, HidInfo1 } );
					break;
				default:
					return false;				
			}
			return true;
		}

		private static bool TreatYQYBSYFFLC(string name, object oldValue, object newValue, DataTable ddTable, GlobalVariantList varList, int nSPID)
		{
			// Rate helper C: yuan amounts for the relay-station codes and the satellite codes
			// only.
			int strWorkCode = varList.GetIntValue("工程归类码", nSPID);
			string HidInfo;
			string HidInfo1 = "";
			HidInfo = ""; 
			switch(strWorkCode)
			{
				case 203:				//中继站计费标准
				case 205:				//中继站计费标准
				case 209:				//中继站计费标准(新技术)
				case 210:				//中继站计费标准(新技术)
				case 212:				//中继站计费标准(综合布线)
					HidInfo1 = oldValue.ToString() + "元";
					HidInfo = newValue.ToString() + "元";
					ddTable.Rows.Add(new object[] { 1, "中继站计费标准", HidInfo, HidInfo1 } );
					break;
				case 207:				//卫星通信地球站计费标准(天线直径13m以下)
				case 208:				//卫星通信地球站计费标准(天线直径13m以下)
					HidInfo1 = oldValue.ToString() + "元";
					HidInfo = newValue.ToString() + "元";
					ddTable.Rows.Add(new object[] { 1, "卫星通信地球站计费标准(天线直径13m以下)", HidInfo, HidInfo1 } );
					break;
				default:
					return false;				
			}
			return true;
		}

		private static bool TreatYQYBSYFFLD(string name, object oldValue, object newValue, DataTable ddTable, GlobalVariantList varList, int nSPID)
		{
			// Rate helper D: yuan amounts for codes 207 and 208 only.
			int strWorkCode = varList.GetIntValue("工程归类码", nSPID);
			string HidInfo;
			string HidInfo1 = "";
			HidInfo = ""; 
			switch(strWorkCode)
			{
				case 207:				//卫星通信地球站计费标准(天线直径20m以下)
				case 208:				//卫星通信地球站计费标准(天线直径20m以下)
					HidInfo1 = oldValue.ToString() + "元";
					HidInfo = newValue.ToString() + "元";
					ddTable.Rows.Add(new object[] { 1, "卫星通信地球站计费标准(天线直径20m以下)", HidInfo, HidInfo1 } );
					break;
				default:
					return false;				
			}
			return true;
		}

		private static bool TreatYQYBSYFFLE(string name, object oldValue, object newValue, DataTable ddTable, GlobalVariantList varList, int nSPID)
		{
			// Rate helper E: yuan amounts for codes 207 and 208 only.
			int strWorkCode = varList.GetIntValue("工程归类码", nSPID);
			string HidInfo;
			string HidInfo1 = "";
			HidInfo = ""; 
			switch(strWorkCode)
			{
				case 207:				//卫星通信地球站计费标准(天线直径30m以下)
				case 208:				//卫星通信地球站计费标准(天线直径30m以下)
					HidInfo1 = oldValue.ToString() + "元";
					HidInfo = newValue.ToString() + "元";
					ddTable.Rows.Add(new object[] { 1, "卫星通信地球站计费标准(天线直径30m以下)", HidInfo, HidInfo1 } );
					break;
				default:
					return false;				
			}
			return true;
		}


		// 成员变量
		private static System.Collections.Hashtable _Hashtable;

		/// <summary>
		/// 变量个数
		/// </summary>
		public int Count
		{
			get
			{
				// Counts entries under every SPID, not only one.
				return m_globalList.Count;
			}
		}

	}
}
