using System.Runtime.InteropServices;
namespace LANBERIO
{
    /// <summary>
    /// 简单文字处理类 尺寸符合处理，单位量 [Excel-(m²)*] [Tso-(m2)*] (My sql small*)
    /// </summary>
    public sealed partial class TextConvert
    {
        /// <summary>
        /// Set once in the constructor and never changed afterwards.
        /// </summary>
        private bool m_bEncrypt;
        /// <summary>
        /// 构造一个特定字符处理类
        /// </summary>
        /// <param name="bEncrypt">是否进行加密</param>
        public TextConvert([MarshalAs(UnmanagedType.U1)] bool bEncrypt)
        {
            this.m_bEncrypt = bEncrypt;
        }

        /// <summary>
        /// 按照单位量的编码，获取UTF8编码的字符串
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        public string ConvertString(string strText)
        {
            // Uses mode 2 of the two-argument overload, so every caller of this form gets the same
            // conversion.
            return ConvertString(strText, 2);
        } 
    }
}
