/*
 * Shows the shop's members in a grid and runs member actions from it. Member entities from the
 * shared DatabaseHelper context are turned into vipSelectData rows and kept in vipSel. showVipAll
 * then binds either all of those rows or only the enabled ones to MemberGrid. The level combo box
 * and the name box rebuild vipSel. Add, edit, top-up and count-item actions open modal windows
 * held on the AppState singleton. The Closed handlers either reload the list or refresh the
 * context from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using lanvalin.ui.vip_Sell;
using lanvalin.ui.vip_recharge;
using System.Data.Objects;
using Common;

namespace lanvalin.ui.vip_Mg
{
    /// <summary>
    /// MainVip_Manager.xaml 的交互逻辑
    /// </summary>
    public partial class MainVip_Manager : UserControl
    {
        /// <summary>
        /// Rows from the most recent initData or selVipForData call; showVipAll filters this list
        /// in memory without querying again.
        /// </summary>
        List<vipSelectData> vipSel;

        public MainVip_Manager()
        {
            InitializeComponent();

            // Levels are filled before the SelectionChanged handler is attached below, so setting
            // SelectedIndex to 0 inside initVipPlan does not start a query before the control has
            // loaded.
            initVipPlan();

            Loaded += new RoutedEventHandler(MainVip_Manager_Loaded);
            LevelComboBox.SelectionChanged += new SelectionChangedEventHandler(cbb_会员等级_SelectionChanged);
            QueryButton.Click += new RoutedEventHandler(bt_查询会员_Click);
            AddButton.Click += new RoutedEventHandler(bt_添加会员_Click);
            EditButton.Click += new RoutedEventHandler(bt_修改会员_Click);
            DeleteButton.Click += new RoutedEventHandler(bt_删除会员_Click);
            PayButton.Click += new RoutedEventHandler(bt_会员交费_Click);
            CountItemsButton.Click += new RoutedEventHandler(bt_查看计次商品_Click);
            ShowDisabledCheckBox.Click += new RoutedEventHandler(cb_显示禁用会员_Click);
            PrintButton.Click += new RoutedEventHandler(bt_打印_Click);
            NameTextBox.PreviewKeyDown += new KeyEventHandler(tb_查询会员姓名_PreviewKeyDown);
        }


        private void MainVip_Manager_Loaded(object sender, RoutedEventArgs e)
        {
            // The full member list is reloaded whenever the control raises Loaded.
            initData();
        }

        /// <summary>
        /// 按回车查询会员
        /// </summary>
        private void tb_查询会员姓名_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter runs the same query as the button, then selects the text so the next name
                // typed replaces it.
                bt_查询会员_Click(sender, e);

                NameTextBox.SelectAll();
            }
        }

        void bt_查询会员_Click(object sender, RoutedEventArgs e)
        {
            // An empty name reloads every member and ignores the level chosen in the combo box.
            if (NameTextBox.Text != string.Empty)
            {
                selVipForData();
            }
            else
            {
                initData();
            }
        }

        void bt_添加会员_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is kept on the AppState singleton; avw_Closed below decides whether the
            // grid needs reloading.
            AppState.GetInstance().addVipWindow = new vip_addVipWin();
            AppState.GetInstance().addVipWindow.Owner = Application.Current.MainWindow;
            AppState.GetInstance().addVipWindow.Closed += new EventHandler(avw_Closed);
            AppState.GetInstance().addVipWindow.ShowDialog();
        }

        void bt_修改会员_Click(object sender, RoutedEventArgs e)
        {
            if (MemberGrid.SelectedItems.Count == 1)
            {
                var vipSelectData = MemberGrid.SelectedItem as vipSelectData;
                // Grid rows are plain copies built by setVipSelectData, so the tracked entity is
                // looked up again by member number before it is handed to the edit dialog.
                vip_UserTable vipUser = DatabaseHelper.GetContext().vip_UserTableSet.FirstOrDefault(p => p.vip_会员编号.Equals(vipSelectData.vip_会员编号));

                if (vipUser != null)
                {
                    AppState.GetInstance().addVipWindow = new vip_addVipWin();
                    AppState.GetInstance().addVipWindow.Owner = Application.Current.MainWindow;
                    AppState.GetInstance().addVipWindow.LoadMember(vipUser);
                    AppState.GetInstance().addVipWindow.Closed += new EventHandler(avw_Closed);
                    AppState.GetInstance().addVipWindow.ShowDialog();
                }
            }
        }

        void avw_Closed(object sender, EventArgs e)
        {
            vip_addVipWin vw = sender as vip_addVipWin;
            // Unsubscribing keeps the closed dialog from holding a reference back to this control
            // through the event.
            vw.Closed -= avw_Closed;

            if (vw.saveSucceeded)
            {
                initData();
            }
            else
            {
                // If the save did not succeed, StoreWins overwrites the tracked member entities
                // with database values. This drops any changes the dialog made to objects in the
                // shared context.
                DatabaseHelper.GetContext().Refresh(RefreshMode.StoreWins, DatabaseHelper.GetContext().vip_UserTableSet);
            }
        }

        void bt_删除会员_Click(object sender, RoutedEventArgs e)
        {
            if (MemberGrid.SelectedItems.Count == 1)
            {
                var vipSelectData = MemberGrid.SelectedItem as vipSelectData;
                vip_UserTable vipUser = DatabaseHelper.GetContext().vip_UserTableSet.FirstOrDefault(p => p.vip_会员编号.Equals(vipSelectData.vip_会员编号));
                if (vipUser != null)
                {
                    // Nothing is removed unless the user presses OK, and the grid is reloaded only
                    // when DeleteMember reports success.
                    if (MessageBox.Show("确认是否删除此会员？", lanvalin.ui.login.StringDecoder.DecodeString(1250637017), MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                    {
                        if (MemberRepository.Instance().DeleteMember(vipSelectData.vip_会员编号))
                        {
                            initData();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 会员交费
        /// </summary>
        void bt_会员交费_Click(object sender, RoutedEventArgs e)
        {
            if (MemberGrid.SelectedItems.Count == 1)
            {
                var vipSelectData = MemberGrid.SelectedItem as vipSelectData;
                vip_UserTable vipUser = DatabaseHelper.GetContext().vip_UserTableSet.FirstOrDefault(p => p.vip_会员编号.Equals(vipSelectData.vip_会员编号));
                // The member whose number equals DShopSet.ds.无卡客户编号 cannot take a top-up. The
                // check is repeated for viewing count items.
                if (vipUser != null && !vipUser.vip_会员编号.Equals(DShopSet.ds.无卡客户编号) )
                {
                    AppState.GetInstance().rechargeWindow = new rechargeWin();
                    AppState.GetInstance().rechargeWindow.Owner = Application.Current.MainWindow;
                    AppState.GetInstance().rechargeWindow.Closed += new EventHandler(rw_Closed);
                    AppState.GetInstance().rechargeWindow.CurrentUser = vipUser;
                    AppState.GetInstance().WireCheckBoxClick();
                    // Count products are loaded explicitly before summing. For example, two items
                    // with 3 and 5 uses left show as "8次".
                    AppState.GetInstance().rechargeWindow.CurrentUser.vip_countProductTable.Load();
                    AppState.GetInstance().rechargeWindow.amountLabel.Text = AppState.GetInstance().rechargeWindow.CurrentUser.vip_countProductTable.Sum(p => p.p_可用次数).ToString() + "次";
                    AppState.GetInstance().rechargeWindow.ShowDialog();
                }
            }
        }

        void rw_Closed(object sender, EventArgs e)
        {
            rechargeWin rw = sender as rechargeWin;
            rw.Closed -= rw_Closed;

            if (rw.isConfirmed)
            {
                initData();
            }
            else
            {
                // A cancelled top-up replaces tracked recharge records with stored values, so
                // half-entered recharge rows do not stay in the context.
                DatabaseHelper.GetContext().Refresh(RefreshMode.StoreWins, DatabaseHelper.GetContext().rechargeTableSet);
            }
        }

        /// <summary>
        /// 查看会员计次商品
        /// </summary>
        void bt_查看计次商品_Click(object sender, RoutedEventArgs e)
        {
            if (MemberGrid.SelectedItems.Count == 1)
            {
                var vipSelectData = MemberGrid.SelectedItem as vipSelectData;
                vip_UserTable vipUser = DatabaseHelper.GetContext().vip_UserTableSet.FirstOrDefault(p => p.vip_会员编号.Equals(vipSelectData.vip_会员编号));
                if (vipUser != null && !vipUser.vip_会员编号.Equals(DShopSet.ds.无卡客户编号))
                {
                    AppState.GetInstance().lookCpdsWindow = new vip_lookCpdsWin();
                    AppState.GetInstance().lookCpdsWindow.Owner = Application.Current.MainWindow;

                    vipUser.vip_countProductTable.Load();
                    // The dialog is bound straight to the entity collection rather than to a
                    // copied list.
                    AppState.GetInstance().lookCpdsWindow.ResultGrid.ItemsSource = vipUser.vip_countProductTable;

                    AppState.GetInstance().lookCpdsWindow.ShowDialog();
                }
            }
        }

        void cb_显示禁用会员_Click(object sender, RoutedEventArgs e)
        {
            showVipAll();
        }


        void cbb_会员等级_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // "全部" is the first item added by initVipPlan; choosing it reloads every member and
            // ignores the name box.
            if (LevelComboBox.SelectedValue.ToString().Equals("全部"))
            {
                initData();
            }
            else
            {
                selVipForData();
            }
        }

        void selVipForData()
        {
            selVipForData(LevelComboBox.SelectedValue.ToString(), NameTextBox.Text);
        }

        /// <summary>
        /// 加载所有会员
        /// </summary>
        void initData()
        {
            vipSel = DatabaseHelper.GetContext().vip_UserTableSet.ToList().Select(setVipSelectData).ToList();
            showVipAll();
        }

        /// <summary>
        /// 按会员等级和姓名查询会员
        /// </summary>
        void selVipForData(string level, string name)
        {
            // All members are fetched first and then filtered in memory. A null name counts as
            // empty, and an empty search string matches every member. For example, level "全部" with
            // name "王" keeps every member whose name contains 王.
            vipSel = DatabaseHelper.GetContext().vip_UserTableSet.ToList()
                .Where(p => (level == "全部" || p.vip_planTable.p_等级名称 == level) && (p.vip_姓名 ?? string.Empty).Contains(name))
                .Select(setVipSelectData).ToList();
            showVipAll();
        }

        /// <summary>
        /// 打印会员信息
        /// </summary>
        void bt_打印_Click(object sender, RoutedEventArgs e)
        {
            if (!Lookup.OperatorManager.GetInstance().HasPermission(qcList.打印会员信息.ToString()))
            {
                AppState.GetInstance().ShowAbout();
                return;
            }
            AppState.GetInstance().memberInfoReportWindow = new lanvalin.reports.rp_会员基本信息Win();
            // The report receives the rows currently bound, so the level, name and disabled-member
            // filters all carry over into the printout.
            AppState.GetInstance().memberInfoReportWindow.LoadReport((MemberGrid.ItemsSource as IEnumerable<vipSelectData>).ToList());
            AppState.SetOwnerWindow(AppState.GetInstance().memberInfoReportWindow, Application.Current.MainWindow);
            AppState.GetInstance().memberInfoReportWindow.ShowDialog();
        }

        /// <summary>
        /// 显示禁用会员
        /// </summary>
        void showVipAll()
        {
            // When the box is unchecked, only rows whose status text is "启用" are shown; that text
            // is set by setVipSelectData.
            if (ShowDisabledCheckBox.IsChecked.Value)
            {
                MemberGrid.ItemsSource = vipSel;
            }
            else
            {
                MemberGrid.ItemsSource = vipSel.Where(p => p.vip_禁用.Equals("启用"));
            }
        }



        vipSelectData setVipSelectData(vip_UserTable vipUser)
        {
            vipSelectData vsd = new vipSelectData();
            vsd.vip_备注信息 = vipUser.vip_备注信息;
            vsd.vip_会员编号 = vipUser.vip_会员编号;
            vsd.vip_会员等级 = vipUser.vip_planTable.p_等级名称;
            vsd.vip_会员积分 = vipUser.vip_积分;
            if (vipUser.vip_生日.HasValue)
            {
                // The stored calendar text is followed by month and day. For example, 3 May gives
                // the prefix plus "5月3日". With no birthday, the field is left unset.
                vsd.vip_会员生日 = vipUser.vip_生日历法 + vipUser.vip_生日.Value.Month + "月" + vipUser.vip_生日.Value.Day + "日";
            }
            vsd.vip_会员性别 = vipUser.vip_性别;
            vsd.vip_会员姓名 = vipUser.vip_姓名;
            vsd.vip_加入日期 = vipUser.vip_加入日期;
            // false maps to "启用" and true to "禁用", and showVipAll filters on these exact strings.
            vsd.vip_禁用 = vipUser.vip_禁用 == false ? "启用" : "禁用";
            vsd.vip_卡内余额 = vipUser.vip_可用金额;
            vsd.vip_累计消费 = vipUser.vip_消费累计;
            vsd.vip_联系地址 = vipUser.vip_联系地址;
            vsd.vip_联系电话 = vipUser.vip_联系电话;

            // Each member's count products are loaded separately, so building the list runs one
            // extra query per member.
            vipUser.vip_countProductTable.Load();
            // The remaining-uses column is the sum of available uses across all of the member's
            // count products.
            vsd.vip_剩余次数 = vipUser.vip_countProductTable.Sum(p => p.p_可用次数);
            return vsd;
        }


        /// <summary>
        /// 加载会员等级
        /// </summary>
        void initVipPlan()
        {
            // Clearing first lets the list be rebuilt without duplicating entries.
            LevelComboBox.Items.Clear();
            LevelComboBox.Items.Add("全部");
            // Enumerating the set reads every level from the database through the shared context.
            foreach (var vip_planTable in DatabaseHelper.GetContext().vip_planTableSet)
            {
                // The level named "数据库备份会员" is never offered as a filter.
                if (vip_planTable.p_等级名称 != "数据库备份会员")
                {
                    LevelComboBox.Items.Add(vip_planTable.p_等级名称);
                }
            }
            // The selection starts on "全部", so the first load shows every level.
            LevelComboBox.SelectedIndex = 0;
        }
    }
}
