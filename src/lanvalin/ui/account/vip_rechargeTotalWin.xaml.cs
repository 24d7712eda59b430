/*
 * Shows recharge records in a window with two tabs: a detail list of single records, and a ranking
 * that sums each member's records and sorts members by amount paid. Each load reads the whole
 * recharge set from the database context and keeps the records whose date passes the chosen period
 * test. It then either binds them straight to the detail grid or hands them to BuildRanking
 * through the shared rechargeRecords list. Searches and the payment type filter only narrow
 * records already loaded, and totals are read from the grid's current items after loads and
 * searches. Print copies the shown rows into a modal report window held on the application state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using lanvalin.reports;
using System.Windows.Controls.DataVisualization.Charting;

namespace lanvalin.ui.account
{
    /// <summary>
    /// 各卡充值统计Win.xaml 的交互逻辑
    /// </summary>
    public partial class vip_rechargeTotalWin : Window
    {
        #region 初始化
        /// <summary>
        /// Handlers are attached after InitializeComponent because the named controls exist only
        /// once it has run. The eight detail period items share one handler and the eight ranking
        /// items share another, and each handler tells its items apart by header text, so a new
        /// menu item also needs a matching branch there.
        /// </summary>
        public vip_rechargeTotalWin()
        {
            this.InitializeComponent();
            this.Loaded += new System.Windows.RoutedEventHandler(this.vip_rechargeTotalWin_Loaded);
            this.mainTabs.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.tc_main_SelectionChanged);
            this.detailTimeRange.ConfirmButton.Click += new System.Windows.RoutedEventHandler(this.bt_select_时间条件_Click);
            this.detailPeriodMenu3.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.detailPeriodMenu8.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.detailPeriodMenu5.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.detailPeriodMenu6.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.detailPeriodMenu4.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.detailPeriodMenu2.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.detailPeriodMenu1.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.detailPeriodMenu7.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.detailSearchButton.Click += new System.Windows.RoutedEventHandler(this.bt_明细_编号或姓名_Click);
            this.detailSearchBox.KeyDown += new System.Windows.Input.KeyEventHandler(this.tb_明细_编号或姓名_KeyDown);
            this.detailExitButton.Click += new System.Windows.RoutedEventHandler(this.bt_明细_退出_Click);
            this.detailPrintButton.Click += new System.Windows.RoutedEventHandler(this.bt_明细_打印_Click);
            this.payTypeCombo.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cbb_明细_交费类型_SelectionChanged);


            this.rankingTimeRange.ConfirmButton.Click += new System.Windows.RoutedEventHandler(this.bt_select_排行时间条件_Click);
            this.rankingPeriodMenu3.Click += new System.Windows.RoutedEventHandler(this.mn_排行时段_Click);
            this.rankingPeriodMenu8.Click += new System.Windows.RoutedEventHandler(this.mn_排行时段_Click);
            this.rankingPeriodMenu5.Click += new System.Windows.RoutedEventHandler(this.mn_排行时段_Click);
            this.rankingPeriodMenu6.Click += new System.Windows.RoutedEventHandler(this.mn_排行时段_Click);
            this.rankingPeriodMenu4.Click += new System.Windows.RoutedEventHandler(this.mn_排行时段_Click);
            this.rankingPeriodMenu2.Click += new System.Windows.RoutedEventHandler(this.mn_排行时段_Click);
            this.rankingPeriodMenu1.Click += new System.Windows.RoutedEventHandler(this.mn_排行时段_Click);
            this.rankingPeriodMenu7.Click += new System.Windows.RoutedEventHandler(this.mn_排行时段_Click);

            this.rankingSearchButton.Click += new System.Windows.RoutedEventHandler(this.bt_排行_编号或姓名_Click);
            this.rankingSearchBox.KeyDown += new System.Windows.Input.KeyEventHandler(this.tb_排行_编号或姓名_KeyDown);
            this.rankingExitButton.Click += new System.Windows.RoutedEventHandler(this.bt_排行_退出_Click);
            this.rankingPrintButton.Click += new System.Windows.RoutedEventHandler(this.bt_排行_打印_Click);
        }
        /// <summary>
        /// Both tabs load into this list, and a later ranking build sees the newest load. Each
        /// tab keeps its own records for its search, filter and print title.
        /// </summary>
        List<rechargeTable> rechargeRecords;
        List<rechargeTable> detailRecords, rankingRecords;
        /// <summary>
        /// One summed row per member, kept in the order each member first appears in the loaded
        /// records; only the ranking grid sees the sorted order, and the ranking search filters
        /// this list.
        /// </summary>
        List<rechargeTable_交费排行> rankingRows;
        #endregion
        #region 明细按条件统计
        /// <summary>
        /// Loads every recharge record with no date test, for one menu item on each tab. The list
        /// is rebuilt on each call, so repeated loads do not pile up; an action other than the two
        /// handled values fills the list and leaves the grid as it was.
        /// </summary>
        private void LoadRecords(DataGrid grid, em_统计动作 action)
        {
            rechargeRecords = new List<rechargeTable>();
            foreach (var item in Common.DatabaseHelper.GetContext().rechargeTableSet)
                rechargeRecords.Add(item);
            if (action == em_统计动作.明细)
            {
                // The grid and detailRecords share one list object, so after a load the type
                // filter and search start from exactly what is shown.
                grid.ItemsSource = detailRecords = rechargeRecords;
                return;
            }
            // BuildRanking reads rechargeRecords rather than a parameter, so the list must be
            // filled before it runs.
            if (action == em_统计动作.排行)
                this.BuildRanking(grid);
        }
        /// <summary>
        /// 按月(本月, 上月)
        /// </summary>
        private void LoadByMonth(em_统计查询类别 queryType, em_统计动作 action, DataGrid grid)
        {
            // In January, AddMonths(-1) gives December of the year before, and the Year test keeps
            // records from any other December out.
            DateTime month = queryType == em_统计查询类别.上月 ? DateTime.Now.AddMonths(-1) : DateTime.Now;
            this.LoadRecords(d => d.Year == month.Year && d.Month == month.Month, grid, action);
        }
        /// <summary>
        /// 按时间条件, both dates whole days and the end day included
        /// </summary>
        private void LoadByDateRange(DateTime from, DateTime to, em_统计动作 action, DataGrid grid)
        {
            // A record stamped late in the evening of the end day still has that day as its Date,
            // so it passes even though its full time is after the end value.
            this.LoadRecords(d => d.Date >= from.Date && d.Date <= to.Date, grid, action);
        }
        /// <summary>
        /// 按天: the day windows of the summary statistics.
        /// </summary>
        private void LoadByDays(em_统计查询类别 queryType, em_统计动作 action, DataGrid grid)
        {
            // The age passed on is whole days between today and the record's date: a record from
            // yesterday at any hour gives 1, one from today gives 0. Which ages count for each
            // query type is decided by vip_sumTotalWin.isInRange, and DateTime.Now is read again
            // for each record.
            this.LoadRecords(d => vip_sumTotalWin.isInRange(queryType, (DateTime.Now.Date - d.Date).TotalDays), grid, action);
        }
        /// <summary>
        /// The period loaders: only the records whose date passes the test, shown as LoadRecords
        /// shows all of them.
        /// </summary>
        private void LoadRecords(Func<DateTime, bool> inPeriod, DataGrid grid, em_统计动作 action)
        {
            // Every row of the set is read from the database, and the date test, a plain Func,
            // runs in memory on rc_充值日期 for each one.
            rechargeRecords = new List<rechargeTable>();
            foreach (var item in Common.DatabaseHelper.GetContext().rechargeTableSet)
            {
                if (inPeriod(item.rc_充值日期))
                    rechargeRecords.Add(item);
            }
            // Same branching as the unfiltered overload: the detail grid and detailRecords share
            // the list, and the ranking path reads it through rechargeRecords.
            if (action == em_统计动作.明细)
                grid.ItemsSource = detailRecords = rechargeRecords;
            else if (action == em_统计动作.排行)
                this.BuildRanking(grid);
        }
        #region 交费排行
        private void bt_排行_打印_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Rows in the grid mean rankingRecords holds at least one record, which Min and Max
            // below need, since they throw on an empty sequence.
            if (rankingGrid.Items.Count <= 0)
                return;
            // Each print makes a new report window, which replaces any earlier one on the shared
            // application state.
            Common.AppState.GetInstance().memberPaymentRankReportWindow = new rp_会员交费排行Win();
            List<rechargeTable_交费排行> rows = new List<rechargeTable_交费排行>();
            // The grid's items are copied, so a search-narrowed grid prints only the matches, in
            // the order shown.
            foreach (object item in rankingGrid.Items)
                rows.Add(item as rechargeTable_交费排行);
            // The title's date span comes from all records the ranking was built from, not from
            // the filtered rows being printed.
            Common.AppState.GetInstance().memberPaymentRankReportWindow.Show会员交费排行(rows, rankingRecords.Min(r => r.rc_充值日期).ToShortDateString() + reports.StringDecoder.DecryptString(1250637022) + rankingRecords.Max(r => r.rc_充值日期).ToShortDateString());
            // The owner is set before ShowDialog, and ShowDialog blocks this handler until the
            // report window closes.
            Common.AppState.SetOwnerWindow(Common.AppState.GetInstance().memberPaymentRankReportWindow, App.Current.MainWindow);
            Common.AppState.GetInstance().memberPaymentRankReportWindow.ShowDialog();
        }
        private void bt_排行_退出_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
        private void tb_排行_编号或姓名_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Return runs the same search as the button; other keys pass through untouched.
            if (e.Key == System.Windows.Input.Key.Return)
                SearchRanking();
        }
        private void mn_排行时段_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The as-cast gives null for a sender that is not a MenuItem, and Header is read at
            // once, so only menu items may use this handler.
            MenuItem item = sender as MenuItem;
            // All eight menu items share this handler. The item is picked by comparing its header
            // text with decoded strings, so a header must match exactly or no branch runs. Month
            // periods go through LoadByMonth, day periods through LoadByDays, and one item loads every record with no
            // date filter.
            if (item.Header.ToString().Equals(login.StringDecoder.DecodeString(1250636952)))
                this.LoadByMonth(em_统计查询类别.本月, em_统计动作.排行, this.rankingGrid);
            else if (item.Header.ToString().Equals(vip_Sell.SellStrings.DecryptString(1250637030)))
                this.LoadByDays(em_统计查询类别.今天, em_统计动作.排行, this.rankingGrid);
            else if (item.Header.ToString().Equals(Lookup.StringResolver.GetString(1250637035)))
                this.LoadByDays(em_统计查询类别.七天, em_统计动作.排行, this.rankingGrid);
            else if (item.Header.ToString().Equals(vip_recharge.StringDecoder.Decode(1250636959)))
                this.LoadByDays(em_统计查询类别.前天, em_统计动作.排行, this.rankingGrid);
            else if (item.Header.ToString().Equals(reports.StringDecoder.DecryptString(1250636952)))
                this.LoadByDays(em_统计查询类别.三十天, em_统计动作.排行, this.rankingGrid);
            else if (item.Header.ToString().Equals(setting.StringDecoder.DecryptString(1250637018)))
                this.LoadByMonth(em_统计查询类别.上月, em_统计动作.排行, this.rankingGrid);
            else if (item.Header.ToString().Equals(login.StringDecoder.DecodeString(1250636957)))
                this.LoadRecords(rankingGrid, em_统计动作.排行);
            else if (item.Header.ToString().Equals(Lookup.StringResolver.GetString(1250637036)))
                this.LoadByDays(em_统计查询类别.昨天, em_统计动作.排行, this.rankingGrid);
            // Totals are recomputed from whatever the grid now shows. The search box keeps its
            // text, although after a load the grid shows the unfiltered ranking.
            this.SumRanking();
        }
        private void bt_排行_编号或姓名_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SearchRanking();
        }
        private void bt_select_排行时间条件_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Both picker texts must be non-empty before SelectedDate.Value is read; an empty
            // picker does nothing.
            if ((this.rankingTimeRange.StartDatePicker.Text != string.Empty) && (this.rankingTimeRange.EndDatePicker.Text != string.Empty))
            {
                // The start must not be after the end; equal dates give that one day. Reversed
                // dates are ignored without a message.
                if (this.rankingTimeRange.StartDatePicker.SelectedDate.Value > this.rankingTimeRange.EndDatePicker.SelectedDate.Value)
                    return;
                // LoadByDateRange rebuilds rankingRecords and rankingRows through BuildRanking,
                // and the search is then cleared and totals recomputed.
                this.LoadByDateRange(this.rankingTimeRange.StartDatePicker.SelectedDate.Value, this.rankingTimeRange.EndDatePicker.SelectedDate.Value, em_统计动作.排行, this.rankingGrid);
                this.ClearRankingSearch();
            }
        }
        private void SearchRanking()
        {
            // An empty search box changes nothing, so the grid keeps its current rows; loading a
            // period again brings back the full ranking.
            if (rankingSearchBox.Text != string.Empty)
            {
                // Matches are case-sensitive substrings of the member number or the name, so "12"
                // matches both "0012" and "1203". The filter runs over rankingRows, so results
                // keep first-appearance order rather than the amount order of the full ranking.
                this.rankingGrid.ItemsSource = this.rankingRows.Where(r => r.vip_会员编号.Contains(rankingSearchBox.Text) || r.vip_姓名.Contains(rankingSearchBox.Text));
                this.rankingSearchBox.Focus();
                // Selecting the text lets the next typed search replace it.
                this.rankingSearchBox.SelectAll();
                this.SumRanking();
            }
        }
        /// <summary>
        /// Empties the search box and recomputes totals; it leaves the grid's source alone, since
        /// the caller has just reloaded it.
        /// </summary>
        private void ClearRankingSearch()
        {
            this.rankingSearchBox.Text = string.Empty;
            this.rankingSearchBox.Focus();
            this.SumRanking();
        }
        private void SumRanking()
        {
            // The count is the grid's current row count, so after a search it counts matches, not
            // members loaded.
            this.rankingCountText.Text = reports.StringDecoder.DecryptString(1250636953) + this.rankingGrid.Items.Count.ToString();
            // Totals start at zero but are nullable. With lifted addition, one null amount turns
            // f交费金额, f赠送金额 or f实存金额 into null for the rest of the loop, and a null total prints as
            // empty text. Rows made by BuildRanking hold Sum results, and Sum never returns null,
            // so for them every field adds in.
            decimal? f赠送金额 = 0, f储值卡支付 = 0, f现金支付 = 0, f信用卡支付 = 0;
            int? f充值次数 = 0, f赠送积分 = 0;
            decimal? f代金券支付 = 0, f实存金额 = 0, f交费金额 = 0;

            // The foreach casts each item to the ranking row type, so this pass expects the
            // ranking grid to hold ranking rows only.
            foreach (rechargeTable_交费排行 item in this.rankingGrid.Items)
            {
                f交费金额 = f交费金额 + item.rc_交费金额;
                if (f充值次数 != null)
                    f充值次数 += item.rc_充值次数;
                f赠送金额 += item.rc_赠送金额;
                f实存金额 += item.rc_实存金额;
                // A null item value is skipped for these five fields. Each of these totals starts
                // at zero and only non-null values are added, so they stay non-null.
                if (item.rc_现金支付 != null)
                {
                    if (f现金支付 != null)
                        f现金支付 = f现金支付 + item.rc_现金支付.Value;
                }
                if (item.rc_储值卡支付 != null)
                {
                    if (f储值卡支付 != null)
                        f储值卡支付 = f储值卡支付 + item.rc_储值卡支付.Value;
                }
                if (item.rc_信用卡支付 != null)
                {
                    if (f信用卡支付 != null)
                        f信用卡支付 = f信用卡支付 + item.rc_信用卡支付.Value;
                }
                if (item.rc_代金券支付 != null)
                {
                    if (f代金券支付 != null)
                        f代金券支付 = f代金券支付 + item.rc_代金券支付.Value;
                }
                if (item.rc_赠送积分 != null)
                {
                    if (f赠送积分 != null)
                        f赠送积分 = f赠送积分 + item.rc_赠送积分.Value;
                }
            }
            this.rankingAmountText.Text = f交费金额.ToString();
            this.rankingCashText.Text = f现金支付.ToString();
            this.rankingCreditText.Text = f信用卡支付.ToString();
            this.rankingStoredValueText.Text = f储值卡支付.ToString();
            this.rankingVoucherText.Text = f代金券支付.ToString();
            this.rankingTimesText.Text = f充值次数.ToString();
            this.rankingGiftPointsText.Text = f赠送积分.ToString();
            this.rankingGiftAmountText.Text = f赠送金额.ToString();
            this.rankingDepositText.Text = f实存金额.ToString();
        }
        #region 按条件统计
        /// <summary>
        /// Groups the records in rechargeRecords by member and makes one row per member, with each
        /// field summed over that member's records. Example: records for member A of 100 and 30 and
        /// for member B of 50, each with a recharge count of 1, give row A with amount 130 and
        /// count 2 and row B with 50 and 1, and the grid shows A above B.
        /// </summary>
        private void BuildRanking(DataGrid grid)
        {
            rankingRows = new List<rechargeTable_交费排行>();
            // rankingRecords keeps this load for the print title, so the title stays fixed when a
            // later detail load replaces rechargeRecords.
            rankingRecords = rechargeRecords;
            List<vip_UserTable> 会员 = new List<vip_UserTable>();
            // Members are made distinct with List.Contains on the member objects, which scans the
            // list once per record and keeps the order of first appearance.
            foreach (var item in rechargeRecords)
            {
                if (!会员.Contains(item.vip_UserTable))
                    会员.Add(item.vip_UserTable);
            }
            foreach (var item in 会员)
            {
                // Each field filters all records again by member number, so a row costs nine
                // passes over the list. Sum skips null values and gives 0 when nothing matches,
                // and the recharge count turns null into 0 first. The ranking amount rc_交费金额 is
                // the sum of the records' rc_充值金额.
                rechargeTable_交费排行 row = new rechargeTable_交费排行()
                {
                    vip_会员编号 = item.vip_会员编号,
                    vip_姓名 = item.vip_姓名,
                    p_等级名称 = item.vip_planTable.p_等级名称,
                    rc_赠送积分 = rechargeRecords.Where(r => r.vip_UserTable.vip_会员编号.Equals(item.vip_会员编号)).Sum(x => x.rc_赠送积分),
                    rc_储值卡支付 = rechargeRecords.Where(r => r.vip_UserTable.vip_会员编号.Equals(item.vip_会员编号)).Sum(x => x.rc_储值卡支付),
                    rc_代金券支付 = rechargeRecords.Where(r => r.vip_UserTable.vip_会员编号.Equals(item.vip_会员编号)).Sum(x => x.rc_代金券支付),
                    rc_充值次数 = rechargeRecords.Where(r => r.vip_UserTable.vip_会员编号.Equals(item.vip_会员编号)).Sum(x => x.rc_充值次数.GetValueOrDefault()),
                    rc_现金支付 = rechargeRecords.Where(r => r.vip_UserTable.vip_会员编号.Equals(item.vip_会员编号)).Sum(x => x.rc_现金支付),
                    rc_交费金额 = rechargeRecords.Where(r => r.vip_UserTable.vip_会员编号.Equals(item.vip_会员编号)).Sum(x => x.rc_充值金额),
                    rc_信用卡支付 = rechargeRecords.Where(r => r.vip_UserTable.vip_会员编号.Equals(item.vip_会员编号)).Sum(x => x.rc_信用卡支付),
                    rc_赠送金额 = rechargeRecords.Where(r => r.vip_UserTable.vip_会员编号.Equals(item.vip_会员编号)).Sum(x => x.rc_赠送金额),
                    rc_实存金额 = rechargeRecords.Where(r => r.vip_UserTable.vip_会员编号.Equals(item.vip_会员编号)).Sum(x => x.rc_实存金额)
                };
                this.rankingRows.Add(row);
            }
            // OrderByDescending is lazy and stable: the grid gets the sorted sequence, members
            // with equal amounts keep first-appearance order, and rankingRows itself stays
            // unsorted.
            grid.ItemsSource = this.rankingRows.OrderByDescending(r => r.rc_交费金额);
        }
        #endregion
        #endregion
        #endregion
        #region 明细点击事件
        /// <summary>
        /// tc控件切换时
        /// </summary>
        private void tc_main_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Only the second tab acts here. SelectionChanged also bubbles up from selectors
            // inside the tabs, and the index test makes those events do nothing while another tab
            // is current.
            if (this.mainTabs.SelectedIndex != 1)
                return;
            // The ranking is built only the first time the tab is shown, from whatever
            // rechargeRecords holds then. That is the detail tab's latest load, because any
            // ranking load would already have set ItemsSource. Later detail loads do not rebuild
            // it.
            if (rankingGrid.ItemsSource == null)
            {
                this.BuildRanking(rankingGrid);
                this.SumRanking();
            }
        }
        /// <summary>
        /// 窗体显示
        /// </summary>
        private void vip_rechargeTotalWin_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Opening the window shows today's records on the detail tab with their totals; the
            // type combo and the search box are not reset here.
            this.LoadByDays(em_统计查询类别.今天, em_统计动作.明细, this.detailGrid);
            this.detailSearchBox.Focus();
            this.SumDetail();
        }
        /// <summary>
        /// 打印交费记录
        /// </summary>
        private void bt_明细_打印_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Rows in the grid mean detailRecords is non-empty, as Min and Max below need.
            if (detailGrid.Items.Count <= 0)
                return;
            Common.AppState.GetInstance().memberPaymentDetailReportWindow = new rp_会员交费明细Win();
            List<rechargeTable> records = new List<rechargeTable>();
            // Copies the grid's current rows, so a search or a type filter limits what is printed.
            foreach (object item in detailGrid.Items)
                records.Add(item as rechargeTable);
            // Like the ranking report, the title spans the whole set this tab loaded. The printed
            // rows are only the ones shown in the grid.
            Common.AppState.GetInstance().memberPaymentDetailReportWindow.LoadReport(records, detailRecords.Min(r => r.rc_充值日期).ToShortDateString() + vip_recharge.StringDecoder.Decode(1250637018) + detailRecords.Max(r => r.rc_充值日期).ToShortDateString());
            Common.AppState.SetOwnerWindow(Common.AppState.GetInstance().memberPaymentDetailReportWindow, App.Current.MainWindow);
            Common.AppState.GetInstance().memberPaymentDetailReportWindow.ShowDialog();
        }
        /// <summary>
        /// 条件选中
        /// </summary>
        private void cbb_明细_交费类型_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Each choice filters the full detailRecords, so it replaces a name search rather than
            // narrowing it, and records match by comparing rc_充值类型 with the enum member's name.
            // Totals are not recomputed here, and an index above 2 leaves the grid unchanged.
            if (this.payTypeCombo.SelectedIndex == 0)
                this.detailGrid.ItemsSource = detailRecords;
            else if (this.payTypeCombo.SelectedIndex == 1)
                this.detailGrid.ItemsSource = detailRecords.Where(r => r.rc_充值类型.Equals(em_充值类型.储值卡.ToString()));
            else if (this.payTypeCombo.SelectedIndex == 2)
                this.detailGrid.ItemsSource = detailRecords.Where(r => r.rc_充值类型.Equals(em_充值类型.计次卡.ToString()));
        }
        /// <summary>
        /// 退出
        /// </summary>
        private void bt_明细_退出_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 按编号或姓名检索
        /// </summary>
        private void tb_明细_编号或姓名_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Calls the click handler with a null sender and null args, which that handler does
            // not read.
            if (e.Key == System.Windows.Input.Key.Return)
                bt_明细_编号或姓名_Click(null, null);
        }
        private void bt_明细_编号或姓名_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SearchDetail();
        }
        /// <summary>
        /// 按时段统计
        /// </summary>
        private void mn_时段_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            // Header matching works as in the ranking menu handler; every branch here targets the
            // detail grid and detailRecords.
            if (item.Header.ToString().Equals(vip_recharge.StringDecoder.Decode(1250637022)))
                this.LoadByMonth(em_统计查询类别.本月, em_统计动作.明细, this.detailGrid);
            else if (item.Header.ToString().Equals(reports.StringDecoder.DecryptString(1250636995)))
                this.LoadByDays(em_统计查询类别.今天, em_统计动作.明细, this.detailGrid);
            else if (item.Header.ToString().Equals(setting.StringDecoder.DecryptString(1250636993)))
                this.LoadByDays(em_统计查询类别.七天, em_统计动作.明细, this.detailGrid);
            else if (item.Header.ToString().Equals(vip_Mg.StringDecoder.Decode(1250637019)))
                this.LoadByDays(em_统计查询类别.前天, em_统计动作.明细, this.detailGrid);
            else if (item.Header.ToString().Equals(Common.StringDecryptor.DecodeString(1250637023)))
                this.LoadByDays(em_统计查询类别.三十天, em_统计动作.明细, this.detailGrid);
            else if (item.Header.ToString().Equals(vip_Sell.StringDecryptor.DecodeString(1250636998)))
                this.LoadByMonth(em_统计查询类别.上月, em_统计动作.明细, this.detailGrid);
            else if (item.Header.ToString().Equals(vip_recharge.StringDecoder.Decode(1250637023)))
                this.LoadRecords(detailGrid, em_统计动作.明细);
            else if (item.Header.ToString().Equals(setting.StringDecoder.DecryptString(1250636994)))
                this.LoadByDays(em_统计查询类别.昨天, em_统计动作.明细, this.detailGrid);
            // Resets the type combo and the search box and recomputes totals, so the grid and its
            // totals reflect the full new load.
            this.ClearDetailSearch();
        }
        /// <summary>
        /// 选择时间查询资料
        /// </summary>
        private void bt_select_时间条件_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Both picker texts must be non-empty before SelectedDate.Value is read, and a start
            // date after the end date returns without loading.
            if (detailTimeRange.StartDatePicker.Text != string.Empty && detailTimeRange.EndDatePicker.Text != string.Empty)
            {
                if (this.detailTimeRange.StartDatePicker.SelectedDate.Value > this.detailTimeRange.EndDatePicker.SelectedDate.Value)
                    return;

                this.LoadByDateRange(this.detailTimeRange.StartDatePicker.SelectedDate.Value, this.detailTimeRange.EndDatePicker.SelectedDate.Value, em_统计动作.明细, this.detailGrid);
                this.ClearDetailSearch();
            }
        }
        /// <summary>
        /// 按条件检索
        /// </summary>
        private void SearchDetail()
        {
            // Searches start from detailRecords, so a chosen payment type is dropped while the
            // combo still shows it. Matching is a case-sensitive substring test on the record's
            // member number or name.
            if (detailSearchBox.Text != string.Empty)
            {
                this.detailGrid.ItemsSource = this.detailRecords.Where(r => r.vip_UserTable.vip_会员编号.Contains(this.detailSearchBox.Text) || r.vip_UserTable.vip_姓名.Contains(detailSearchBox.Text));
                this.detailSearchBox.Focus();
                this.detailSearchBox.SelectAll();
                this.SumDetail();
            }
        }

        /// <summary>
        /// 统计清空
        /// </summary>
        private void ClearDetailSearch()
        {
            // Setting index 0 raises the combo's SelectionChanged when it held another value, and
            // that handler puts detailRecords back on the grid. When the index was already 0, no
            // event fires and the grid keeps its source. SumDetail runs after, so the totals match
            // either way.
            payTypeCombo.SelectedIndex = 0;
            detailSearchBox.Text = string.Empty;
            detailSearchBox.Focus();
            SumDetail();
        }
        /// <summary>
        /// 统计
        /// </summary>
        private void SumDetail()
        {
            // Counts the rows now in the grid, not the records loaded.
            detailCountText.Text = setting.StringDecoder.DecryptString(1250636955) + this.detailGrid.Items.Count.ToString();
            // Unlike the ranking totals, each payment field and the count here is guarded before
            // adding, so null items are skipped. The recharge amount is not guarded, so one null
            // amount makes that total empty.
            decimal? f充值金额 = 0, f储值卡支付 = 0, f现金支付 = 0, f信用卡支付 = 0;
            int? f充值次数 = 0, f赠送积分 = 0;
            decimal? f代金券支付 = 0;
            foreach (rechargeTable item in this.detailGrid.Items)
            {
                f充值金额 = f充值金额 + item.rc_充值金额;
                if (f充值次数 != null && item.rc_充值次数 != null)
                    f充值次数 += item.rc_充值次数;
                if (f现金支付 != null && item.rc_现金支付 != null)
                    f现金支付 = f现金支付 + item.rc_现金支付;
                if (f储值卡支付 != null && item.rc_储值卡支付 != null)
                    f储值卡支付 = f储值卡支付 + item.rc_储值卡支付;
                if (f信用卡支付 != null && item.rc_信用卡支付 != null)
                    f信用卡支付 = f信用卡支付 + item.rc_信用卡支付;
                if (f代金券支付 != null && item.rc_代金券支付 != null)
                    f代金券支付 = f代金券支付 + item.rc_代金券支付;
                if (f赠送积分 != null && item.rc_赠送积分 != null)
                    f赠送积分 = f赠送积分 + item.rc_赠送积分.Value;
            }
            this.detailAmountText.Text = f充值金额.ToString();
            this.detailCashText.Text = f现金支付.ToString();
            this.detailCreditText.Text = f信用卡支付.ToString();
            this.detailStoredValueText.Text = f储值卡支付.ToString();
            this.detailVoucherText.Text = f代金券支付.ToString();
            this.detailTimesText.Text = f充值次数.ToString();
            this.detailGiftPointsText.Text = f赠送积分.ToString();
        }
        #endregion
    }
}
