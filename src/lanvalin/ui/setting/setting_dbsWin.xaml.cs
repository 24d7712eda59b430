/*
 * Handles database backup, restore and reinitialization from one window. Backup and restore copy
 * the database file at the path held in DataAccess.BaseConnectionString to or from a path picked
 * in a file dialog. The exit-backup checkbox stores a backup path and a flag through
 * SettingsStore. Each action first checks an operator permission, except restore once
 * DisableSensitiveTabs has put the window in restore-only mode, which also shuts the application
 * down when the window closes. A successful restore or initialization restarts the application.
 */
namespace lanvalin.ui.setting
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Win32;
    using Common;
    using lanvalin.ui.vip_Sell;

    /// <summary>
    /// setting_dbsWin.xaml 的交互逻辑
    /// </summary>
    public partial class setting_dbsWin : Window
    {
        /// <summary>
        /// Set only by DisableSensitiveTabs; it is read by the restore handler and by the Closed
        /// handler.
        /// </summary>
        private bool _restoreOnly = false;

        public setting_dbsWin()
        {
            this.InitializeComponent();
            this.initializeButton.Click += bt_初始化_Click;
            this.browseBackupButton.Click += bt_备份选择_Click;
            this.startBackupButton.Click += bt_开始备份_Click;
            this.browseRestoreButton.Click += bt_恢复选择_Click;
            this.startRestoreButton.Click += bt_开始恢复_Click;
            this.restoreExitButton.Click += bt_恢复退出_Click;
            this.restoreCancelButton.Click += bt_恢复退出_Click;
            // The stored flag is compared with true.ToString(), so "True" checks the box and any
            // other or missing value leaves it unchecked.
            this.exitBackupCheckBox.IsChecked = SettingsStore.Instance().GetValue(em_set_系统设置.退出系统自动备份数据库) == true.ToString();
            this.exitBackupCheckBox.Click += cb_退出时自动备份_Click;
            this.Loaded += setting_dbsWin_Loaded;
        }

        private void setting_dbsWin_Loaded(object sender, RoutedEventArgs e)
        {
            // Prefills the backup path so the checkbox handler can save the stored path again
            // without browsing.
            string path = SettingsStore.Instance().GetValue(em_set_系统设置.自动备份路径);
            if (!string.IsNullOrEmpty(path))
            {
                backupPathBox.Text = path;
            }
        }

        private void cb_退出时自动备份_Click(object sender, RoutedEventArgs e)
        {
            // Checking stores the path and the flag together, and a path must be present first
            // because an exit backup needs a target.
            if (exitBackupCheckBox.IsChecked.Value)
            {
                if (backupPathBox.Text != string.Empty)
                {
                    SettingsStore.Instance().SetValue(em_set_系统设置.自动备份路径, backupPathBox.Text);
                    SettingsStore.Instance().SetValue(em_set_系统设置.退出系统自动备份数据库, true.ToString());
                    // The confirmation message appears only when Save reports success.
                    if (SettingsStore.Instance().Save())
                    {
                        exitBackupCheckBox.IsChecked = true;
                        MessageBox.Show(Lookup.StringResolver.GetString(1250636935), lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636946), MessageBoxButton.OK);
                    }
                }
                else
                {
                    MessageBox.Show(lanvalin.ui.vip_Sell.SellStrings.GetString(1250636956), Lookup.StringResolver.GetString(1250636930), MessageBoxButton.OK);
                    // With no path the click is undone, so the checkbox does not stay checked
                    // without a stored path.
                    exitBackupCheckBox.IsChecked = false;
                }
            }
            else
            {
                // Unchecking stores only the false flag and leaves the saved path in place.
                SettingsStore.Instance().SetValue(em_set_系统设置.退出系统自动备份数据库, false.ToString());
                if (SettingsStore.Instance().Save())
                {
                    MessageBox.Show(lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636961), lanvalin.ui.login.StringDecoder.DecodeString(1250637017), MessageBoxButton.OK);
                }
            }
        }

        /// <summary>
        /// Both restore-tab buttons use this handler; in restore-only mode the Closed handler then
        /// shuts the application down.
        /// </summary>
        private void bt_恢复退出_Click(object sender, RoutedEventArgs e) => this.Close();

        /// <summary>
        /// Restore-only mode disables the backup and initialization tabs. It sets _restoreOnly, which lets
        /// restore skip the permission check, and it makes closing the window shut the application
        /// down.
        /// </summary>
        internal void DisableSensitiveTabs()
        {
            (settingsTabs.Items[0] as TabItem).IsEnabled = false;
            (settingsTabs.Items[2] as TabItem).IsEnabled = false;
            _restoreOnly = true;
            Closed += setting_dbsWin_Closed;
        }

        private void setting_dbsWin_Closed(object sender, EventArgs e)
        {
            // The handler detaches itself first, so it runs once for each subscription made by
            // DisableSensitiveTabs.
            Closed -= setting_dbsWin_Closed;
            if (_restoreOnly)
            {
                // In restore-only mode the application ends with this window.
                global::System.Windows.Application.Current.Shutdown();
            }
        }

        private void bt_开始恢复_Click(object sender, RoutedEventArgs e)
        {
            // The permission check applies only when _restoreOnly is false. In restore-only mode anyone
            // may restore.
            if (!Lookup.OperatorManager.GetInstance().HasPermission(qcList.恢复数据库.ToString()) && !_restoreOnly)
            {
                AppState.GetInstance().ShowAbout();
                return;
            }
            if (restorePathBox.Text != string.Empty) 
            {
                // A restore needs a chosen path and an OK on the warning prompt; an empty path or
                // Cancel does nothing.
                if (MessageBox.Show(lanvalin.ui.vip_Mg.StringDecoder.Decode(1250636933), Common.StringDecryptor.DecodeString(1250636978), 
                    MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK)
                {
                    try
                    {
                        // A restore source that no longer exists returns silently, before the
                        // connection is closed.
                        if (!File.Exists(restorePathBox.Text))
                        {
                            return;
                        }
                        // The connection is closed before the copy so the database file is not
                        // held open while it is overwritten.
                        DatabaseHelper.CloseConnection();
                        if(!Directory.Exists(lanvalin.ui.vip_Mg.StringDecoder.Decode(1250637038)))
                        {
                            Directory.CreateDirectory(lanvalin.ui.login.StringDecoder.DecodeString(1250636980));
                        }
                        // Overwrites the database file at the path in
                        // DataAccess.BaseConnectionString with the chosen file; the true argument
                        // lets the copy replace an existing file.
                        File.Copy(restorePathBox.Text, DataAccess.BaseConnectionString, true);                        
                        MessageBox.Show(Common.StringDecryptor.DecodeString(1250636979), lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637020), MessageBoxButton.OK);
                        // The restart makes the application reopen against the restored file,
                        // because the connection was closed above.
                        AppState.GetInstance().RestartApplication();
                    }
                    catch (Exception ex)
                    {
                        // A failure in the directory or copy steps is shown as its message, and
                        // then there is no restart and the connection stays closed.
                        MessageBox.Show(ex.Message, lanvalin.ui.vip_Mg.StringDecoder.Decode(1250637031), MessageBoxButton.OK);
                    }
                }
            }
        }

        private void bt_恢复选择_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.DefaultExt = StringDecoder.Decode(1250636980);
            ofd.AddExtension = true;
            ofd.Filter = lanvalin.ui.login.StringDecoder.DecodeString(1250636981);
            ofd.FileName = lanvalin.ui.vip_Mg.StringDecoder.Decode(1250637038);
            ofd.CheckPathExists = true;
            ofd.Title = lanvalin.ui.vip_Sell.SellStrings.GetString(1250636957);
            // ShowDialog returns a nullable bool, so cancel and null are treated alike and the
            // path box keeps its text.
            if (ofd.ShowDialog() == true)
            {
                restorePathBox.Text = ofd.FileName;
            }
        }

        private void bt_开始备份_Click(object sender, RoutedEventArgs e)
        {
            // Without backup permission the about window is shown; with permission but an empty
            // path the click does nothing.
            if (Lookup.OperatorManager.GetInstance().HasPermission(qcList.备份数据库.ToString()))
            {
                if (backupPathBox.Text != string.Empty)
                {
                    try
                    {
                        // A missing database file ends the click silently and leaves the window
                        // open.
                        if (!File.Exists(DataAccess.BaseConnectionString))
                        {
                            return;
                        }
                        // The true argument replaces any file already at the target; the save
                        // dialog's OverwritePrompt has already asked about that.
                        File.Copy(DataAccess.BaseConnectionString, backupPathBox.Text, true);
                        MessageBox.Show(lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636985), lanvalin.reports.StringDecoder.DecryptString(1250636932), MessageBoxButton.OK);
                        // The window closes only after a successful copy, so after a failure it
                        // stays open for another try.
                        Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(lanvalin.ui.login.StringDecoder.DecodeString(1250636982) + ex.Message, StringDecoder.Decode(1250637014), MessageBoxButton.OK);
                    }                    
                }
                return;
            }
            AppState.GetInstance().ShowAbout();
        }

        private void bt_备份选择_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = lanvalin.ui.login.StringDecoder.DecodeString(1250636983);
            sfd.AddExtension = true;
            sfd.Filter = lanvalin.reports.StringDecoder.DecryptString(1250636983);
            sfd.OverwritePrompt = true;
            sfd.FileName = lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636930);
            sfd.CheckPathExists = true;
            sfd.Title = lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636986);
            if (sfd.ShowDialog() == true)
            {
                backupPathBox.Text = sfd.FileName;
            }
        }

        private void bt_初始化_Click(object sender, RoutedEventArgs e)
        {
            // Without initialization permission the about window is shown and nothing else
            // happens.
            if (!Lookup.OperatorManager.GetInstance().HasPermission(qcList.系统初始化.ToString()))
            {
                AppState.GetInstance().ShowAbout();
                return;
            }
            if (MessageBox.Show(lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636987), lanvalin.reports.StringDecoder.DecryptString(1250636984), MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK)
            {
                // Two OK confirmations are needed, and cancelling either one leaves everything as
                // it was.
                if (MessageBox.Show(Common.StringDecryptor.DecodeString(1250636980), lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637020), MessageBoxButton.OKCancel)  == MessageBoxResult.OK)
                {
                    // This handler stores AppState's displayText under a decoded setting key and
                    // restarts; it copies no file itself.
                    AppState.GetInstance().SaveAppSetting(lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636962), AppState.GetInstance().displayText);
                    AppState.GetInstance().RestartApplication();
                }
            }
        }
    }
}
