/*
 * A WPF user control for member sales: it finds a member by number or card-inner number, shows a
 * summary, sales with their details, recharges and points, and opens modal windows to add or edit
 * members, record sales, count sales, recharges and points plays. LoadMember is the hub: it sets
 * the vi field, binds a fresh vipData as DataContext and refills the grids, and most save or
 * delete paths end by calling it again with the member's number. Each dialog is stored on
 * Common.AppState, shown with ShowDialog, and handled by a Closed handler that unsubscribes
 * itself. When a dialog closes unsaved, its handler refreshes the matching entity set with
 * StoreWins, so store values overwrite what the shared context holds. initCbb交费类型 runs on Loaded
 * and places the "all" entry at index 0, which setCbb交费类型 relies on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DataGridThemes;
using lanvalin.ui.setting;
using System.Windows.Input;
using lanvalin.ui.vip_recharge;
using lanvalin.reports;

namespace lanvalin.ui.vip_Sell
{
    /// <summary>
    /// MainSell.xaml 的交互逻辑
    /// </summary>
    public partial class MainSell : UserControl
    {
        /// <summary>
        /// Non-null while a vip_select_vips picker has been added to mainGrid; showSelect will not
        /// add another until ClearMemberPicker sets this back to null.
        /// </summary>
        private vip_select_vips memberPicker;

        /// <summary>
        /// The member currently shown, or null when none is loaded. Most handlers return early on
        /// null. LoadMember assigns its lookup result, which is null when nothing matches, and
        /// clearVips resets it.
        /// </summary>
        private vip_UserTable vi = null;

        /// <summary>
        /// The constructor only wires handlers; no data is read until Loaded fills the
        /// recharge-type list and the user searches for a member.
        /// </summary>
        public MainSell()
        {
            this.InitializeComponent();
            // Loaded fills the recharge-type combo box and puts focus in the search box.
            this.Loaded += new RoutedEventHandler(MainSell_Loaded);

            // The four summary labels act as links: three switch infoTabs to a tab index, and the
            // remaining-count label opens the count-product window.
            this.totalRechargeLabel.MouseDown += new MouseButtonEventHandler(tbk_累计交费_MouseDown);
            this.memberPointsLabel.MouseDown += new MouseButtonEventHandler(tbk_会员积分_MouseDown);
            this.cardBalanceLabel.MouseDown += new MouseButtonEventHandler(tbk_卡内余额_MouseDown);
            this.remainingCountLabel.MouseDown += new MouseButtonEventHandler(tbk_剩余次数_MouseDown);

            //计次消费
            addCountSellButton.Click += new RoutedEventHandler(bt_添加计次消费_Click);

            //查询
            this.searchButton.Click += new RoutedEventHandler(bt_查询_Click);  
            //删除消费
            this.deleteSellButton.Click += new RoutedEventHandler(bt_删除消费_Click);
            //添加消费
            this.addSellButton.Click += new RoutedEventHandler(bt_添加消费_Click);
            //消费补打小票
            this.printSellReceiptButton.Click += new RoutedEventHandler(bt_消费_补打小票_Click);
            //选择消费
            this.sellsGrid.SelectionChanged += new SelectionChangedEventHandler(dg_Sells_SelectionChanged);

         
            
            // Enter in the search box behaves like the search button.
            this.memberSearchBox.KeyDown += new KeyEventHandler(tb_查询_会员编号或卡号卡内号_KeyDown);
            // PreviewKeyDown tunnels from the control down to the focused child, so the shortcuts
            // reach this handler before any focused child control handles the key.
            this.PreviewKeyDown += new KeyEventHandler(MainSell_PreviewKeyDown);

            //交费从此往下开始
            this.rechargeButton.Click += new RoutedEventHandler(bt_会员交费_Click);
            this.deleteRechargeButton.Click += new RoutedEventHandler(bt_删除交费_Click);
            this.exportRechargeButton.Click += new RoutedEventHandler(bt_会员交费_导出_Click);
            this.printRechargeButton.Click += new RoutedEventHandler(bt_会员交费_打印_Click);
            this.reprintRechargeButton.Click += new RoutedEventHandler(bt_交费_补打小票_Click);

            this.addPointPlayButton.Click += new RoutedEventHandler(bt_addPointPlay_Click);
            this.deletePointPlayButton.Click += new RoutedEventHandler(bt_delPointPlay_Click);
            this.showRedeemCheckBox.Click += new RoutedEventHandler(cb_显示兑换积分记录_Click);

            this.addMemberButton.Click += new RoutedEventHandler(bt_添加会员_Click);
            this.editMemberButton.Click += new RoutedEventHandler(bt_修改会员_Click);
            this.clearMemberButton.Click += new RoutedEventHandler(bt_清除会员_Click);
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        void MainSell_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F2 opens a sale, F3 a count sale, F6 a recharge and F7 a points play, each through
            // its button handler with the same early-return checks. Home empties the search box
            // and loads the member whose number is SellStrings.GetString(1250637037), the same
            // value that bt_会员交费_Click refuses.
            if (e.Key == Key.F2)
                this.bt_添加消费_Click(sender, e);
            else if (e.Key == Key.F3)
                this.bt_添加计次消费_Click(sender, e);
            else if (e.Key == Key.F6)
                this.bt_会员交费_Click(sender, e);
            else if (e.Key == Key.F7)
                this.bt_addPointPlay_Click(sender, e);
            else if (e.Key == Key.Home)
            {
                this.memberSearchBox.Text = string.Empty;
                this.LoadMember(SellStrings.GetString(1250637037));
            }
        }

        /// <summary>
        /// 添加会员
        /// </summary>
        void bt_添加会员_Click(object sender, RoutedEventArgs e)
        {
            // The new window is stored on the AppState instance before it is shown, and avw_Closed
            // decides afterwards whether to reload or discard.
            Common.AppState.GetInstance().addVipWindow = new vip_addVipWin();
            Common.AppState.GetInstance().addVipWindow.Owner = Application.Current.MainWindow;
            Common.AppState.GetInstance().addVipWindow.Closed += new System.EventHandler(avw_Closed);
            Common.AppState.GetInstance().addVipWindow.ShowDialog();
        }
        /// <summary>
        /// 修改会员
        /// </summary>
        void bt_修改会员_Click(object sender, RoutedEventArgs e)
        {
            // Editing needs a loaded member, and it is refused for the member whose number equals
            // the decoded constant below.
            if (vi == null)
                return;

            if (vi.vip_会员编号 == vip_Mg.StringDecoder.Decode(1250636944))
                return;

            Common.AppState.GetInstance().addVipWindow = new vip_addVipWin();
            Common.AppState.GetInstance().addVipWindow.Owner = Application.Current.MainWindow;
            // LoadMember passes the current entity to the dialog, so edits go to the same object
            // the context tracks; avw_Closed refreshes vip_UserTableSet from the store when the
            // dialog does not save.
            Common.AppState.GetInstance().addVipWindow.LoadMember(vi);
            Common.AppState.GetInstance().addVipWindow.Closed += new System.EventHandler(avw_Closed);
            Common.AppState.GetInstance().addVipWindow.ShowDialog();
        }
        /// <summary>
        /// After a successful save, the saved member's number is written to the search box and
        /// reloaded, so a newly added member becomes the current one. Otherwise vip_UserTableSet is
        /// refreshed with StoreWins, which replaces any unsaved edits left on tracked members with
        /// database values.
        /// </summary>
        void avw_Closed(object sender, System.EventArgs e)
        {
            vip_addVipWin avw = sender as vip_addVipWin;
            // Removing the handler drops the window's reference to this control; a new delegate
            // works here because delegates compare equal by target and method.
            avw.Closed -= new System.EventHandler(avw_Closed);

            if (avw.saveSucceeded)
            {
                this.memberSearchBox.Text = avw.GetCurrentMember().vip_会员编号;
                this.LoadMember(this.memberSearchBox.Text);
                this.memberSearchBox.Focus();
            }
            else
                Common.DatabaseHelper.GetContext().Refresh(System.Data.Objects.RefreshMode.StoreWins, Common.DatabaseHelper.GetContext().vip_UserTableSet);
        }

        //查看计次产品详细
        void tbk_剩余次数_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (vi == null)
                return;

            // The count-product window is not opened for the member equal to DShopSet.ds.无卡客户编号.
            if (vi.vip_会员编号 != DShopSet.ds.无卡客户编号)
            {
                Common.AppState.GetInstance().lookCpdsWindow = new ui.vip_Sell.vip_lookCpdsWin();
                Common.AppState.GetInstance().lookCpdsWindow.Owner = Application.Current.MainWindow;

                // Load() reloads the member's count-product collection from the database before
                // binding it, so the window shows current remaining uses.
                vi.vip_countProductTable.Load();
                Common.AppState.GetInstance().lookCpdsWindow.ResultGrid.ItemsSource = vi.vip_countProductTable;
                Common.AppState.GetInstance().lookCpdsWindow.ShowDialog();
            }
        }
        void tbk_卡内余额_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Label-to-tab mapping: balance goes to tab 0, total recharge to tab 1 and points to
            // tab 2; the index check avoids reselecting the current tab.
            if (infoTabs.SelectedIndex != 0)
                infoTabs.SelectedIndex = 0;
        }
        void tbk_会员积分_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (infoTabs.SelectedIndex != 2)
                infoTabs.SelectedIndex = 2;
        }
        void tbk_累计交费_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (infoTabs.SelectedIndex != 1)
                infoTabs.SelectedIndex = 1;
        }
        void MainSell_Loaded(object sender, RoutedEventArgs e)
        {
            this.initCbb交费类型();

            this.memberSearchBox.Focus();
        }

        /// <summary>
        /// LoadMember also calls this handler with null arguments to rebuild the points grid. When
        /// checked, only records whose pt_兑换类型 equals the name of em_兑换类型.兑换积分 are shown, newest
        /// first; when unchecked, setDgPointsDatas shows all records.
        /// </summary>
        void cb_显示兑换积分记录_Click(object sender, RoutedEventArgs e)
        {
            if (vi == null)
                return;

            if (showRedeemCheckBox.IsChecked == true)
                this.pointsGrid.ItemsSource = vi.pointsTable.Where(x => x.pt_兑换类型 == em_兑换类型.兑换积分.ToString()).OrderByDescending(x => x.pt_兑换时间);
            else
                this.setDgPointsDatas();
        }
        void bt_delPointPlay_Click(object sender, RoutedEventArgs e)
        {
            // Exactly one selected row is required, and only 兑换积分 records can be deleted here;
            // other record types return silently.
            if (this.pointsGrid.SelectedItems.Count != 1)
                return;

            pointsTable pt = pointsGrid.SelectedItem as pointsTable;
            if (pt.pt_兑换类型 != em_兑换类型.兑换积分.ToString())
                return;

            if (MessageBox.Show(StringDecryptor.DecodeString(1250636936), ui.login.StringDecoder.DecodeString(1250637017), MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
                return;

            // The member is reloaded only when the repository reports success and a member is
            // still loaded, which refreshes the points total as well as the grid.
            if (Common.MemberRepository.Instance().DeletePointsRecord(pt.Id) && this.vi != null)
                this.LoadMember(vi.vip_会员编号);                //更新Vip信息
        }
        void bt_addPointPlay_Click(object sender, RoutedEventArgs e)
        {
            if (this.vi == null)
                return;

            // Points plays are refused for the member equal to DShopSet.ds.无卡客户编号.
            if (this.vi.vip_会员编号 == DShopSet.ds.无卡客户编号)
                return;

            Common.AppState.GetInstance().pointPlayWindow = new ui.vip_Sell.vip_pointPlayWin();
            Common.AppState.GetInstance().pointPlayWindow.Owner = Application.Current.MainWindow;

            Common.AppState.GetInstance().pointPlayWindow.SetCurrentUser(vi);
            // The window's remaining-points text is preset from the member's current vip_积分.
            Common.AppState.GetInstance().pointPlayWindow.remainingPointsText.Text = vi.vip_积分.ToString();
            Common.AppState.GetInstance().pointPlayWindow.Closed += new System.EventHandler(ppWin_Closed);
            Common.AppState.GetInstance().pointPlayWindow.ShowDialog();
        }
        /// <summary>
        /// An unsaved points play refreshes pointsTableSet with StoreWins to drop any pending
        /// changes. A saved one reloads the member so points and records update.
        /// </summary>
        void ppWin_Closed(object sender, System.EventArgs e)
        {
            vip_pointPlayWin ppw = sender as vip_pointPlayWin;
            ppw.Closed -= new System.EventHandler(this.ppWin_Closed);

            if (ppw.IsSaved == false)
            {
                Common.DatabaseHelper.GetContext().Refresh(System.Data.Objects.RefreshMode.StoreWins, Common.DatabaseHelper.GetContext().pointsTableSet);
                return;
            }

            //重选
            if (this.vi != null)
                this.LoadMember(vi.vip_会员编号);
        }
        /// <summary>
        /// Reprinting needs a loaded member and exactly one selected sale. 普通或储值消费 sales go to
        /// PrintSellDetailReceipt, 计次消费 sales go to PrintSellReceipt, and any other type prints
        /// nothing.
        /// </summary>
        void bt_消费_补打小票_Click(object sender, RoutedEventArgs e)
        {
            if (this.vi == null)
                return;

            if (this.sellsGrid.SelectedItems.Count != 1)
                return;

            sellTable sell = this.sellsGrid.SelectedItem as sellTable;
            if (sell.sl_消费类型 == em_消费类型.普通或储值消费.ToString())
            {
                Common.ReceiptPrinter.Instance().PrintSellDetailReceipt(vi, sell);
            }
            else if (sell.sl_消费类型 == em_消费类型.计次消费.ToString())
            {
                Common.ReceiptPrinter.Instance().PrintSellReceipt(vi, sell);
            }
        }
        /// <summary>
        /// 添加会员计次卡消费
        /// </summary>
        void bt_添加计次消费_Click(object sender, RoutedEventArgs e)
        {
            if (this.vi == null)
                return;

            // Count sales are refused for the member whose number equals
            // StringDecryptor.DecodeString(1250636937), the same value od_Closed may switch to
            // after a sale.
            if (this.vi.vip_会员编号 == StringDecryptor.DecodeString(1250636937))
                return;

            Common.AppState.GetInstance().ctOrderWindow = new ui.vip_Sell.sell_ctOrderWin();
            Common.AppState.GetInstance().ctOrderWindow.Owner = Application.Current.MainWindow;

            // The sale type is set on the window's sale object before the member is attached.
            Common.AppState.GetInstance().ctOrderWindow.GetSell().sl_消费类型 = em_消费类型.计次消费.ToString();
            Common.AppState.GetInstance().ctOrderWindow.SetUser(vi);

            // The auto-print setting method is given the window's checkbox. The Click lambda
            // writes the checkbox state back as "True" or "False" and saves at once, so the choice
            // carries over to later sales. The lambda reads AppState's current ctOrderWindow at
            // click time.
            Common.SettingsStore.Instance().Set会员消费结束时自动打印小票(Common.AppState.GetInstance().ctOrderWindow.keepOpenCheckBox);
            Common.AppState.GetInstance().ctOrderWindow.keepOpenCheckBox.Click += (s, en) =>
            {
                if (Common.AppState.GetInstance().ctOrderWindow.keepOpenCheckBox.IsChecked == true)
                    Common.SettingsStore.Instance().SetValue(em_set_系统设置.消费结束时自动打印小票, true.ToString());
                else
                    Common.SettingsStore.Instance().SetValue(em_set_系统设置.消费结束时自动打印小票, false.ToString());

                Common.SettingsStore.Instance().Save();
            };

            Common.AppState.GetInstance().ctOrderWindow.Closed += new EventHandler(cod_Closed);
            Common.AppState.GetInstance().ctOrderWindow.ShowDialog();
        }
        /// <summary>
        /// An unsaved count sale refreshes sellTableSet with StoreWins. A saved one reloads the
        /// member so uses, sales and totals update.
        /// </summary>
        void cod_Closed(object sender, System.EventArgs e)
        {
            sell_ctOrderWin cod = sender as sell_ctOrderWin;
            cod.Closed -= new System.EventHandler(cod_Closed);

            if (cod.saved == false)
            {
                Common.DatabaseHelper.GetContext().Refresh(System.Data.Objects.RefreshMode.StoreWins, Common.DatabaseHelper.GetContext().sellTableSet);
                return;
            }

            if (this.vi != null)
                this.LoadMember(vi.vip_会员编号);
        }

        /// <summary>
        /// 选择消费触发
        /// </summary>
        void dg_Sells_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With zero or several sales selected, the details grid keeps whatever it last showed.
            if (this.sellsGrid.SelectedItems.Count != 1)
                return;

            // Binds the sale's sellDetails navigation collection, then recomputes the detail
            // totals from the grid's new items.
            this.sellDetailsGrid.ItemsSource = (sellsGrid.SelectedItem as sellTable).sellDetails;
            this.setTextBlockByDgSellProducts();
        }
        /// <summary>
        /// 回车查询
        /// </summary>
        void tb_查询_会员编号或卡号卡内号_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with text loads that member; with an empty box it shows the member picker
            // instead.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                if (this.memberSearchBox.Text != string.Empty)
                    this.LoadMember(this.memberSearchBox.Text);
                else
                    this.showSelect();
            }
        }
        /// <summary>
        /// 清除会员
        /// </summary>
        void bt_清除会员_Click(object sender, RoutedEventArgs e)
        {
            this.clearVips();
        }
        /// <summary>
        /// Does nothing when no member is loaded. Otherwise it clears the member, the bound
        /// summary, all four grids and the totals labels, and returns focus to the search box. The
        /// recharge-type selection is left as it is.
        /// </summary>
        private void clearVips()
        {
            if (this.vi == null)
                return;

            vi = null;

            this.DataContext = null;
            this.rechargeGrid.ItemsSource = null;
            this.sellsGrid.ItemsSource = null;
            this.sellDetailsGrid.ItemsSource = null;
            this.pointsGrid.ItemsSource = null;

            this.sellCountLabel.Text = string.Empty;
            this.sellTotalLabel.Text = string.Empty;
            this.sellAmountLabel.Text = string.Empty;
            this.sellCashLabel.Text = string.Empty;
            this.sellCardLabel.Text = string.Empty;
            this.sellCreditLabel.Text = string.Empty;
            this.sellVoucherLabel.Text = string.Empty;
            this.sellPointsLabel.Text = string.Empty;
            this.detailTotalLabel.Text = string.Empty;
            this.detailCountLabel.Text = string.Empty;
            this.detailAmountLabel.Text = string.Empty;
            this.detailUsesLabel.Text = string.Empty;

            this.memberSearchBox.Focus();
        }
        /// <summary>
        /// 选择会员
        /// </summary>
        void bt_查询_Click(object sender, RoutedEventArgs e)
        {
            // Same rule as Enter in the search box: text means a direct lookup, and an empty box
            // opens the picker.
            if (this.memberSearchBox.Text != string.Empty)
                this.LoadMember(memberSearchBox.Text);
            else
                this.showSelect();
        }
        /// <summary>
        /// 删除消费
        /// </summary>
        void bt_删除消费_Click(object sender, RoutedEventArgs e)
        {
            // Deletion needs exactly one selected sale and OK on the confirmation box.
            if (this.sellsGrid.SelectedItems.Count != 1)
                return;

            if (MessageBox.Show(ui.setting.StringDecoder.DecodeString(1250636931), vip_Mg.StringDecoder.Decode(1250637031), MessageBoxButton.OKCancel) != MessageBoxResult.OK)
                return;

            // The sale's effect on balance and points is left to the repository; after a delete the
            // member is reloaded, so the labels show the new balance, points and uses as well.
            if (Common.MemberRepository.Instance().DeleteSell(((sellTable)this.sellsGrid.SelectedItem).Id) && this.vi != null)
                this.LoadMember(vi.vip_会员编号);
            else
                this.setDgSells();
        }
        /// <summary>
        /// 添加会员消费
        /// </summary>
        void bt_添加消费_Click(object sender, RoutedEventArgs e)
        {
            if (this.vi == null)
                return;

            // The password window is shown only when the member has a non-empty vip_密码 and
            // vip_可用金额 above zero. For example, a member with a password and balance 0 goes
            // straight to the order window.
            if (this.vi.vip_密码 != string.Empty)
            {
                if (this.vi.vip_可用金额 > 0)
                {
                    Common.AppState.GetInstance().checkPwdWindow = new ui.vip_Sell.vip_checkPwdWin();
                    Common.AppState.GetInstance().checkPwdWindow.Owner = Application.Current.MainWindow;
                    Common.AppState.GetInstance().checkPwdWindow.Closed += new System.EventHandler(cpw_Closed);
                    Common.AppState.GetInstance().checkPwdWindow.expectedPassword = this.vi.vip_密码;
                    Common.AppState.GetInstance().checkPwdWindow.ShowDialog();
                }
                else
                    this.showSellOrderWin();
            }
            else
                this.showSellOrderWin();
        }
        /// <summary>
        /// The order window opens only when the password window reports isUnlocked; otherwise
        /// nothing happens.
        /// </summary>
        void cpw_Closed(object sender, System.EventArgs e)
        {
            vip_checkPwdWin cpw = sender as vip_checkPwdWin;
            cpw.Closed -= new System.EventHandler(cpw_Closed);

            if (cpw.isUnlocked == false)
                return;

            this.showSellOrderWin();
        }

        /// <summary>
        /// Expects vi to be non-null, which every caller checks first. The sale type is set to
        /// 普通或储值消费 and the current member is handed to the window.
        /// </summary>
        private void showSellOrderWin()
        {
            Common.AppState.GetInstance().sellOrderWindow = new ui.vip_Sell.vip_sellOrderWin();
            Common.AppState.GetInstance().sellOrderWindow.Owner = Application.Current.MainWindow;

            Common.AppState.GetInstance().sellOrderWindow.CurrentSale.sl_消费类型 = em_消费类型.普通或储值消费.ToString();
            Common.AppState.GetInstance().sellOrderWindow.CurrentMember = vi;

            // For members other than the decoded constant, ReserveBox is editable only when the
            // 会员消费时可修改积分 setting equals "True". For the matching member, the box keeps the
            // window's own default.
            if (vi.vip_会员编号 != Common.StringDecryptor.DecodeString(1250636959))
                Common.AppState.GetInstance().sellOrderWindow.ReserveBox.IsReadOnly = !(Common.SettingsStore.Instance().GetValue(em_set_系统设置.会员消费时可修改积分) == true.ToString());

            // Uses the same auto-print checkbox pattern as the count-sale window, with the save
            // happening on each click.
            Common.SettingsStore.Instance().Set会员消费结束时自动打印小票(Common.AppState.GetInstance().sellOrderWindow.PrintCheckBox);
            Common.AppState.GetInstance().sellOrderWindow.PrintCheckBox.Click += (s, en) =>
            {
                if (Common.AppState.GetInstance().sellOrderWindow.PrintCheckBox.IsChecked == true)
                    Common.SettingsStore.Instance().SetValue(em_set_系统设置.消费结束时自动打印小票, true.ToString());
                else
                    Common.SettingsStore.Instance().SetValue(em_set_系统设置.消费结束时自动打印小票, false.ToString());

                Common.SettingsStore.Instance().Save();
            };

            Common.AppState.GetInstance().sellOrderWindow.Closed += new System.EventHandler(od_Closed);
            Common.AppState.GetInstance().sellOrderWindow.ShowDialog();
        }
        /// <summary>
        /// A cancelled sale refreshes sellTableSet with StoreWins. On confirmation, if the
        /// 消费完自动使用无卡客账号 setting is "True", the member from the decoded constant is loaded;
        /// otherwise the member held by the order window is reloaded.
        /// </summary>
        void od_Closed(object sender, System.EventArgs e)
        {
            vip_sellOrderWin vsw = sender as vip_sellOrderWin;
            vsw.Closed -= new System.EventHandler(this.od_Closed);

            if (vsw.Confirmed == false)
            {
                Common.DatabaseHelper.GetContext().Refresh(System.Data.Objects.RefreshMode.StoreWins, Common.DatabaseHelper.GetContext().sellTableSet);
                return;
            }

            if (Common.SettingsStore.Instance().GetValue(em_set_系统设置.消费完自动使用无卡客账号) == true.ToString())
                this.LoadMember(StringDecryptor.DecodeString(1250636937));
            else 
                this.LoadMember(vsw.CurrentMember.vip_会员编号);
        }
        /// <summary>
        /// 显示查找会员
        /// </summary>
        private void showSelect()
        {
            // Only one picker is shown at a time; this returns until ClearMemberPicker resets the
            // field.
            if (memberPicker != null)
                return;
            if (this.memberPicker == null)
            {
                // The picker is added to mainGrid at row 1, column 1, spanning 3 columns and
                // anchored top-left. ApplyFilter runs with an empty string after it is added.
                this.memberPicker = new vip_select_vips();
                this.memberPicker.Name = StringDecryptor.DecodeString(1250636938);
                this.memberPicker.Margin = new Thickness(0, 0, 0, 0);
                this.memberPicker.SetValue(Grid.RowProperty, 1);
                this.memberPicker.SetValue(Grid.ColumnSpanProperty, 3);
                this.memberPicker.SetValue(Grid.ColumnProperty, 1);
                this.memberPicker.HorizontalAlignment = HorizontalAlignment.Left;
                this.memberPicker.VerticalAlignment = VerticalAlignment.Top;
                this.mainGrid.Children.Add(this.memberPicker);
                this.memberPicker.ApplyFilter(string.Empty);
            }
        }
        /// <summary>
        /// Setting the field to null only allows showSelect to create a new picker; it does not
        /// remove an existing picker from mainGrid.
        /// </summary>
        internal void ClearMemberPicker()
        {
            memberPicker = null;
        }

        /// <summary>
        /// An empty string returns without changing anything. Any other value replaces vi with the
        /// first member whose vip_会员编号 or vip_卡内号 equals it, so one box accepts either number.
        /// </summary>
        internal void LoadMember(string memberNo)
        {
            if (memberNo == string.Empty)
                return;

            this.vi = Common.DatabaseHelper.GetContext().vip_UserTableSet.FirstOrDefault(x => x.vip_会员编号.Equals(memberNo) || x.vip_卡内号.Equals(memberNo));
            // The summary is built as a separate vipData object. 累计交费 sums rc_实存金额 over all
            // recharges (for example, 100 and 50 give 150), and 剩余次数 sums p_可用次数 over the count
            // products. 会员状态 is one decoded text when vip_禁用 is false and another otherwise.
            if (vi != null)
            {
                vipData vd = new vipData();

                vd.vip_备注信息 = vi.vip_备注信息;
                vd.vip_会员编号 = vi.vip_会员编号;
                vd.vip_会员等级 = vi.vip_planTable.p_等级名称;
                vd.vip_会员积分 = vi.vip_积分;
                vd.vip_会员姓名 = vi.vip_姓名;
                vd.vip_会员状态 = vi.vip_禁用 == false ? Common.StringDecryptor.DecodeString(1250636934) : Lookup.StringResolver.GetString(1250636950);
                vd.vip_卡内余额 = vi.vip_可用金额;
                vd.vip_累计交费 = vi.rechargeTable.Sum(x => x.rc_实存金额);
                vd.vip_联系地址 = vi.vip_联系地址;
                vd.vip_联系电话 = vi.vip_联系电话;
                vd.vip_剩余次数 = vi.vip_countProductTable.Sum(x => x.p_可用次数);

                // Replacing DataContext with the new object refreshes every bound summary field at
                // once.
                this.DataContext = vd;

                // setDgSells binds all recharges, then setCbb交费类型 applies the selected
                // recharge-type filter over that binding.
                this.setDgSells();
                this.setCbb交费类型();

                // The points list is rebuilt through the checkbox handler, so a redeem-only filter
                // stays applied while the checkbox shows checked.
                this.cb_显示兑换积分记录_Click(null, null);
            }
            else
                this.memberSearchBox.SelectAll();
        }
        /// <summary>
        /// Requires a loaded member; its only caller, the checkbox handler, checks vi first.
        /// </summary>
        private void setDgPointsDatas()
        {
            this.pointsGrid.ItemsSource = vi.pointsTable.OrderByDescending(x => x.pt_兑换时间);
        }
        /// <summary>
        /// 设置显示消费记录
        /// </summary>
        private void setDgSells()
        {
            // Sales are shown newest first by sl_消费时间, and the details grid is emptied because no
            // sale is selected yet. The totals are then recomputed, and all recharges are bound
            // newest first.
            if (vi == null)
                return;

            this.sellsGrid.ItemsSource = vi.sellTable.OrderByDescending(x => x.sl_消费时间);

            if (sellDetailsGrid.Items.Count > 0)
                sellDetailsGrid.ItemsSource = null;

            this.setTextBlockbySell();

            this.rechargeGrid.ItemsSource = vi.rechargeTable.OrderByDescending(x => x.rc_充值日期);
        }
        /// <summary>
        /// 设置显示消费统计
        /// </summary>
        private void setTextBlockbySell()
        {
            // Totals come from sellsGrid.Items, the rows the grid currently holds, so this must
            // run after ItemsSource is set. Cash, card, credit, voucher and points skip null
            // values, so two sales paying 30 and null in cash give a cash total of 30.
            sellCountLabel.Text = SellStrings.GetString(1250637038) + sellsGrid.Items.Count;

            decimal? amount = 0;
            decimal? cash = 0;
            decimal? storedValue = 0;
            decimal? credit = 0;
            decimal? voucher = 0;
            int? points = 0;

            foreach (sellTable sell in sellsGrid.Items)
            {
                amount = amount + sell.sl_消费金额;
                if (sell.sl_现金支付 != null)
                    cash = cash + sell.sl_现金支付;
                if (sell.sl_储值卡支付 != null)
                    storedValue = storedValue + sell.sl_储值卡支付;
                if (sell.sl_信用卡支付 != null)
                    credit = credit + sell.sl_信用卡支付;
                if (sell.sl_代金券支付 != null)
                    voucher = voucher + sell.sl_代金券支付;
                if (sell.sl_本次积分 != null)
                    points = points + sell.sl_本次积分;
            }

            // Some labels use decoded format strings and the rest use "F2", which shows two
            // decimals (for example, 12.5 becomes "12.50").
            sellTotalLabel.Text = amount.Value.ToString(vip_Mg.StringDecoder.Decode(1250636950));
            sellAmountLabel.Text = amount.Value.ToString("F2");
            sellCashLabel.Text = cash.Value.ToString("F2");
            sellCardLabel.Text = storedValue.Value.ToString(vip_Mg.StringDecoder.Decode(1250636950));
            sellCreditLabel.Text = credit.Value.ToString(ui.login.StringDecoder.DecodeString(1250636932));
            sellVoucherLabel.Text = voucher.Value.ToString("F2");
            sellPointsLabel.Text = points.Value.ToString();

            // The detail totals are recomputed too, and show zeros when the details grid has no
            // rows.
            this.setTextBlockByDgSellProducts();
        }

        /// <summary>
        /// 设置显示消费明细统计
        /// </summary>
        private void setTextBlockByDgSellProducts()
        {
            // Like the sale totals, these follow the detail grid's current items.
            int? quantity = 0;
            decimal? subtotal = 0;
            int? uses = 0;

            foreach (sellDetails detail in sellDetailsGrid.Items)
            {
                if (detail.dt_数量 != null)
                    quantity = quantity + detail.dt_数量;
                if (detail.dt_小计 != null)
                    subtotal = subtotal + detail.dt_小计;
                if (detail.dt_使用次数 != null)
                    uses = uses + detail.dt_使用次数;
            }

            // The first label counts detail rows, and the second sums their quantities. For
            // example, two rows with quantities 3 and 2 give "2" and "5".
            detailTotalLabel.Text = sellDetailsGrid.Items.Count.ToString();
            detailCountLabel.Text = quantity.Value.ToString();
            detailAmountLabel.Text = subtotal.Value.ToString("F2");
            detailUsesLabel.Text = uses.Value.ToString();
        }

        /// <summary>
        /// 填充交费类型
        /// </summary>
        private void initCbb交费类型()
        {
            // Index 0 holds a decoded entry that setCbb交费类型 treats as "no filter", followed by one
            // entry per em_充值类型 name. The SelectionChanged handler is attached after SelectedIndex
            // is set to 0, so that first selection does not trigger a reload.
            paymentTypeBox.Items.Add(StringDecryptor.DecodeString(1250636935));
            paymentTypeBox.SelectedIndex = 0;

            foreach (string name in Enum.GetNames(typeof(em_充值类型)))
                paymentTypeBox.Items.Add(name);

            paymentTypeBox.SelectionChanged += new SelectionChangedEventHandler(cbb_select_交费类型_SelectionChanged);
        }

        /// <summary>
        /// 设置充值记录数据
        /// </summary>
        private void setCbb交费类型()
        {
            if (vi == null)
                return;

            // Any other index shows only recharges whose rc_充值类型 equals the selected enum name, in
            // source order rather than by date. Index 0 shows all recharges, newest first.
            if (paymentTypeBox.SelectedIndex != 0)
                this.rechargeGrid.ItemsSource = vi.rechargeTable.Where(x => x.rc_充值类型.Equals(this.paymentTypeBox.SelectedValue));
            else
                this.rechargeGrid.ItemsSource = vi.rechargeTable.OrderByDescending(x => x.rc_充值日期);
        }
        private void cbb_select_交费类型_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.setCbb交费类型();
        }
        /// <summary>
        /// 删除会员交费记录
        /// </summary>
        void bt_删除交费_Click(object sender, RoutedEventArgs e)
        {
            // Deletion needs exactly one selected recharge and OK on the confirmation box. On
            // success the member is reloaded so the balance and totals reflect the removal.
            if (this.rechargeGrid.SelectedItems.Count != 1)
                return;

            if (MessageBox.Show(vip_Mg.StringDecoder.Decode(1250636948), Common.StringDecryptor.DecodeString(1250637013), MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
                return;

            if (Common.MemberRepository.Instance().DeleteRecharge((rechargeGrid.SelectedItem as rechargeTable).Id) && this.vi != null)
                this.LoadMember(vi.vip_会员编号);
        }
        /// <summary>
        /// 会员交费
        /// </summary>
        void bt_会员交费_Click(object sender, RoutedEventArgs e)
        {
            if (vi == null)
                return;

            // Recharges are refused for the member whose number is
            // SellStrings.GetString(1250637037), the value the Home shortcut loads.
            if (vi.vip_会员编号 == SellStrings.GetString(1250637037))
                return;

            Common.AppState.GetInstance().rechargeWindow = new ui.vip_recharge.rechargeWin();
            Common.AppState.GetInstance().rechargeWindow.Owner = Application.Current.MainWindow;

            Common.AppState.GetInstance().rechargeWindow.Closed += new System.EventHandler(rw_Closed);
            Common.AppState.GetInstance().rechargeWindow.CurrentUser = vi;
            // WireCheckBoxClick is called after rechargeWindow and its CurrentUser are assigned.
            Common.AppState.GetInstance().WireCheckBoxClick();
            Common.AppState.GetInstance().rechargeWindow.CurrentUser.vip_countProductTable.Load();

            // Count products are loaded from the database first, so the summed p_可用次数 shown in
            // amountLabel is current. It is formatted with a decoded format string plus a decoded
            // suffix.
            Common.AppState.GetInstance().rechargeWindow.amountLabel.Text = Common.AppState.GetInstance().rechargeWindow.CurrentUser.vip_countProductTable.Sum(x => x.p_可用次数).ToString(ui.vip_recharge.StringDecoder.Decode(1250636936)) + ui.setting.StringDecoder.DecodeString(1250636930);
            Common.AppState.GetInstance().rechargeWindow.ShowDialog();
        }
        void rw_Closed(object sender, System.EventArgs e)
        {
            vip_recharge.rechargeWin rw = sender as vip_recharge.rechargeWin;
            rw.Closed -= new System.EventHandler(rw_Closed);

            // An unconfirmed recharge refreshes rechargeTableSet with StoreWins. A confirmed one
            // reloads the member.
            if (rw.isConfirmed == false)
            {
                Common.DatabaseHelper.GetContext().Refresh(System.Data.Objects.RefreshMode.StoreWins, Common.DatabaseHelper.GetContext().rechargeTableSet);
                return;
            }

            if (this.vi != null)
                this.LoadMember(vi.vip_会员编号);
        }
        /// <summary>
        /// 补打交费小票
        /// </summary>
        void bt_交费_补打小票_Click(object sender, RoutedEventArgs e)
        {
            if (vi == null)
                return;

            if (this.rechargeGrid.SelectedItems.Count != 1)
                return;

            rechargeTable rt = this.rechargeGrid.SelectedItem as rechargeTable;
            // A 储值卡 recharge prints a summary and a 计次卡 recharge prints a receipt; any other type
            // prints nothing.
            if (rt.rc_充值类型 == em_充值类型.储值卡.ToString())
            {
                Common.ReceiptPrinter.Instance().PrintRechargeSummary(vi, rt);
            }
            else if (rt.rc_充值类型 == em_充值类型.计次卡.ToString())
            {
                Common.ReceiptPrinter.Instance().PrintRechargeReceipt(vi, rt);
            }
        }
        /// <summary>
        /// 会员充值打印
        /// </summary>
        void bt_会员交费_打印_Click(object sender, RoutedEventArgs e)
        {
            // The report uses rechargeGrid.Items, so it follows the active recharge-type filter.
            // An empty grid opens nothing.
            if (this.rechargeGrid.Items.Count <= 0)
                return;

            Common.AppState.GetInstance().memberPaymentReportWindow = new lanvalin.reports.rp_会员交费Win();

            var recharges = new List<rechargeTable>();
            foreach (object item in this.rechargeGrid.Items)
                recharges.Add(item as rechargeTable);

            Common.AppState.GetInstance().memberPaymentReportWindow.LoadReport(recharges, vi.vip_会员编号, vi.vip_姓名);
            // The owner is set through AppState's static helper rather than by assigning Owner
            // directly.
            Common.AppState.SetOwnerWindow(Common.AppState.GetInstance().memberPaymentReportWindow, Application.Current.MainWindow);
            Common.AppState.GetInstance().memberPaymentReportWindow.ShowDialog();
        }

        void bt_会员交费_导出_Click(object sender, RoutedEventArgs e)
        {
            导出交费();
        }

        private void 导出交费()
        {
            // Like printing, the export uses the grid's current, possibly filtered rows and does
            // nothing when the grid is empty.
            if (this.rechargeGrid.Items.Count <= 0)
                return;

            ExportToExcel<ex_rechargeData> exportExcel = new ExportToExcel<ex_rechargeData>();
            var exrdatas = new List<ex_rechargeData>();

            foreach (var item in this.rechargeGrid.Items)
            {
                rechargeTable r = item as rechargeTable;
                // Each row is copied into an ex_rechargeData. The numeric fields are read with
                // .Value, so a row with a null in any of them raises InvalidOperationException.
                exrdatas.Add(new ex_rechargeData
                {
                    备注 = r.rc_备注,
                    充值次数 = r.rc_充值次数.Value,
                    充值金额 = r.rc_充值金额.Value,
                    充值类型 = r.rc_充值类型,
                    充值日期 = r.rc_充值日期,
                    储值卡支付 = r.rc_储值卡支付.Value,
                    代金券支付 = r.rc_代金券支付.Value,
                    计次商品 = r.rc_商品名称,
                    实存金额 = r.rc_实存金额.Value,
                    现金支付 = r.rc_现金支付.Value,
                    信用卡支付 = r.rc_信用卡支付.Value,
                    赠送金额 = r.rc_赠送金额.Value
                });
            }
            // The row list must be assigned to dataToPrint before GenerateReport runs.
            exportExcel.dataToPrint = exrdatas;
            exportExcel.GenerateReport();
        }
    }
}
