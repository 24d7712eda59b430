namespace lanvalin
{
    /// <summary>
    /// 店铺设置
    /// </summary>
    internal sealed class DShopSet
    {
        internal static readonly DShopSet ds = new DShopSet();

        /// <summary>
        /// 无卡客户(散客)的会员编号
        /// </summary>
        internal readonly string 无卡客户编号 = "散客";
    }
}
