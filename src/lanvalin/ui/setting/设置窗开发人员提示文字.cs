/*
 * Fixed messages for a duplicate program start and for a failed database backup at exit.
 */
namespace lanvalin.ui.setting
{
    /// <summary>
    /// 设置窗口及程序启动、退出时的提示文字
    /// </summary>
    internal static class 设置窗开发人员提示文字
    {
        internal const string 重复启动主程序提示 = "程序已经在运行中, 不能重复启动!";
        internal const string 关闭程序备份提示 = "退出时自动备份数据库失败: ";
    }
}
