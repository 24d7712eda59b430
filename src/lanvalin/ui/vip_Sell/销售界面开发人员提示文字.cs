/*
 * Fixed texts: a wrong system clock message, and the prompt caption held in the constant named 道具.
 */
namespace lanvalin.ui.vip_Sell
{
    /// <summary>
    /// 销售界面的提示文字
    /// </summary>
    internal static class 销售界面开发人员提示文字
    {
        internal const string 错误时间提示 = "系统时间不正确, 请校正电脑的日期后再启动程序!";
        internal const string 道具 = "提示";
    }
}
