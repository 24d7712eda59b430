/*
 * Fixed texts: a confirmation for deleting member levels that warns about the no-card customer
 * level, and a prompt caption.
 */
namespace lanvalin
{
    /// <summary>
    /// 会员的提示文字
    /// </summary>
    internal static class vip_UserStrings
    {
        internal const string 无卡客户不能删除噢还要删除吗 = "无卡客户的等级不能删除, 确定要删除所选的会员等级吗?";
    }

    internal static class vip_UserToStrings
    {
        internal const string 提示 = "提示";
    }
}
