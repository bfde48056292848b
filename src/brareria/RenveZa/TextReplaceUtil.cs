/*
 * Rewrites estimate-stage characters in a string so that one chosen stage character replaces the
 * others.
 */
namespace brareria.RenveZa
{
    //替换文字
    internal sealed class TextReplaceUtil
    {
        /// <summary>
        /// nState 1–4 picks a character of 概预结决, and any other value counts as 1. The 概预 pairs go
        /// first: with nState 3, 概预算 becomes 结算, whereas the loop alone would give 结结算.
        /// </summary>
        public static string ReplaceText(string strSrc, int nState)
        {
            string strArea = "概预结决";
            if (nState < 1 || nState > 4)
            {
                nState = 1;
            }
            nState--;
            string strState = strArea.Substring(nState, 1);
            //替换概预字符空格情况
            strSrc = strSrc.Replace("概、预", strState);
            strSrc = strSrc.Replace("概、预", strState);
            strSrc = strSrc.Replace("概预", strState);
            strSrc = strSrc.Replace("概 预", strState);
            strSrc = strSrc.Replace("概  预", strState);
            // Every other stage character followed by 算, with zero to two spaces between, becomes
            // the chosen one; for example, nState 2 turns 概算 into 预算.
            for (int i = 0; i < strArea.Length; i++)
            {
                if (i != nState)
                {
                    string strSrcState = strArea.Substring(i, 1);
                    strSrc = strSrc.Replace(strSrcState + "算", strState + "算");
                    strSrc = strSrc.Replace(strSrcState + " 算", strState + " 算");
                    strSrc = strSrc.Replace(strSrcState + "  算", strState + "  算");
                }
            }
            return strSrc;
        }
    }
}
