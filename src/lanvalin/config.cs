using System;
using System.IO;

namespace lanvalin
{
    /// <summary>
    /// 程序的固定路径
    /// </summary>
    internal static class config
    {
        /// <summary>
        /// 帮助文件, 在程序目录下
        /// </summary>
        internal static readonly string help = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help.txt");
    }
}
