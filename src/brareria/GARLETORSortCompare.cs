/*
 * Orders objects by the integer that starts their string form, ignoring one leading non-digit
 * character.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace brareria
{
    public class GARLETORSortCompare : IComparer
    {

        public int Compare(object obj1, object obj2)
        {
            string str1 = obj1.ToString();
            string str2 = obj2.ToString();
            // Objects with equal numbers compare as equal; a null argument throws at ToString.
            return this.GetDist(str1) - this.GetDist(str2);
        }


        private int GetDist(string str)
        {
            string strOut = "";
            if (str.Length == 0)
            {
                return 0;
            }
            int i = 0;
            //如果字符串不以数字开头，跳过首字符
            if (!Char.IsDigit(str[0]))
            {
                i = 1;
            }
            bool bGo = true;
            // Collects digits until the first non-digit: "A12B" gives 12, while "AB12" stops at
            // 'B' and gives 0.
            while (bGo && i < str.Length)
            {
                if (Char.IsDigit(str[i]))
                {
                    strOut += str[i++];
                }
                else
                {
                    bGo = false;
                }
            }
            int nOut = 0;
            try
            {
                // Parsing fails on an empty digit string or on a value beyond Int32, and both
                // leave 0.
                nOut = Int32.Parse(strOut);
            }
            catch (Exception)
            {
            }
            return nOut;
        }

    }
}
