/*
 * Formats only the date part as year, month and day with Chinese markers, without zero padding.
 */
using System;

namespace brareria
{
    public class MyDateTime
    {
        /// <summary>
        /// 转换时间格式为目标格式
        /// </summary>
        /// <param name="ttime"></param>
        /// <returns></returns>
        public static string ConvertDataTimeToString(DateTime ttime)
        {
            return string.Format("{0}年{1}月{2}日", ttime.Year, ttime.Month, ttime.Day);
        }
    }
}
