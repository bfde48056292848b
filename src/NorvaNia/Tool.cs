/*
 * Holds static connection and file-name fields shared by every caller in the process, and offers
 * two static entry points that forward to Module.
 */
namespace NorvaNia
{
    /// <summary>
    /// Tool 概况
    /// </summary>
    public partial class Tool
    {
        #region 成员
        private static string m_pTrueNetVersionProjectConnectionString = null;
        private static System.Data.OleDb.OleDbConnection m_oleDbConnectionProject = null;
        private static System.Data.OleDb.OleDbConnection m_oleDbConnectionRation = null;
        private static string m_strProjectFileName = null;
        private static string m_strRationFileName = null;
        #endregion

        #region 旧代码兼容区

        /// <summary>
        /// Passes both arguments straight to Module.MainForm and returns its result.
        /// </summary>
        public static object MainForm(object o1, int nIndex)
        {
            return Module.MainForm(o1, nIndex);
        }
        #endregion
        /// <summary>
        /// 这个方法就是告诉电脑我在这里
        /// </summary>
        public static void ToThisFunca()
        {
            // Only calls Module.ToThisFunc.
            Module.ToThisFunc();
        }
    }
}
