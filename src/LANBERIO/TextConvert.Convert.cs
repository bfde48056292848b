namespace LANBERIO
{
    public sealed partial class TextConvert
    {
        /// <summary>
        /// 按照单位量的编码转换单位符号: nMode 1 writes the powers of a unit as superscripts, the way
        /// Excel shows them (m2 becomes m², m3 becomes m³); nMode 2 writes them as plain digits
        /// (m² becomes m2). Any other mode leaves the text as it is; null stays null.
        /// </summary>
        public string ConvertString(string strText, int nMode)
        {
            if (strText == null)
            {
                return null;
            }
            switch (nMode)
            {
                case 1:
                    return strText.Replace("m2", "m²").Replace("m3", "m³");
                case 2:
                    return strText.Replace("m²", "m2").Replace("m³", "m3");
                default:
                    return strText;
            }
        }
    }
}
