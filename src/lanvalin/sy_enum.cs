namespace lanvalin
{
    /// <summary>
    /// 系统编号规则
    /// </summary>
    internal static class sy_enum
    {
        /// <summary>
        /// 编号的数字格式, 如 42 得到 0042
        /// </summary>
        internal const string 盘点单编号规则 = "0000";
    }
}
