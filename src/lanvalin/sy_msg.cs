/*
 * Fixed texts for a delete confirmation question and a prompt window caption.
 */
namespace lanvalin
{
    /// <summary>
    /// 系统提示文字
    /// </summary>
    internal static class sy_msg
    {
        internal const string 询问删除当前所选内容 = "是否删除当前所选内容?";
        internal const string 窗口标题_提示 = "提示";
    }
}
