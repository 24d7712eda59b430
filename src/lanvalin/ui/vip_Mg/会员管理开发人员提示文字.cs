/*
 * Holds a single fixed caption text meaning error.
 */
namespace lanvalin.ui.vip_Mg
{
    /// <summary>
    /// 会员管理的提示文字
    /// </summary>
    internal static class 会员管理开发人员提示文字
    {
        internal const string 错误 = "错误";
    }
}
