using System;

namespace brareria
{
	/// <summary>
	/// 表三人工、机械扩大原因。值按 Int32 存入取费控制数据流，次序不可改。
	/// HB2000/HB3000/HB4000 (海拔) 与 KDYY_GaoYuan2000/3000/4000、YSSL (原始森林) 与 KDYY_CF_NONE、
	/// FGDSM (非固定沙漠) 与 KDYY_CF_FIX、Normal 与 KDYY_NONE 是同一原因的两种写法。
	/// </summary>
	public enum E_TAB3_KuoDaYuanYin
	{
		KDYY_NONE = 0,				//正常，不扩大
		Normal = KDYY_NONE,
		KDYY_GaoYuan2000 = 1,		//高原地区 2000米以上
		HB2000 = KDYY_GaoYuan2000,
		KDYY_GaoYuan3000 = 2,		//高原地区 3000米以上
		HB3000 = KDYY_GaoYuan3000,
		KDYY_GaoYuan4000 = 3,		//高原地区 4000米以上
		HB4000 = KDYY_GaoYuan4000,
		KDYY_CF_NONE = 4,			//原始森林地区（室外）及沼泽地区
		YSSL = KDYY_CF_NONE,
		KDYY_CF_FIX = 5,			//非固定沙漠地带
		FGDSM = KDYY_CF_FIX,
		USEDEF = 6					//用户自定义
	}
}
