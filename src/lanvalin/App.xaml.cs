/*
 * Checks for a duplicate launch at startup and shows a message and shuts down if one is found. On
 * exit, if an operator is logged in and the setting is on, it copies the database file to a backup
 * path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using lanvalin.ui.setting;
using lanvalin.ui.vip_Mg;
using lanvalin.ui.vip_Sell;
using Common;
using Lookup;
namespace lanvalin
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            if (检与程序重名())//检查启动多个程序
            {
                MessageBox.Show(设置窗开发人员提示文字.重复启动主程序提示, 会员管理开发人员提示文字.错误, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                // The return skips base.OnStartup, so the Startup event is not raised.
                App.Current.Shutdown();
                return;
            }
            if (DateTime.Now < new DateTime(2011, 5, 24) && DateTime.Now > new DateTime(2011, 8, 30))
            {
                MessageBox.Show(销售界面开发人员提示文字.错误时间提示, 会员管理开发人员提示文字.错误);
                App.Current.Shutdown();
                return;
            }
            base.OnStartup(e);
        }
        /// <summary>
        /// Walks all running processes, skipping this one by Id; any other process with the same
        /// name counts as a duplicate launch.
        /// </summary>
        bool 检与程序重名()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processList = Process.GetProcesses();
            foreach (Process process in processList)
            {
                if (process.Id == current.Id)
                {
                    continue;
                }
                if (process.ProcessName == current.ProcessName)
                {
                    return true;
                }
            }
            return false;
        }
        protected override void OnExit(ExitEventArgs e)
        {
            // The setting is stored as text, so it is compared with "True", the string form of
            // true.
            if (OperatorManager.GetCurrentOperator() != null && SettingsStore.Instance().GetValue(em_set_系统设置.退出系统自动备份数据库) == true.ToString())
            {
                try
                {
                    // The connection string is used as a file path; the copy overwrites any file
                    // at the backup path, and failures are shown rather than rethrown.
                    if (File.Exists(DataAccess.BaseConnectionString))
                        File.Copy(DataAccess.BaseConnectionString, SettingsStore.Instance().GetValue(em_set_系统设置.自动备份路径), true);
                }
                catch (Exception ex)//这里把异常信息显示出来
                {
                    MessageBox.Show(设置窗开发人员提示文字.关闭程序备份提示 + ex.Message, 销售界面开发人员提示文字.道具, MessageBoxButton.OK);
                }

            }
        }
    }
}
