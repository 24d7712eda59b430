/*
 * Keeps one shared AppState, reached through GetInstance, that holds references to the app's
 * windows and offers common helpers. These cover App.config reads and writes, restarting the
 * process, making a WinForms form owned by a WPF window, number and text-length checks, and
 * next-id values taken from database tables. The recharge window's print-receipt checkbox is wired
 * to a static handler that writes its state to SettingsStore and saves it, so rechargeWindow must
 * be assigned before WireCheckBoxClick runs.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using lanvalin;
using lanvalin.reports;
using lanvalin.ui.account;
using lanvalin.ui.check_out;
using lanvalin.ui.setting;
using lanvalin.ui.vip_recharge;
using lanvalin.ui.vip_Sell;

namespace Common
{
    internal sealed class AppState
    {
        private const int GWL_HWNDPARENT = -8;

        /// <summary>
        /// Created on the first GetInstance call and reused after that, so every window field below
        /// lives on this one object.
        /// </summary>
        private static AppState instance;

        internal string displayText = lanvalin.reports.StringDecoder.DecryptString(1250637017);

        internal DataSet_Reports reportDataSet;
        /// <summary>
        /// Window references are plain fields: code that opens a window stores it here, and later
        /// calls such as OnPrintReceiptClick reach it through GetInstance.
        /// </summary>
        internal checkoutWin checkoutWindow;
        internal vip_sellOrderWin sellOrderWindow;
        internal sell_ctOrderWin ctOrderWindow;
        internal rechargeWin rechargeWindow;
        internal vip_lookCpdsWin lookCpdsWindow;
        internal vip_pointPlayWin pointPlayWindow;
        internal vip_addVipWin addVipWindow;
        internal vip_sumTotalWin sumTotalWindow;
        internal setting_dbsWin dbsSettingsWindow;
        internal vip_checkPwdWin checkPwdWindow;
        internal rp_会员交费Win memberPaymentReportWindow;
        internal rp_会员基本信息Win memberInfoReportWindow;
        internal rp_会员消费明细Win memberSpendDetailReportWindow;
        internal rp_会员消费排行Win memberSpendRankReportWindow;
        internal rp_会员最近消费Win memberRecentSpendReportWindow;
        internal rp_会员交费明细Win memberPaymentDetailReportWindow;
        internal rp_会员交费排行Win memberPaymentRankReportWindow;
        internal rp_会员积分兑换Win memberPointExchangeReportWindow;
        internal rp_综合统计Win summaryReportWindow;

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(HandleRef hWnd, int index, int newValue);

        internal static AppState GetInstance()
        {
            if (instance == null)
            {
                instance = new AppState();
            }
            return instance;
        }

        internal void ShowAbout()
        {
            MessageBox.Show(lanvalin.ui.vip_Mg.StringDecoder.Decode(1250637012), StringDecryptor.DecodeString(1250637013), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Sets the native owner of the WinForms form to the WPF window's handle through
        /// GWL_HWNDPARENT, so the form stays above that window. It is static, so callers need no
        /// instance.
        /// </summary>
        public static void SetOwnerWindow(System.Windows.Forms.Form form, Window owner)
        {
            WindowInteropHelper helper = new WindowInteropHelper(owner);
            SetWindowLong(new HandleRef(form, form.Handle), GWL_HWNDPARENT, helper.Handle.ToInt32());
        }

        internal void SaveAppSetting(string key, string value)
        {
            // Writes go to the executable's own config file. The key must already exist under
            // appSettings, because Settings[key] is null for an unknown key and the assignment
            // would throw.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings[key].Value = value;
            // Modified mode saves only changed entries. Refreshing the section afterwards makes
            // the next ConfigurationManager.AppSettings read in GetAppSetting see the new value
            // instead of the cached one.
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection(lanvalin.ui.login.StringDecoder.DecodeString(1250637015));
        }

        internal string GetAppSetting(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        internal void RestartApplication()
        {
            // Starts a second copy of the same executable, with no arguments and the app's base
            // directory as working directory, before shutting this one down.
            string fileName = Process.GetCurrentProcess().MainModule.FileName;
            Process process = new Process();
            process.StartInfo.FileName = fileName;
            process.StartInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            process.Start();
            Application.Current.Shutdown();
        }

        internal void WireCheckBoxClick()
        {
            // Requires rechargeWindow to be assigned. Each call adds another Click handler, so
            // calling it twice makes one click save the setting twice.
            SettingsStore.Instance().Set充值打印小票(GetInstance().rechargeWindow.printReceiptCheck);
            CheckBox checkBox = GetInstance().rechargeWindow.printReceiptCheck;
            checkBox.Click += OnPrintReceiptClick;
        }

        internal bool AreTextBoxesValid(Grid grid)
        {
            foreach (object child in grid.Children)
            {
                // The exact type comparison skips controls derived from TextBox. Only direct
                // children of the grid are scanned.
                if (child.GetType() != typeof(TextBox))
                {
                    continue;
                }
                TextBox textBox = child as TextBox;
                // Each TextBox needs a Text binding whose data item implements IDataErrorInfo. The
                // first non-null Error ends the scan with false, and a grid with no TextBoxes
                // returns true.
                IDataErrorInfo errorInfo = textBox.GetBindingExpression(TextBox.TextProperty).DataItem as IDataErrorInfo;
                if (errorInfo.Error != null)
                {
                    return false;
                }
            }
            return true;
        }

        internal bool IsDecimal(string text)
        {
            decimal value;
            // Uses the current culture's separators. Null, empty or non-numeric text gives false.
            return decimal.TryParse(text, out value);
        }

        internal long NextCpdsId()
        {
            // An empty table starts ids at 1. Otherwise the next id is the current maximum plus
            // one, so ids 3 and 7 give 8, and gaps are never reused.
            if (DatabaseHelper.GetContext().pd_cpdsTableSet.Count() == 0)
            {
                return 1L;
            }
            return DatabaseHelper.GetContext().pd_cpdsTableSet.Max(c => c.Id) + 1L;
        }

        /// <summary>
        /// Uses the same max-plus-one rule as NextCpdsId on the pds table; NextUserId applies it to
        /// the user table.
        /// </summary>
        internal long NextPdsId()
        {
            if (DatabaseHelper.GetContext().pd_pdsTableSet.Count() == 0)
            {
                return 1L;
            }
            return DatabaseHelper.GetContext().pd_pdsTableSet.Max(p => p.Id) + 1L;
        }

        internal long NextUserId()
        {
            if (DatabaseHelper.GetContext().vip_UserTableSet.Count() == 0)
            {
                return 1L;
            }
            return DatabaseHelper.GetContext().vip_UserTableSet.Max(u => u.Id) + 1L;
        }

        internal bool IsInt(string text)
        {
            int value;
            // Also rejects values outside the int range, such as "3000000000".
            return int.TryParse(text, out value);
        }

        internal bool IsAmountOverLimit(decimal amount)
        {
            // 999999 itself passes, while 999999.01 is over the limit.
            return amount > 999999;
        }

        internal bool IsCountOverLimit(int count)
        {
            // Returns true only when the count is greater than 999999.
            return count > 999999;
        }

        internal bool IsEmptyOrTooLong(string text)
        {
            // Null and "" fail, as does text of 256 characters or more; 255 characters passes.
            return string.IsNullOrEmpty(text) || text.Length > 255;
        }

        internal bool IsTooLong(string text)
        {
            // Unlike IsEmptyOrTooLong, null and empty text pass here.
            return text != null && text.Length > 255;
        }

        private static void OnPrintReceiptClick(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable, and reading Value assumes the checkbox is not in the
            // indeterminate state.
            if (GetInstance().rechargeWindow.printReceiptCheck.IsChecked.Value)
            {
                // The value is stored as bool.ToString output, "True" or "False".
                SettingsStore.Instance().SetValue(em_set_系统设置.充值打印小票, true.ToString());
            }
            else
            {
                SettingsStore.Instance().SetValue(em_set_系统设置.充值打印小票, false.ToString());
            }
            // Save runs after either branch, so every click stores the current state at once.
            SettingsStore.Instance().Save();
        }
    }
}
