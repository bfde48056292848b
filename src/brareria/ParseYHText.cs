/*
 * Validates a discount string, applies it to a base amount and builds a readable formula for the
 * result. The three public methods all run the same private Calculate pass and differ only in what
 * they return: a validity flag, the discounted value or the formula text. The last two throw
 * FormatException when the string is rejected. Calculate reads the string as tokens, each a letter
 * followed by a number, and updates a running value in the order the tokens are written.
 */
using System;
using System.Globalization;
using System.Text;

namespace brareria
{
    /// <summary>
    /// 优惠字符串的解析与计算。优惠字符串由优惠方式窗口（Tab4PreferentialForm）生成：
    /// 空串 - 不优惠；
    /// "C数" - 直接优惠：从基数中直接减去该数（数大于0）；
    /// "A比例"、"B数" 及其组合（"A0.1B500"、"B500A0.1"）- 计算优惠：A 按比例优惠（0≤比例＜1，
    /// 基数×(1-比例)），B 直接核减（基数-数），按书写的先后次序依次计算。
    /// </summary>
    public static class ParseYHText
    {
        /// <summary>
        /// 优惠字符串是否符合规则（空串表示不优惠，也符合规则）
        /// </summary>
        public static bool ParseYHString(string strYH, decimal dBase)
        {
            decimal dResult;
            string strDesc;
            // dBase only feeds the arithmetic here; the computed value and description are thrown
            // away.
            return Calculate(strYH, dBase, out dResult, out strDesc);
        }

        /// <summary>
        /// 按优惠字符串计算基数优惠后的值；不符合规则时抛出异常
        /// </summary>
        public static decimal CalYHData(string strYH, decimal dBase)
        {
            decimal dResult;
            string strDesc;
            if (!Calculate(strYH, dBase, out dResult, out strDesc))
            {
                throw new FormatException("优惠字符串\"" + strYH + "\"不符合规则！");
            }
            return dResult;
        }

        /// <summary>
        /// 优惠计算的描述，如 "(1000.00-500)×(1-10%)=450.00"；不优惠时为空串
        /// </summary>
        public static string GetYHDesc(string strYH, decimal dBase)
        {
            decimal dResult;
            string strDesc;
            if (!Calculate(strYH, dBase, out dResult, out strDesc))
            {
                throw new FormatException("优惠字符串\"" + strYH + "\"不符合规则！");
            }
            return strDesc;
        }

        /// <summary>
        /// Returns false on any rule break, possibly with dResult and strDesc half built, so
        /// callers use them only after true. Example: "B500A0.1" on a base of 1000 gives
        /// 1000-500=500, then 500×0.9=450, described as "(1000.00-500)×(1-10%)=450.00"; "A0.1B500"
        /// gives 900-500=400.
        /// </summary>
        private static bool Calculate(string strYH, decimal dBase, out decimal dResult, out string strDesc)
        {
            dResult = dBase;
            strDesc = "";
            // A null or blank string means no discount: the base is returned unchanged with an
            // empty description.
            string str = (strYH == null) ? "" : strYH.Trim();
            if (str.Length == 0)
            {
                return true;
            }

            StringBuilder sb = new StringBuilder(dBase.ToString("F2", CultureInfo.InvariantCulture));
            bool bHasA = false;
            bool bHasB = false;
            int nPos = 0;
            while (nPos < str.Length)
            {
                char c = str[nPos];
                // C 只能单独使用
                if (c == 'C' && nPos != 0)
                {
                    return false;
                }
                // Letters are case-sensitive and spaces are not skipped, so "a0.1" and "A0.1 B500"
                // are both rejected.
                if (c != 'A' && c != 'B' && c != 'C')
                {
                    return false;
                }
                int nEnd = nPos + 1;
                // The number runs to the first character that is neither a digit nor '.'. A letter
                // with no digits after it yields an empty string, which TryParse rejects, as it
                // also rejects "1.2.3".
                while (nEnd < str.Length && (char.IsDigit(str[nEnd]) || str[nEnd] == '.'))
                {
                    nEnd++;
                }
                string strNum = str.Substring(nPos + 1, nEnd - nPos - 1);
                decimal d;
                if (!decimal.TryParse(strNum, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out d))
                {
                    return false;
                }
                string strNumText = d.ToString(CultureInfo.InvariantCulture);
                if (c == 'C')
                {
                    // C needs a positive number and must end the string, so "C100" passes but
                    // "C100A0.1" does not.
                    if (d <= 0 || nEnd != str.Length)
                    {
                        return false;
                    }
                    dResult = dResult - d;
                    sb.Append("-").Append(strNumText);
                }
                else if (c == 'A')
                {
                    // A may appear once, with a rate in [0, 1); a rate of 0.125 is shown as 12.5%.
                    if (bHasA || d >= 1)
                    {
                        return false;
                    }
                    bHasA = true;
                    dResult = dResult * (1 - d);
                    if (nPos > 0)
                    {
                        // When A follows B, the earlier subtraction is bracketed so the text reads
                        // in the order the steps were applied.
                        sb.Insert(0, "(").Append(")");
                    }
                    sb.Append("×(1-").Append((d * 100).ToString("0.####", CultureInfo.InvariantCulture)).Append("%)");
                }
                else
                {
                    if (bHasB)
                    {
                        return false;
                    }
                    bHasB = true;
                    dResult = dResult - d;
                    sb.Append("-").Append(strNumText);
                }
                nPos = nEnd;
            }
            // Only the text is rounded to two decimals. dResult keeps full precision, so A0.125 on
            // 1000 returns 875.000 but shows 875.00.
            sb.Append("=").Append(dResult.ToString("F2", CultureInfo.InvariantCulture));
            strDesc = sb.ToString();
            return true;
        }
    }
}
