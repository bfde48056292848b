namespace brareria
{
    /// <summary>
    /// 表二读取方式（DataTable2Reader.ReadData 的参数）：0 读算费项 1 加入计算公式描述 2 计算公式描述采用默认
    /// </summary>
    public static class Table2Scale
    {
        /// <summary>
        /// 重算表二：读算费项并加入计算公式描述（保留用户已改的描述）
        /// </summary>
        public const int 表二 = 1;
    }
}
