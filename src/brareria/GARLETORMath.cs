/*
 * Decimal rounding helpers. Round nudges values away from zero before Math.Round so that midpoints
 * round up in magnitude. IncreaseRound adds about half a unit so that values round toward larger
 * magnitude. DecreaseRound cuts digits off through the string form. The object overloads convert
 * with Convert.ToDecimal, and the two-argument ones round the product of their inputs.
 */
using System;

namespace brareria
{
	/// <summary>
	/// 成捷迅Math类
	/// </summary>
    public class GARLETORMath
    {
        public static decimal Round(object dc,int nCount) 
        {
            return Round(Convert.ToDecimal(dc),nCount);
        }
        public static decimal IncreaseRound(object dc, int nCount)
        {
            return IncreaseRound(Convert.ToDecimal(dc), nCount);
        }

        public static decimal Round(object d1,object d2,int nCount)
        {
            return Round(Decimal.Multiply(Convert.ToDecimal(d1), Convert.ToDecimal(d2)), nCount);
        }
        public static decimal IncreaseRound(object d1, object d2, int nCount)
        {
            return IncreaseRound(Decimal.Multiply(Convert.ToDecimal(d1), Convert.ToDecimal(d2)), nCount);
        }

        private static decimal GetScale(decimal dc)
        {
            // Gives the sign used to push the bias away from zero; zero counts as positive.
            return (dc >= 0) ? 1 : -1;
        }
        /// <summary>
        /// 根据传入的小数位数进行四舍五入
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        public static decimal Round(decimal dc,int nCount)
        { 
            // Math.Round on decimal defaults to banker's rounding, so without the bias 2.5 would
            // become 2; adding 0.0000001 makes it 2.5000001, which rounds to 3, and -2.5 likewise
            // goes to -3.
            switch(nCount)
            {
                case 0:
                    return Math.Round(dc + 0.0000001M * GetScale(dc), 0);
                case 2:
                    return Math.Round(dc + 0.0000001M * GetScale(dc), 2);
                case 1:
                    return Math.Round(dc + 0.0000001M * GetScale(dc), 1);
                case 3:
                    return Math.Round(dc + 0.0000001M * GetScale(dc), 3);
                default:
                    // Places other than 0 to 3 use a much smaller bias; a negative nCount or one
                    // above 28 makes Math.Round throw.
                    return Math.Round(dc + 0.000000000000001M * GetScale(dc), nCount);
            }
        }
        /// <summary>
        /// 根据传入的小数位数进行五进原则四舍原来
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        public static decimal IncreaseRound(decimal dc, int nCount)
        {
            if (GlobalVariant.g_bUseMathEx) //发包方提供专门的四舍五入函数
            {
                switch (nCount)
                {
                    case 0:
                        // Almost half a unit is added, so any remainder rounds up in magnitude
                        // while exact values stay: 2.31 at one place becomes 2.35999999999999 and
                        // then 2.4, but 2.30 becomes 2.34999999999999 and stays 2.3.
                        return Math.Round(dc + 0.49999999999999M * GetScale(dc), 0);
                    case 1:
                        return Math.Round(dc + 0.04999999999999M * GetScale(dc), 1);
                    case 2:
                        return Math.Round(dc + 0.00499999999999M * GetScale(dc), 2);
                    case 3:
                        return Math.Round(dc + 0.00049999999999M * GetScale(dc), 3);
                    case 4:
                        return Math.Round(dc + 0.00004999999999M * GetScale(dc), 4);
                    case 5:
                        return Math.Round(dc + 0.00000499999999M * GetScale(dc), 5);
                    case 6:
                        return Math.Round(dc + 0.00000049999999M * GetScale(dc), 6);
                    default:
                        // Places outside 0 to 6 return dc unchanged in both branches.
                        return dc;
                }
            }
            else
            {
                switch (nCount)
                {
                    case 0:
                        // Exactly half a unit is added here: 2.31 at one place becomes 2.36, which
                        // rounds to 2.4.
                        return Math.Round(dc + 0.5M * GetScale(dc), 0);
                    case 1:
                        return Math.Round(dc + 0.05M * GetScale(dc), 1);
                    case 2:
                        return Math.Round(dc + 0.005M * GetScale(dc), 2);
                    case 3:
                        return Math.Round(dc + 0.0005M * GetScale(dc), 3);
                    case 4:
                        return Math.Round(dc + 0.00005M * GetScale(dc), 4);
                    case 5:
                        return Math.Round(dc + 0.000005M * GetScale(dc), 5);
                    case 6:
                        return Math.Round(dc + 0.0000005M * GetScale(dc), 6);
                    default:
                        return dc;
                }
            }
        }
        /// <summary>
        /// 根据传入的小数位数进行截取，超过的后面全部丢弃
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="nCount"></param>
        /// <returns></returns>
        public static decimal DecreaseRound(decimal dc, int nCount)
        {
            // Decimal.ToString follows the current culture, so where the separator is not a period
            // no '.' is found and dc comes back whole.
            string strValue = dc.ToString();
            int nIndex = strValue.IndexOf('.');
            if (nIndex == -1)
            {
                return dc;
            }
            nIndex++;
            // Keeps nCount digits after the point, cutting toward zero: 3.14159 with 2 gives
            // length 4 and "3.14", and -2.789 with 1 gives "-2.7".
            int nLength = Math.Min((nIndex + nCount), strValue.Length);
            return Convert.ToDecimal(strValue.Substring(0, nLength));
        }
    }
}
