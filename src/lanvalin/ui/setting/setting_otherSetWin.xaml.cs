/*
 * A settings window that loads four on/off options and receipt-printer settings from the shared
 * settings store into its controls, and writes them back when a save button is clicked. Loading
 * runs when the window loads. Each save handler sets values on the SettingsStore singleton and
 * calls Save. On success it confirms and reloads the controls from the store. The on/off options
 * are kept as the text of bool.ToString and are read back by comparing with bool.TrueString.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace lanvalin.ui.setting
{
    /// <summary>
    /// setting_otherSetWin.xaml 的交互逻辑
    /// </summary>
    public partial class setting_otherSetWin : Window
    {
        public setting_otherSetWin()
        {
            InitializeComponent();

            this.Loaded += setting_otherSetWin_Loaded;


            SaveBasicButton.Click += bt_保存_基本参数_Click;
            SavePrintButton.Click += bt_保存_打印设置_Click;
            ExitButton.Click += bt_退出_Click;
            // Both buttons share one handler, which closes the window without writing anything, so
            // unsaved edits are dropped.
            CloseButton.Click += bt_退出_Click;


        }

        #region event
        void bt_退出_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        void bt_保存_打印设置_Click(object sender, RoutedEventArgs e)
        {
            // With no printer selected, the handler returns before anything is stored, so title
            // and footer edits are not saved either.
            if (PrinterComboBox.SelectedValue == null || PrinterComboBox.SelectedValue.ToString() == string.Empty)
            {
                return;
            }

            #region 小票打印机设置
            Common.SettingsStore.Instance().SetValue(
                em_set_系统设置.小票打印机, PrinterComboBox.SelectedValue.ToString());

            Common.SettingsStore.Instance().SetValue(
                em_set_系统设置.小票标题二, this.ReceiptTitleTwoBox.Text);
            Common.SettingsStore.Instance().SetValue(
                em_set_系统设置.小票标题一, this.ReceiptTitleOneBox.Text);
            Common.SettingsStore.Instance().SetValue(
                em_set_系统设置.小票脚注二, this.ReceiptFooterTwoBox.Text);
            Common.SettingsStore.Instance().SetValue(
                em_set_系统设置.小票脚注一, this.ReceiptFooterOneBox.Text);
            #endregion

            // The message and reload happen only when Save returns true. Otherwise the window
            // stays open with the edits still in the controls.
            if (Common.SettingsStore.Instance().Save())
            {
                MessageBox.Show("保存成功！", "lanvalin", MessageBoxButton.OK);
                this.LoadSettings();
            }
        }

        void bt_保存_基本参数_Click(object sender, RoutedEventArgs e)
        {
            // Each option is stored as "True" or "False", the text LoadSettings compares against
            // when it rebuilds the check boxes.
            Common.SettingsStore.Instance().SetValue(
                em_set_系统设置.会员消费时可修改积分, AllowPointsEditCheck.IsChecked.Value.ToString());

            Common.SettingsStore.Instance().SetValue(
                em_set_系统设置.会员自动编号, AutoMemberNumberCheck.IsChecked.Value.ToString());

            Common.SettingsStore.Instance().SetValue(
                em_set_系统设置.消费时禁止模糊查询, DisableFuzzySearchCheck.IsChecked.Value.ToString());

            Common.SettingsStore.Instance().SetValue(
                em_set_系统设置.消费完自动使用无卡客账号, AutoUseCardlessAccountCheck.IsChecked.Value.ToString());

            if (Common.SettingsStore.Instance().Save())
            {
                MessageBox.Show("保存成功！", "lanvalin", MessageBoxButton.OK);
                this.LoadSettings();
                // Unlike the print-settings save, a successful basic save also closes the window.
                this.Close();
            }
        }

        void setting_otherSetWin_Loaded(object sender, RoutedEventArgs e)
        {
            this.LoadSettings();
        }

        #endregion

        #region method

        void LoadSettings()
        {
            #region 基本参数初始化

            // This is an exact string match: only "True" checks the box, and a missing or
            // differently written value leaves it unchecked.
            AllowPointsEditCheck.IsChecked = Common.SettingsStore.Instance().GetValue(
                em_set_系统设置.会员消费时可修改积分) == bool.TrueString;

            AutoMemberNumberCheck.IsChecked = Common.SettingsStore.Instance().GetValue(
                em_set_系统设置.会员自动编号) == bool.TrueString;

            DisableFuzzySearchCheck.IsChecked = Common.SettingsStore.Instance().GetValue(
                em_set_系统设置.消费时禁止模糊查询) == bool.TrueString;

            AutoUseCardlessAccountCheck.IsChecked = Common.SettingsStore.Instance().GetValue(
                em_set_系统设置.消费完自动使用无卡客账号) == bool.TrueString;

            #endregion

            #region 小票打印机设置

            List<string> printers = Common.PrinterService.Instance().GetInstalledPrinters();
            // The list is cleared first because LoadSettings also runs after every successful
            // save, which would otherwise add the printers again.
            PrinterComboBox.Items.Clear();
            foreach (var printer in printers)
            {
                PrinterComboBox.Items.Add(printer);
            }
            // If the stored printer is no longer installed, it matches no item and nothing is
            // selected. Print settings then cannot be saved until a printer is picked.
            PrinterComboBox.SelectedItem = Common.SettingsStore.Instance().GetValue(
                em_set_系统设置.小票打印机);

            ReceiptTitleTwoBox.Text = Common.SettingsStore.Instance().GetValue(
                em_set_系统设置.小票标题二);
            ReceiptTitleOneBox.Text = Common.SettingsStore.Instance().GetValue(
                em_set_系统设置.小票标题一);
            ReceiptFooterTwoBox.Text = Common.SettingsStore.Instance().GetValue(
                em_set_系统设置.小票脚注二);
            ReceiptFooterOneBox.Text = Common.SettingsStore.Instance().GetValue(
                em_set_系统设置.小票脚注一);

            #endregion
        }

        #endregion
    }
}
