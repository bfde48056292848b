/*
 * Holds the conditions for a fee calculation in public fields and compares two condition sets by
 * value; the three lengths are carried along but take no part in equality.
 */
using System;

namespace brareria
{
    //取费条件
    class CGetFeeCondition
    {
        public long m_nFeeRatioLibID;         //费率库标识
        public int m_nCableHeartYarn;               //电缆芯数
        public string m_strProjType;                //工程类型
        public int m_nProjectClass;                 //工程类别
        public int m_nShiGongDuiWuType;             //施工队伍类别
        public bool m_bProjDistThen26;      //大于26km

        public bool m_bIsHaveCJZPuGong;     //是否有成缆及住宅配管，用于计算综合税率费用

        public decimal m_decCableLength;                 //电缆长度
        public decimal m_decRenYuanDiaoQianLength;      //人员吊牵线长度
        public decimal m_decJiXieDiaoQianLength;        //机械吊牵线长度


        /// <summary>
        /// Starts every field at zero, false or empty, so a fresh instance has a non-null project
        /// type for Equals.
        /// </summary>
        public CGetFeeCondition()
        {
            m_nFeeRatioLibID = 0;
            m_nCableHeartYarn = 0;
            m_strProjType = "";
            m_nProjectClass = 0;
            m_nShiGongDuiWuType = 0;
            m_bProjDistThen26 = false;

            m_bIsHaveCJZPuGong = false;

            m_decCableLength = 0;
            m_decRenYuanDiaoQianLength = 0;
            m_decJiXieDiaoQianLength = 0;
        }

        public override int GetHashCode()
        {
            // A constant hash agrees with Equals for any field values, but it puts every instance
            // in the same bucket.
            return 0;
        }

        public override bool Equals(object objCompare)
        {
            bool bIsEqual = false;
            // The argument is cast without a type check, so it must be a CGetFeeCondition.
            bIsEqual = ((CGetFeeCondition)objCompare).m_nFeeRatioLibID.Equals(this.m_nFeeRatioLibID);
            bIsEqual &= ((CGetFeeCondition)objCompare).m_nCableHeartYarn.Equals(this.m_nCableHeartYarn);
            bIsEqual &= ((CGetFeeCondition)objCompare).m_nProjectClass.Equals(this.m_nProjectClass);
            bIsEqual &= ((CGetFeeCondition)objCompare).m_nShiGongDuiWuType.Equals(this.m_nShiGongDuiWuType);
            // Compares ordinally and case-sensitively, and needs the argument's project type to be
            // non-null.
            bIsEqual &= ((CGetFeeCondition)objCompare).m_strProjType.Equals(this.m_strProjType);
            bIsEqual &= ((CGetFeeCondition)objCompare).m_bProjDistThen26.Equals(this.m_bProjDistThen26);
            bIsEqual &= ((CGetFeeCondition)objCompare).m_bIsHaveCJZPuGong.Equals(this.m_bIsHaveCJZPuGong);
            return bIsEqual;
        }
        
    }
}
