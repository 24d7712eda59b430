/*
 * Shows member purchase statistics in four tabs: a purchase detail list, a per-member spending
 * ranking, members picked by their last purchase date, and a column chart. Period menu items and
 * date-range pickers call one of four loaders. Each loader rebuilds the shared sales list from
 * every row of sellTableSet, then acts on its action argument: it binds the list to the detail
 * grid and stores it in detailSales, hands it to BuildRanking, or stores it in chartSales and
 * rewrites the chart caption. The chart tab copies chartSales back into sales before its grouping
 * helpers read it, so a load made for another tab does not end up in the chart. After each
 * rebinding a totals method sums over the rows the grid currently shows, and the print buttons
 * pass those rows to report windows kept on the AppState singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using lanvalin.reports;
using CommonStrings = Common.StringDecryptor;
using LookupStrings = Lookup.StringResolver;
using ReportStrings = lanvalin.reports.StringDecoder;
using LoginStrings = lanvalin.ui.login.StringDecoder;
using SettingStrings = lanvalin.ui.setting.StringDecoder;
using VipMgStrings = lanvalin.ui.vip_Mg.StringDecoder;
using SellDecryptor = lanvalin.ui.vip_Sell.StringDecryptor;
using SellStrings = lanvalin.ui.vip_Sell.SellStrings;
using RechargeStrings = lanvalin.ui.vip_recharge.StringDecoder;

namespace lanvalin.ui.account
{
    public partial class vip_sellTotalWin : Window
    {
        /// <summary>
        /// Members chosen by LoadRecentUsers; it is also the recent grid's ItemsSource, so the
        /// print handler's non-empty grid check keeps Min and Max below from running on an empty
        /// list.
        /// </summary>
        private List<vip_UserTable> recentUsers;
        /// <summary>
        /// Every load replaces this list. The detail, ranking and chart tabs each keep the list of
        /// their own last load, and read that one.
        /// </summary>
        private List<sellTable> sales, detailSales, rankingSales, chartSales;
        /// <summary>
        /// Per-member rows made by BuildRanking. FilterRanking filters and re-sorts this list
        /// instead of reloading, so a ranking load must have run before it is used.
        /// </summary>
        private List<sellTable_消费排行> rankings;
        /// <summary>
        /// Period the chart currently shows. When the chart type combo changes, the caption is
        /// rebuilt from this value.
        /// </summary>
        private em_统计查询类别 chartQueryType = em_统计查询类别.三十天;

        /// <summary>
        /// Holds a two-element List&lt;DateTime&gt; of start and end after a custom chart range is
        /// confirmed. It is read only while chartQueryType is 时间条件.
        /// </summary>
        private object ChartTimeCondition { get; set; }

        public vip_sellTotalWin()
        {
            // The XAML controls must exist before the handlers below are attached to them.
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(vip_sellTotalWin_Loaded);
            MainTabControl.SelectionChanged += new SelectionChangedEventHandler(tc_main_SelectionChanged);

            DetailDateRange.ConfirmButton.Click += new RoutedEventHandler(bt_select_时间条件_Click);
            // All eight detail period items share one handler, which tells them apart by their
            // header text. The ranking and chart menus below follow the same pattern.
            DetailPeriodMenu3.Click += new RoutedEventHandler(mn_时段_Click);
            DetailPeriodMenu8.Click += new RoutedEventHandler(mn_时段_Click);
            DetailPeriodMenu5.Click += new RoutedEventHandler(mn_时段_Click);
            DetailPeriodMenu6.Click += new RoutedEventHandler(mn_时段_Click);
            DetailPeriodMenu4.Click += new RoutedEventHandler(mn_时段_Click);
            DetailPeriodMenu2.Click += new RoutedEventHandler(mn_时段_Click);
            DetailPeriodMenu1.Click += new RoutedEventHandler(mn_时段_Click);
            DetailPeriodMenu7.Click += new RoutedEventHandler(mn_时段_Click);
            DetailSearchButton.Click += new RoutedEventHandler(bt_明细_编号或姓名_Click);
            DetailExitButton.Click += new RoutedEventHandler(bt_明细_退出_Click);
            DetailPrintButton.Click += new RoutedEventHandler(bt_明细_打印_Click);
            // Clears the type filter and the search text but does not reload any data.
            DetailResetButton.Click += (s, en) => ResetDetailFilter();
            DetailTypeComboBox.SelectionChanged += new SelectionChangedEventHandler(cbb_明细_消费类型_SelectionChanged);
            DetailSearchTextBox.KeyDown += new KeyEventHandler(tb_明细_编号或姓名_KeyDown);

            RankingDateRange.ConfirmButton.Click += new RoutedEventHandler(bt_select_排行时间条件_Click);
            RankingPeriodMenu3.Click += new RoutedEventHandler(mn_排行时段_Click);
            RankingPeriodMenu8.Click += new RoutedEventHandler(mn_排行时段_Click);
            RankingPeriodMenu5.Click += new RoutedEventHandler(mn_排行时段_Click);
            RankingPeriodMenu6.Click += new RoutedEventHandler(mn_排行时段_Click);
            RankingPeriodMenu4.Click += new RoutedEventHandler(mn_排行时段_Click);
            RankingPeriodMenu2.Click += new RoutedEventHandler(mn_排行时段_Click);
            RankingPeriodMenu1.Click += new RoutedEventHandler(mn_排行时段_Click);
            RankingPeriodMenu7.Click += new RoutedEventHandler(mn_排行时段_Click);
            RankingByAmountRadio.Click += new RoutedEventHandler(rb_按金额_Click);
            // Both sort radios use the same handler; FilterRanking reads which one is checked.
            RankingByFrequencyRadio.Click += new RoutedEventHandler(rb_按金额_Click);
            RankingSearchButton.Click += new RoutedEventHandler(bt_消费排行_编号或姓名_Click);
            RankingExitButton.Click += new RoutedEventHandler(bt_消费排行_退出_Click);
            RankingSearchTextBox.GotFocus += new RoutedEventHandler(tb_消费排行_编号或姓名_GotFocus);
            RankingSearchTextBox.KeyDown += new KeyEventHandler(tb_消费排行_编号或姓名_KeyDown);
            RankingPrintButton.Click += new RoutedEventHandler(bt_消费排行_打印_Click);

            RecentSearchButton.Click += new RoutedEventHandler(bt_最近_编号或姓名_Click);
            RecentExitButton.Click += new RoutedEventHandler(bt_最近_退出_Click);
            RecentSearchTextBox.KeyDown += new KeyEventHandler(tb_最近_编号或姓名_KeyDown);
            RecentPrintButton.Click += new RoutedEventHandler(bt_最近_打印_Click);

            ChartPeriodMenu3.Click += new RoutedEventHandler(mn_图表时段_Click);
            ChartPeriodMenu8.Click += new RoutedEventHandler(mn_图表时段_Click);
            ChartPeriodMenu5.Click += new RoutedEventHandler(mn_图表时段_Click);
            ChartPeriodMenu6.Click += new RoutedEventHandler(mn_图表时段_Click);
            ChartPeriodMenu4.Click += new RoutedEventHandler(mn_图表时段_Click);
            ChartPeriodMenu2.Click += new RoutedEventHandler(mn_图表时段_Click);
            ChartPeriodMenu1.Click += new RoutedEventHandler(mn_图表时段_Click);
            ChartPeriodMenu7.Click += new RoutedEventHandler(mn_图表时段_Click);
            ChartDateRange.ConfirmButton.Click += new RoutedEventHandler(bt_select_图表时间条件_Click);
            ChartTypeComboBox.SelectionChanged += new SelectionChangedEventHandler(cbb_统计_类型_SelectionChanged);
            ChartExitButton.Click += new RoutedEventHandler(bt_统计_退出_Click);
        }

        private void bt_最近_打印_Click(object sender, RoutedEventArgs e)
        {
            // Also keeps recentUsers.Min and Max from running on an empty sequence, which would
            // throw.
            if (RecentDataGrid.Items.Count <= 0)
                return;

            AppState.GetInstance().memberRecentSpendReportWindow = new rp_会员最近消费Win();
            // Copies the rows the grid currently shows, in display order, for the report.
            List<vip_UserTable> users = new List<vip_UserTable>();
            foreach (object item in RecentDataGrid.Items)
                users.Add(item as vip_UserTable);

            // Every user in recentUsers passed the HasValue check in LoadRecentUsers, so reading
            // .Value here does not hit a null date.
            AppState.GetInstance().memberRecentSpendReportWindow.ShowRecentSales(users,
                recentUsers.Min(u => u.vip_最后消费时间.Value).ToShortDateString()
                + SettingStrings.Decode(1250637017)
                + recentUsers.Max(u => u.vip_最后消费时间.Value).ToShortDateString());
            AppState.SetOwnerWindow(AppState.GetInstance().memberRecentSpendReportWindow, Application.Current.MainWindow);
            AppState.GetInstance().memberRecentSpendReportWindow.ShowDialog();
        }

        private void tb_最近_编号或姓名_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                SearchRecent();
        }

        private void bt_最近_退出_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void bt_最近_编号或姓名_Click(object sender, RoutedEventArgs e)
        {
            SearchRecent();
        }

        private void SearchRecent()
        {
            // Text that is not an integer leaves the grid and totals as they were.
            if (AppState.GetInstance().IsInt(RecentDaysTextBox.Text))
                LoadRecentUsers(int.Parse(RecentDaysTextBox.Text), RecentSearchTextBox.Text, RecentDataGrid);
        }

        private void LoadRecentUsers(int days, string keyword, DataGrid grid)
        {
            // A new list replaces the old one, so the grid is never bound to a list that is
            // changed while it is displayed.
            recentUsers = new List<vip_UserTable>();
            // Goes back whole days from midnight today; for example, with days = 3 on the 10th,
            // the cutoff is the 7th.
            DateTime cutoff = DateTime.Now.Date.Subtract(new TimeSpan(days, 0, 0, 0));

            // An empty keyword keeps every member that passes the date test. Otherwise a member is
            // kept only if the keyword appears in their number or their name, with case-sensitive
            // matching.
            if (keyword == string.Empty)
            {
                foreach (vip_UserTable user in DatabaseHelper.GetContext().vip_UserTableSet)
                {
                    // Keeps members whose last purchase date is on or before the cutoff. With days
                    // = 1 on the 10th, a member who last bought on the 9th is kept and one who
                    // bought on the 10th is skipped. Members who never bought anything are
                    // skipped.
                    if (user.vip_最后消费时间.HasValue && user.vip_最后消费时间.Value.Date <= cutoff.Date)
                        recentUsers.Add(user);
                }
            }
            else
            {
                foreach (vip_UserTable user in DatabaseHelper.GetContext().vip_UserTableSet)
                {
                    if (!user.vip_最后消费时间.HasValue || user.vip_最后消费时间.Value.Date > cutoff.Date)
                        continue;
                    if (user.vip_会员编号.Contains(keyword) || user.vip_姓名.Contains(keyword))
                        recentUsers.Add(user);
                }
            }

            // The grid is bound first because the totals below read its Items.
            grid.ItemsSource = recentUsers;
            // UpdateRecentTotals always reads RecentDataGrid, not the grid argument; every caller
            // here passes that grid.
            UpdateRecentTotals();
        }

        private void UpdateRecentTotals()
        {
            RecentCountText.Text = SellStrings.GetString(1250637015) + RecentDataGrid.Items.Count.ToString();
            // Nullable sum: if a member's total is null, lifted addition makes the sum null from
            // then on, and a null Nullable prints as empty text.
            decimal? total = 0m;
            foreach (object item in RecentDataGrid.Items)
            {
                vip_UserTable user = (vip_UserTable)item;
                total = total + user.vip_消费累计;
            }
            RecentTotalText.Text = total.ToString();
        }

        private void tc_main_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each tab loads its data only the first time it is selected, checked by whether its
            // grid or series still has no ItemsSource. Tab 0, the detail tab, is already loaded in
            // the Loaded handler.
            if (MainTabControl.SelectedIndex == 1)
            {
                if (RankingDataGrid.ItemsSource == null)
                {
                    // The ranking tab opens on today's purchases, sorted by whichever radio is
                    // checked.
                    LoadByDays(em_统计查询类别.今天, em_统计动作.排行, RankingDataGrid);
                    UpdateRankingTotals();
                }
            }
            else if (MainTabControl.SelectedIndex == 2)
            {
                if (RecentDataGrid.ItemsSource == null)
                    LoadRecentUsers(1, string.Empty, RecentDataGrid);
            }
            else if (MainTabControl.SelectedIndex == 3)
            {
                if (ChartColumnSeries.ItemsSource == null)
                    mn_图表时段_Click(ChartPeriodMenu4, null);
            }
        }

        private void vip_sellTotalWin_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs after the window has loaded so the detail grid and the totals text blocks
            // exist.
            LoadByDays(em_统计查询类别.今天, em_统计动作.明细, DetailDataGrid);
            DetailSearchTextBox.Focus();
            UpdateDetailTotals();
        }

        private void bt_统计_退出_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void cbb_统计_类型_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The chart is rebuilt from the stored chartSales without a database read. The caption
            // is then rebuilt for the new chart type, and a custom range needs its stored dates.
            RefreshChart();
            if (chartQueryType == em_统计查询类别.时间条件)
                UpdateChartPeriodText(chartQueryType, ChartTimeCondition);
            else
                UpdateChartPeriodText(chartQueryType, null);
        }

        private void bt_select_图表时间条件_Click(object sender, RoutedEventArgs e)
        {
            // Both dates must be set and the start must not be after the end; otherwise nothing
            // happens. The same start and end date gives that one day.
            if (ChartDateRange.StartDatePicker.Text == string.Empty || ChartDateRange.EndDatePicker.Text == string.Empty)
                return;
            if (!(ChartDateRange.StartDatePicker.SelectedDate.Value <= ChartDateRange.EndDatePicker.SelectedDate.Value))
                return;

            // Loads with the fetch-only action, so no grid is needed. LoadByDateRange already
            // writes the caption from these two dates.
            LoadByDateRange(ChartDateRange.StartDatePicker.SelectedDate.Value, ChartDateRange.EndDatePicker.SelectedDate.Value, em_统计动作.只取数据, null);
            // Recorded so that a later chart type change can rebuild the caption for this range.
            chartQueryType = em_统计查询类别.时间条件;
            List<DateTime> dates = new List<DateTime>();
            dates.Add(ChartDateRange.StartDatePicker.SelectedDate.Value);
            dates.Add(ChartDateRange.EndDatePicker.SelectedDate.Value);
            ChartTimeCondition = dates;
            RefreshChart();
        }

        private void mn_图表时段_Click(object sender, RoutedEventArgs e)
        {
            // Only MenuItem senders are expected; the tab-selection handler passes
            // ChartPeriodMenu4.
            MenuItem item = sender as MenuItem;
            string header = item.Header.ToString();

            if (header.Equals(CommonStrings.DecodeString(1250637017)))
            {
                // Each branch loads first, which sets chartSales and the caption, and then records
                // the period. A header that matches no branch leaves both unchanged, but the chart
                // is still redrawn.
                LoadByMonth(em_统计查询类别.本月, em_统计动作.只取数据, null);
                chartQueryType = em_统计查询类别.本月;
            }
            else if (header.Equals(RechargeStrings.Decode(1250637016)))
            {
                LoadByDays(em_统计查询类别.今天, em_统计动作.只取数据, null);
                chartQueryType = em_统计查询类别.今天;
            }
            else if (header.Equals(SellDecryptor.DecodeString(1250637022)))
            {
                LoadByDays(em_统计查询类别.七天, em_统计动作.只取数据, null);
                chartQueryType = em_统计查询类别.七天;
            }
            else if (header.Equals(ReportStrings.DecryptString(1250637020)))
            {
                LoadByDays(em_统计查询类别.前天, em_统计动作.只取数据, null);
                chartQueryType = em_统计查询类别.前天;
            }
            else if (header.Equals(LoginStrings.DecodeString(1250637020)))
            {
                LoadByDays(em_统计查询类别.三十天, em_统计动作.只取数据, null);
                chartQueryType = em_统计查询类别.三十天;
            }
            else if (header.Equals(SettingStrings.Decode(1250637018)))
            {
                LoadByMonth(em_统计查询类别.上月, em_统计动作.只取数据, null);
                chartQueryType = em_统计查询类别.上月;
            }
            else if (header.Equals(ReportStrings.DecryptString(1250637021)))
            {
                LoadAll(null, em_统计动作.只取数据);
                chartQueryType = em_统计查询类别.所有;
            }
            else if (header.Equals(SellStrings.GetString(1250637010)))
            {
                LoadByDays(em_统计查询类别.昨天, em_统计动作.只取数据, null);
                chartQueryType = em_统计查询类别.昨天;
            }
            // Redraws for all eight periods, using the chart type that is currently selected.
            RefreshChart();
        }

        private void RefreshChart()
        {
            // The grouping helpers read the shared sales field. Copying the chart's own list into
            // it keeps a detail or ranking load from feeding the chart.
            sales = chartSales;
            // Index to grouping: 0 by month, 1 by day, 2 amount per member name, 3 stored
            // frequency per member name, 4 amount per plan, 5 amount per gender. Any other index,
            // including -1 when nothing is selected, leaves the chart as it was.
            switch (ChartTypeComboBox.SelectedIndex)
            {
                case 0:
                    BindChart(SumByMonth());
                    ChartControl.Title = SellStrings.GetString(1250637016);
                    break;
                case 1:
                    BindChart(SumByDay());
                    ChartControl.Title = LoginStrings.DecodeString(1250637021);
                    break;
                case 2:
                    BindChart(SumByMember());
                    ChartControl.Title = SellDecryptor.DecodeString(1250637023);
                    break;
                case 3:
                    BindChart(CountByMember());
                    ChartControl.Title = CommonStrings.DecodeString(1250637018);
                    break;
                case 4:
                    BindChart(SumByPlan());
                    ChartControl.Title = LoginStrings.DecodeString(1250637022);
                    break;
                case 5:
                    BindChart(SumByGender());
                    ChartControl.Title = LookupStrings.GetString(1250637016);
                    break;
            }
        }

        /// <summary>
        /// The caption depends on both the period and the chart type; each chart type joins the
        /// dates with its own separator and suffix strings.
        /// </summary>
        private void UpdateChartPeriodText(em_统计查询类别 queryType, object condition)
        {
            // A custom range needs its two-date list. With a null condition the method falls
            // through to the named-period branches, none of which match 时间条件, so the caption stays
            // as it was.
            if (queryType == em_统计查询类别.时间条件 && condition != null)
            {
                List<DateTime> dates = (List<DateTime>)condition;
                string from = dates[0].Date.ToShortDateString();
                string to = dates[1].Date.ToShortDateString();
                switch (ChartTypeComboBox.SelectedIndex)
                {
                    case 0:
                        // The month chart shows only the year and month of each end, because its
                        // bars are whole months.
                        ChartPeriodText.Text = string.Concat(
                            dates[0].Date.Year.ToString(), VipMgStrings.Decode(1250637015),
                            dates[0].Date.Month.ToString(), LookupStrings.GetString(1250637017),
                            dates[1].Date.Year.ToString(), CommonStrings.DecodeString(1250637019),
                            dates[1].Date.Month.ToString(), RechargeStrings.Decode(1250637017));
                        break;
                    case 1:
                        ChartPeriodText.Text = from + LoginStrings.DecodeString(1250637023) + to + LookupStrings.GetString(1250637018);
                        break;
                    case 2:
                        ChartPeriodText.Text = from + ReportStrings.DecryptString(1250637022) + to + VipMgStrings.Decode(1250637016);
                        break;
                    case 3:
                        ChartPeriodText.Text = from + SellDecryptor.DecodeString(1250637010) + to + SellStrings.GetString(1250637017);
                        break;
                    case 4:
                        ChartPeriodText.Text = from + RechargeStrings.Decode(1250637018) + to + SettingStrings.Decode(1250637019);
                        break;
                    case 5:
                        ChartPeriodText.Text = from + SellStrings.GetString(1250637018) + to + RechargeStrings.Decode(1250637019);
                        break;
                }
                return;
            }

            // These offsets match the day windows in LoadByDays: today 0, yesterday 1, the day
            // before 2, seven days 6, thirty days 29.
            if (queryType == em_统计查询类别.今天)
            {
                ShowDaysPeriodText(0);
            }
            else if (queryType == em_统计查询类别.昨天)
            {
                ShowDaysPeriodText(1);
            }
            else if (queryType == em_统计查询类别.前天)
            {
                ShowDaysPeriodText(2);
            }
            else if (queryType == em_统计查询类别.七天)
            {
                // On the 10th, the seven-day caption runs from the 4th to the 10th, which is the
                // same as the window of days 0 to 6.
                ShowDaysPeriodText(6);
            }
            else if (queryType == em_统计查询类别.三十天)
            {
                ShowDaysPeriodText(29);
            }
            else if (queryType == em_统计查询类别.上月)
            {
                // AddMonths rolls back the year when needed, so in January this gives the previous
                // year's December. Only the year and month are used, so clamping the day does not
                // matter.
                DateTime lastMonth = DateTime.Now.Date.AddMonths(-1);
                string year = lastMonth.Year.ToString();
                string month = lastMonth.Month.ToString();
                switch (ChartTypeComboBox.SelectedIndex)
                {
                    case 0:
                        ChartPeriodText.Text = year + CommonStrings.DecodeString(1250637019) + month + LookupStrings.GetString(1250637019);
                        break;
                    case 1:
                        ChartPeriodText.Text = year + LoginStrings.DecodeString(1250636992) + month + ReportStrings.DecryptString(1250637023);
                        break;
                    case 2:
                        ChartPeriodText.Text = year + LookupStrings.GetString(1250637020) + month + VipMgStrings.Decode(1250637016);
                        break;
                    case 3:
                        ChartPeriodText.Text = year + ReportStrings.DecryptString(1250636992) + month + SellDecryptor.DecodeString(1250636992);
                        break;
                    case 4:
                        ChartPeriodText.Text = year + VipMgStrings.Decode(1250637015) + month + SellStrings.GetString(1250637019);
                        break;
                    case 5:
                        ChartPeriodText.Text = year + LookupStrings.GetString(1250637020) + month + VipMgStrings.Decode(1250637017);
                        break;
                }
            }
            else if (queryType == em_统计查询类别.本月)
            {
                string year = DateTime.Now.Date.Year.ToString();
                string month = DateTime.Now.Month.ToString();
                switch (ChartTypeComboBox.SelectedIndex)
                {
                    case 0:
                        ChartPeriodText.Text = year + LoginStrings.DecodeString(1250636992) + month + LoginStrings.DecodeString(1250636993);
                        break;
                    case 1:
                        ChartPeriodText.Text = year + CommonStrings.DecodeString(1250637019) + month + CommonStrings.DecodeString(1250637020);
                        break;
                    case 2:
                        ChartPeriodText.Text = year + SettingStrings.Decode(1250637020) + month + SettingStrings.Decode(1250637021);
                        break;
                    case 3:
                        ChartPeriodText.Text = year + RechargeStrings.Decode(1250637020) + month + RechargeStrings.Decode(1250637021);
                        break;
                    case 4:
                        ChartPeriodText.Text = year + SellStrings.GetString(1250637020) + month + SellStrings.GetString(1250637019);
                        break;
                    case 5:
                        ChartPeriodText.Text = year + LookupStrings.GetString(1250637020) + month + LookupStrings.GetString(1250637021);
                        break;
                }
            }
            else if (queryType == em_统计查询类别.所有)
            {
                // With all purchases there is no date span, so each chart type shows a fixed
                // caption.
                switch (ChartTypeComboBox.SelectedIndex)
                {
                    case 0:
                        ChartPeriodText.Text = SellDecryptor.DecodeString(1250636993);
                        break;
                    case 1:
                        ChartPeriodText.Text = SellDecryptor.DecodeString(1250636994);
                        break;
                    case 2:
                        ChartPeriodText.Text = SellDecryptor.DecodeString(1250636995);
                        break;
                    case 3:
                        ChartPeriodText.Text = LookupStrings.GetString(1250637022);
                        break;
                    case 4:
                        ChartPeriodText.Text = SettingStrings.Decode(1250637022);
                        break;
                    case 5:
                        ChartPeriodText.Text = SellDecryptor.DecodeString(1250636996);
                        break;
                }
            }
        }

        private void ShowDaysPeriodText(int days)
        {
            // The caption start is today minus the given number of days. This text is built
            // separately from the filter in LoadByDays. Yesterday and the day before are one day
            // each, so their caption ends where it starts.
            DateTime from = DateTime.Now.Subtract(new TimeSpan(days, 0, 0, 0));
            string start = from.Date.ToShortDateString();
            // For days = 0 the start is already today, so the caption ends on the same day it
            // starts.
            string end = days == 1 || days == 2 ? start : DateTime.Now.ToShortDateString();
            switch (ChartTypeComboBox.SelectedIndex)
            {
                case 0:
                    ChartPeriodText.Text = start + SellStrings.GetString(1250637018) + end + SellStrings.GetString(1250637021);
                    break;
                case 1:
                    ChartPeriodText.Text = start + SettingStrings.Decode(1250637017) + end + SettingStrings.Decode(1250637023);
                    break;
                case 2:
                    ChartPeriodText.Text = start + LoginStrings.DecodeString(1250637023) + end + LoginStrings.DecodeString(1250636994);
                    break;
                case 3:
                    ChartPeriodText.Text = start + ReportStrings.DecryptString(1250637022) + end + ReportStrings.DecryptString(1250636993);
                    break;
                case 4:
                    ChartPeriodText.Text = start + SellDecryptor.DecodeString(1250637010) + end + SellDecryptor.DecodeString(1250636997);
                    break;
                case 5:
                    ChartPeriodText.Text = start + VipMgStrings.Decode(1250637018) + end + VipMgStrings.Decode(1250637017);
                    break;
            }
        }

        private void BindChart(List<KeyValuePair<string, decimal>> data)
        {
            // Clearing first makes the series drop its old points before the new set is bound.
            ChartColumnSeries.ItemsSource = null;
            // Only the first 15 entries are shown, in the order the helper produced them (order of
            // first appearance, or plan or gender order), not sorted by value.
            ChartColumnSeries.ItemsSource = data.Take(15);
        }

        private List<KeyValuePair<string, decimal>> SumByGender()
        {
            // Builds one bar for each of the two fixed gender labels, in that order. Purchases by
            // members whose gender matches neither label are not counted.
            List<KeyValuePair<string, decimal>> result = new List<KeyValuePair<string, decimal>>();
            List<string> genders = new List<string>();
            genders.Add(CommonStrings.DecodeString(1250637021));
            genders.Add(ReportStrings.DecryptString(1250636994));
            foreach (string gender in genders)
            {
                result.Add(new KeyValuePair<string, decimal>(gender,
                    sales.Where(s => s.vip_UserTable.vip_性别.Equals(gender)).Sum(s => s.sl_消费金额)));
            }
            return result;
        }

        /// <summary>
        /// Lists every plan in the database except the one whose name equals the excluded string.
        /// Plans with no purchases in the period still get a zero bar.
        /// </summary>
        private List<KeyValuePair<string, decimal>> SumByPlan()
        {
            List<KeyValuePair<string, decimal>> result = new List<KeyValuePair<string, decimal>>();
            List<string> planNames = new List<string>();
            foreach (vip_planTable plan in DatabaseHelper.GetContext().vip_planTableSet)
            {
                if (plan.p_等级名称 != SettingStrings.Decode(1250636992))
                    planNames.Add(plan.p_等级名称);
            }
            foreach (string planName in planNames)
            {
                result.Add(new KeyValuePair<string, decimal>(planName,
                    sales.Where(s => s.vip_UserTable.vip_planTable.p_等级名称.Equals(planName)).Sum(s => s.sl_消费金额)));
            }
            return result;
        }

        /// <summary>
        /// Keys are member names in the order they first appear in sales. The value is the
        /// frequency stored on the member record, taken from the first matching purchase, not a
        /// count of purchases in the period. Members who share a name produce a single bar.
        /// </summary>
        private List<KeyValuePair<string, decimal>> CountByMember()
        {
            List<KeyValuePair<string, decimal>> result = new List<KeyValuePair<string, decimal>>();
            List<string> names = new List<string>();
            foreach (sellTable sale in sales)
            {
                if (!names.Contains(sale.vip_UserTable.vip_姓名))
                    names.Add(sale.vip_UserTable.vip_姓名);
            }
            foreach (string name in names)
            {
                result.Add(new KeyValuePair<string, decimal>(name,
                    sales.FirstOrDefault(s => s.vip_UserTable.vip_姓名.Equals(name)).vip_UserTable.vip_消费频率));
            }
            return result;
        }

        /// <summary>
        /// Groups by member name, not number, so two members with the same name add up to one bar.
        /// For example, purchases of 30 and 20 by the same name give one bar of 50.
        /// </summary>
        private List<KeyValuePair<string, decimal>> SumByMember()
        {
            List<KeyValuePair<string, decimal>> result = new List<KeyValuePair<string, decimal>>();
            List<string> names = new List<string>();
            foreach (sellTable sale in sales)
            {
                if (!names.Contains(sale.vip_UserTable.vip_姓名))
                    names.Add(sale.vip_UserTable.vip_姓名);
            }
            foreach (string name in names)
            {
                result.Add(new KeyValuePair<string, decimal>(name,
                    sales.Where(s => s.vip_UserTable.vip_姓名.Equals(name)).Sum(s => s.sl_消费金额)));
            }
            return result;
        }

        /// <summary>
        /// First collects the distinct calendar days in order of first appearance, then sums each
        /// day's amounts. Both steps scan sales, so the time grows with the square of the number of
        /// purchases.
        /// </summary>
        private List<KeyValuePair<string, decimal>> SumByDay()
        {
            List<KeyValuePair<string, decimal>> result = new List<KeyValuePair<string, decimal>>();
            List<ym_年月日> days = new List<ym_年月日>();
            foreach (sellTable sale in sales)
            {
                ym_年月日 day = new ym_年月日();
                day.Year = sale.sl_消费时间.Year;
                day.month = sale.sl_消费时间.Month;
                day.Day = sale.sl_消费时间.Day;
                if (days.Where(d => d.Year.Equals(sale.sl_消费时间.Year)
                                    && d.month.Equals(sale.sl_消费时间.Month)
                                    && d.Day.Equals(sale.sl_消费时间.Day)).Count() == 0)
                    days.Add(day);
            }
            foreach (ym_年月日 day in days)
            {
                // The label is year, separator, month, separator, day, with no zero padding.
                string key = day.Year.ToString() + CommonStrings.DecodeString(1250637019)
                             + day.month.ToString() + RechargeStrings.Decode(1250637020) + day.Day;
                result.Add(new KeyValuePair<string, decimal>(key,
                    sales.Where(s => s.sl_消费时间.Year.Equals(day.Year)
                                     && s.sl_消费时间.Month.Equals(day.month)
                                     && s.sl_消费时间.Day.Equals(day.Day)).Sum(s => s.sl_消费金额)));
            }
            return result;
        }

        /// <summary>
        /// Same approach as SumByDay, but using year and month only, so the same month in different
        /// years gets separate bars.
        /// </summary>
        private List<KeyValuePair<string, decimal>> SumByMonth()
        {
            List<KeyValuePair<string, decimal>> result = new List<KeyValuePair<string, decimal>>();
            List<ym_年月> months = new List<ym_年月>();
            foreach (sellTable sale in sales)
            {
                ym_年月 month = new ym_年月();
                month.Year = sale.sl_消费时间.Year;
                month.month = sale.sl_消费时间.Month;
                if (months.Where(m => m.Year.Equals(sale.sl_消费时间.Year)
                                      && m.month.Equals(sale.sl_消费时间.Month)).Count() == 0)
                    months.Add(month);
            }
            foreach (ym_年月 month in months)
            {
                string key = month.Year.ToString() + ReportStrings.DecryptString(1250636992) + month.month.ToString();
                result.Add(new KeyValuePair<string, decimal>(key,
                    sales.Where(s => s.sl_消费时间.Year.Equals(month.Year)
                                     && s.sl_消费时间.Month.Equals(month.month)).Sum(s => s.sl_消费金额)));
            }
            return result;
        }

        private void FilterDetail()
        {
            // Empty text does nothing: the grid keeps its current rows, and the reset button is
            // the way to clear a search.
            if (DetailSearchTextBox.Text == string.Empty)
                return;

            // Filters detailSales, the full last detail load, so any type filter from
            // DetailTypeComboBox is not applied to this result. The match is a case-sensitive
            // substring of the member number or name.
            DetailDataGrid.ItemsSource = detailSales.Where(s => s.vip_UserTable.vip_会员编号.Contains(DetailSearchTextBox.Text)
                                                          || s.vip_UserTable.vip_姓名.Contains(DetailSearchTextBox.Text));
            // Selecting the text lets the next search replace it directly.
            DetailSearchTextBox.Focus();
            DetailSearchTextBox.SelectAll();
            UpdateDetailTotals();
        }

        /// <summary>
        /// Sums over the rows the grid shows, so the totals follow any search or type filter. Null
        /// payment parts and null points are skipped rather than counted as zero.
        /// </summary>
        private void UpdateDetailTotals()
        {
            DetailCountText.Text = CommonStrings.DecodeString(1250637022) + DetailDataGrid.Items.Count.ToString();
            decimal amount = 0m;
            decimal cash = 0m;
            decimal storedValue = 0m;
            decimal credit = 0m;
            decimal voucher = 0m;
            int countSubtotal = 0;
            int points = 0;

            foreach (object item in DetailDataGrid.Items)
            {
                sellTable sale = (sellTable)item;
                amount += sale.sl_消费金额;
                countSubtotal += sale.sl_计次消费小计;
                if (sale.sl_现金支付.HasValue)
                    cash += sale.sl_现金支付.Value;
                if (sale.sl_储值卡支付.HasValue)
                    storedValue += sale.sl_储值卡支付.Value;
                if (sale.sl_信用卡支付.HasValue)
                    credit += sale.sl_信用卡支付.Value;
                if (sale.sl_代金券支付.HasValue)
                    voucher += sale.sl_代金券支付.Value;
                if (sale.sl_本次积分.HasValue)
                    points += sale.sl_本次积分.Value;
            }

            DetailAmountText.Text = amount.ToString();
            DetailCashText.Text = cash.ToString();
            DetailStoredValueText.Text = storedValue.ToString();
            DetailCreditText.Text = credit.ToString();
            DetailVoucherText.Text = voucher.ToString();
            DetailCountSubtotalText.Text = countSubtotal.ToString();
            DetailPointsText.Text = points.ToString();
        }

        private void ResetDetailFilter()
        {
            // Setting index 0 calls the type handler only when the index actually changes; that
            // handler rebinds the full detailSales and recomputes the totals.
            DetailTypeComboBox.SelectedIndex = 0;
            DetailSearchTextBox.Text = string.Empty;
            DetailSearchTextBox.Focus();
            // Recomputes the totals for the rows the grid shows after the reset.
            UpdateDetailTotals();
        }

        private void bt_明细_打印_Click(object sender, RoutedEventArgs e)
        {
            // Also keeps rows.Min and Max from running on an empty list.
            if (DetailDataGrid.Items.Count <= 0)
                return;

            AppState.GetInstance().memberSpendDetailReportWindow = new rp_会员消费明细Win();
            List<sellTable> rows = new List<sellTable>();
            foreach (object item in DetailDataGrid.Items)
                rows.Add(item as sellTable);

            // The report's date span runs from the earliest to the latest purchase time among the
            // printed rows.
            AppState.GetInstance().memberSpendDetailReportWindow.LoadReport(rows,
                rows.Min(s => s.sl_消费时间).ToShortDateString()
                + SellDecryptor.DecodeString(1250637010)
                + rows.Max(s => s.sl_消费时间).ToShortDateString());
            AppState.SetOwnerWindow(AppState.GetInstance().memberSpendDetailReportWindow, Application.Current.MainWindow);
            AppState.GetInstance().memberSpendDetailReportWindow.ShowDialog();
        }

        private void bt_明细_退出_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void mn_时段_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            string header = item.Header.ToString();

            // Headers are matched exactly against the decoded labels. A click that matches no
            // branch does not reload, but the filter is still reset.
            if (header.Equals(RechargeStrings.Decode(1250637022)))
                LoadByMonth(em_统计查询类别.本月, em_统计动作.明细, DetailDataGrid);
            else if (header.Equals(ReportStrings.DecryptString(1250636995)))
                LoadByDays(em_统计查询类别.今天, em_统计动作.明细, DetailDataGrid);
            else if (header.Equals(SettingStrings.Decode(1250636993)))
                LoadByDays(em_统计查询类别.七天, em_统计动作.明细, DetailDataGrid);
            else if (header.Equals(VipMgStrings.Decode(1250637019)))
                LoadByDays(em_统计查询类别.前天, em_统计动作.明细, DetailDataGrid);
            else if (header.Equals(CommonStrings.DecodeString(1250637023)))
                LoadByDays(em_统计查询类别.三十天, em_统计动作.明细, DetailDataGrid);
            else if (header.Equals(SellDecryptor.DecodeString(1250636998)))
                LoadByMonth(em_统计查询类别.上月, em_统计动作.明细, DetailDataGrid);
            else if (header.Equals(RechargeStrings.Decode(1250637023)))
                LoadAll(DetailDataGrid, em_统计动作.明细);
            else if (header.Equals(SettingStrings.Decode(1250636994)))
                LoadByDays(em_统计查询类别.昨天, em_统计动作.明细, DetailDataGrid);

            // A new period replaces detailSales, so any old search text or type filter is cleared
            // to match it.
            ResetDetailFilter();
        }

        private void bt_select_时间条件_Click(object sender, RoutedEventArgs e)
        {
            // An empty or reversed range loads nothing, but the filter below is still reset.
            if (DetailDateRange.StartDatePicker.Text != string.Empty && DetailDateRange.EndDatePicker.Text != string.Empty)
            {
                if (DetailDateRange.StartDatePicker.SelectedDate.Value <= DetailDateRange.EndDatePicker.SelectedDate.Value)
                    LoadByDateRange(DetailDateRange.StartDatePicker.SelectedDate.Value, DetailDateRange.EndDatePicker.SelectedDate.Value, em_统计动作.明细, DetailDataGrid);
            }
            ResetDetailFilter();
        }

        private void bt_明细_编号或姓名_Click(object sender, RoutedEventArgs e)
        {
            FilterDetail();
        }

        private void tb_明细_编号或姓名_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                FilterDetail();
        }

        private void cbb_明细_消费类型_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 shows the whole last load. Indexes 1 and 2 compare the stored type string
            // with the enum member's name.
            if (DetailTypeComboBox.SelectedIndex == 0)
                DetailDataGrid.ItemsSource = detailSales;
            else if (DetailTypeComboBox.SelectedIndex == 1)
                DetailDataGrid.ItemsSource = detailSales.Where(s => s.sl_消费类型.Equals(em_消费类型.普通或储值消费.ToString()));
            else if (DetailTypeComboBox.SelectedIndex == 2)
                DetailDataGrid.ItemsSource = detailSales.Where(s => s.sl_消费类型.Equals(em_消费类型.计次消费.ToString()));
            // Totals follow the new view.
            UpdateDetailTotals();
        }

        private void LoadAll(DataGrid grid, em_统计动作 action)
        {
            // The loaders read every row of sellTableSet and filter in memory. This one keeps
            // every purchase.
            sales = new List<sellTable>();
            foreach (sellTable sale in DatabaseHelper.GetContext().sellTableSet)
                sales.Add(sale);

            if (action == em_统计动作.明细)
                grid.ItemsSource = detailSales = sales;
            else if (action == em_统计动作.排行)
                BuildRanking(grid);
            else if (action == em_统计动作.只取数据)
            {
                chartSales = sales;
                // Purchases for all time have no span, so the caption uses the 所有 branch.
                UpdateChartPeriodText(em_统计查询类别.所有, null);
            }
        }

        private void LoadByMonth(em_统计查询类别 queryType, em_统计动作 action, DataGrid grid)
        {
            sales = new List<sellTable>();
            foreach (sellTable sale in DatabaseHelper.GetContext().sellTableSet)
            {
                // Both months are matched on year and month, so purchases from the same month in
                // other years are left out.
                DateTime today = DateTime.Now.Date;
                if (queryType == em_统计查询类别.本月)
                {
                    if (sale.sl_消费时间.Year.Equals(today.Year) && sale.sl_消费时间.Month.Equals(today.Month))
                        sales.Add(sale);
                }
                else if (queryType == em_统计查询类别.上月)
                {
                    DateTime lastMonth = today.AddMonths(-1);
                    if (sale.sl_消费时间.Year.Equals(lastMonth.Year) && sale.sl_消费时间.Month.Equals(lastMonth.Month))
                        sales.Add(sale);
                }
            }

            if (action == em_统计动作.明细)
                grid.ItemsSource = detailSales = sales;
            else if (action == em_统计动作.排行)
                BuildRanking(grid);
            else if (action == em_统计动作.只取数据)
            {
                chartSales = sales;
                UpdateChartPeriodText(queryType, null);
            }
        }

        private void LoadByDays(em_统计查询类别 queryType, em_统计动作 action, DataGrid grid)
        {
            sales = new List<sellTable>();
            foreach (sellTable sale in DatabaseHelper.GetContext().sellTableSet)
            {
                // Both sides are truncated to midnight, so this is a whole number of days. For
                // example, a sale from yesterday gives 1, which falls in the 昨天 window of 1 up to
                // 2. Sales dated in the future give negative values and match no window.
                double days = DateTime.Now.Date.Subtract(sale.sl_消费时间.Date).TotalDays;
                // A query type with no branch here, such as 本月, adds no purchases.
                if (queryType == em_统计查询类别.今天)
                {
                    if (days >= 0d && days < 1d)
                        sales.Add(sale);
                }
                else if (queryType == em_统计查询类别.昨天)
                {
                    if (days >= 1d && days < 2d)
                        sales.Add(sale);
                }
                else if (queryType == em_统计查询类别.前天)
                {
                    if (days >= 2d && days < 3d)
                        sales.Add(sale);
                }
                else if (queryType == em_统计查询类别.七天)
                {
                    // Takes values 0 to 6, that is today and the six days before it.
                    if (days >= 0d && days < 7d)
                        sales.Add(sale);
                }
                else if (queryType == em_统计查询类别.三十天)
                {
                    // Takes values 0 to 29, that is today and the 29 days before it.
                    if (days >= 0d && days < 30d)
                        sales.Add(sale);
                }
            }

            if (action == em_统计动作.明细)
                grid.ItemsSource = detailSales = sales;
            else if (action == em_统计动作.排行)
                BuildRanking(grid);
            else if (action == em_统计动作.只取数据)
            {
                chartSales = sales;
                UpdateChartPeriodText(queryType, null);
            }
        }

        /// <summary>
        /// Both dates are whole days, the end day included.
        /// </summary>
        private void LoadByDateRange(DateTime from, DateTime to, em_统计动作 action, DataGrid grid)
        {
            sales = new List<sellTable>();
            foreach (sellTable sale in DatabaseHelper.GetContext().sellTableSet)
            {
                if (sale.sl_消费时间.Date >= from.Date && sale.sl_消费时间.Date <= to.Date)
                    sales.Add(sale);
            }

            if (action == em_统计动作.明细)
                grid.ItemsSource = detailSales = sales;
            else if (action == em_统计动作.排行)
                BuildRanking(grid);
            else if (action == em_统计动作.只取数据)
            {
                chartSales = sales;
                // Passes the two dates in the shape UpdateChartPeriodText expects: start first,
                // then end.
                UpdateChartPeriodText(em_统计查询类别.时间条件, new List<DateTime> { from, to });
            }
        }

        private void bt_消费排行_打印_Click(object sender, RoutedEventArgs e)
        {
            // Also keeps rankingSales.Min and Max from running on an empty list.
            if (RankingDataGrid.Items.Count <= 0)
                return;

            AppState.GetInstance().memberSpendRankReportWindow = new rp_会员消费排行Win();
            List<sellTable_消费排行> rows = new List<sellTable_消费排行>();
            foreach (object item in RankingDataGrid.Items)
                rows.Add(item as sellTable_消费排行);

            // The date span comes from the purchases the ranking was built from.
            AppState.GetInstance().memberSpendRankReportWindow.ShowSellRanking(rows,
                rankingSales.Min(s => s.sl_消费时间).ToShortDateString()
                + ReportStrings.DecryptString(1250637022)
                + rankingSales.Max(s => s.sl_消费时间).ToShortDateString());
            AppState.SetOwnerWindow(AppState.GetInstance().memberSpendRankReportWindow, Application.Current.MainWindow);
            AppState.GetInstance().memberSpendRankReportWindow.ShowDialog();
        }

        private void tb_消费排行_编号或姓名_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                FilterRanking();
                // Focus is put back on the search box after the grid is rebound, so the user can
                // keep typing.
                RankingSearchTextBox.Focus();
            }
        }

        private void tb_消费排行_编号或姓名_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // Selecting all on focus lets new text replace the old search.
            textBox.SelectAll();
        }

        private void bt_消费排行_退出_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void bt_消费排行_编号或姓名_Click(object sender, RoutedEventArgs e)
        {
            FilterRanking();
            RankingSearchTextBox.Focus();
        }

        private void rb_按金额_Click(object sender, RoutedEventArgs e)
        {
            // Re-sorts the current rankings and keeps the search text; the data is not reloaded.
            FilterRanking();
        }

        private void bt_select_排行时间条件_Click(object sender, RoutedEventArgs e)
        {
            if (RankingDateRange.StartDatePicker.Text == string.Empty || RankingDateRange.EndDatePicker.Text == string.Empty)
                return;
            // A reversed range does nothing. Totals are updated only when a load has happened.
            if (RankingDateRange.StartDatePicker.SelectedDate.Value <= RankingDateRange.EndDatePicker.SelectedDate.Value)
            {
                LoadByDateRange(RankingDateRange.StartDatePicker.SelectedDate.Value, RankingDateRange.EndDatePicker.SelectedDate.Value, em_统计动作.排行, RankingDataGrid);
                UpdateRankingTotals();
            }
        }

        private void mn_排行时段_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            string header = item.Header.ToString();

            // Each period rebuilds the ranking through BuildRanking. A header that matches nothing
            // keeps the old rankings, but the totals are still recomputed.
            if (header.Equals(SellDecryptor.DecodeString(1250637011)))
                LoadByMonth(em_统计查询类别.本月, em_统计动作.排行, RankingDataGrid);
            else if (header.Equals(LoginStrings.DecodeString(1250637012)))
                LoadByDays(em_统计查询类别.今天, em_统计动作.排行, RankingDataGrid);
            else if (header.Equals(SellStrings.GetString(1250637009)))
                LoadByDays(em_统计查询类别.七天, em_统计动作.排行, RankingDataGrid);
            else if (header.Equals(LookupStrings.GetString(1250637010)))
                LoadByDays(em_统计查询类别.前天, em_统计动作.排行, RankingDataGrid);
            else if (header.Equals(RechargeStrings.Decode(1250637009)))
                LoadByDays(em_统计查询类别.三十天, em_统计动作.排行, RankingDataGrid);
            else if (header.Equals(ReportStrings.DecryptString(1250637010)))
                LoadByMonth(em_统计查询类别.上月, em_统计动作.排行, RankingDataGrid);
            else if (header.Equals(SellDecryptor.DecodeString(1250637012)))
                LoadAll(RankingDataGrid, em_统计动作.排行);
            else if (header.Equals(SellStrings.GetString(1250637010)))
                LoadByDays(em_统计查询类别.昨天, em_统计动作.排行, RankingDataGrid);

            UpdateRankingTotals();
        }

        private void FilterRanking()
        {
            // Empty search text shows every ranking row. Otherwise only rows whose member number
            // or name contains the text are shown. In both cases the rows are sorted, highest
            // first, by amount or by stored frequency, following the checked radio.
            if (RankingSearchTextBox.Text == string.Empty)
            {
                if (RankingByAmountRadio.IsChecked.Value)
                    RankingDataGrid.ItemsSource = rankings.OrderByDescending(r => r.sl_消费金额);
                else if (RankingByFrequencyRadio.IsChecked.Value)
                    RankingDataGrid.ItemsSource = rankings.OrderByDescending(r => r.vip_消费频率);
            }
            else
            {
                if (RankingByAmountRadio.IsChecked.Value)
                    RankingDataGrid.ItemsSource = rankings
                        .Where(r => r.vip_会员编号.Contains(RankingSearchTextBox.Text) || r.vip_姓名.Contains(RankingSearchTextBox.Text))
                        .OrderByDescending(r => r.sl_消费金额);
                else if (RankingByFrequencyRadio.IsChecked.Value)
                    RankingDataGrid.ItemsSource = rankings
                        .Where(r => r.vip_会员编号.Contains(RankingSearchTextBox.Text) || r.vip_姓名.Contains(RankingSearchTextBox.Text))
                        .OrderByDescending(r => r.vip_消费频率);
            }
            UpdateRankingTotals();
        }

        private void UpdateRankingTotals()
        {
            RankingCountText.Text = VipMgStrings.Decode(1250637020) + RankingDataGrid.Items.Count.ToString();
            // Nullable sum, so if a row's amount is null the total becomes null and prints as
            // empty text.
            decimal? amount = 0m;
            decimal cash = 0m;
            decimal storedValue = 0m;
            decimal credit = 0m;
            decimal voucher = 0m;
            int countSubtotal = 0;
            int points = 0;
            int frequency = 0;

            foreach (object item in RankingDataGrid.Items)
            {
                sellTable_消费排行 ranking = (sellTable_消费排行)item;
                amount = amount + ranking.sl_消费金额;
                countSubtotal += ranking.sl_计次消费小计;
                if (ranking.sl_现金支付.HasValue)
                    cash += ranking.sl_现金支付.Value;
                if (ranking.sl_储值卡支付.HasValue)
                    storedValue += ranking.sl_储值卡支付.Value;
                if (ranking.sl_信用卡支付.HasValue)
                    credit += ranking.sl_信用卡支付.Value;
                if (ranking.sl_代金券支付.HasValue)
                    voucher += ranking.sl_代金券支付.Value;
                if (ranking.sl_本次积分.HasValue)
                    points += ranking.sl_本次积分.Value;
                // Adds up the frequencies stored on each shown member's record, not the purchases
                // counted in the period.
                frequency += ranking.vip_消费频率;
            }

            RankingAmountText.Text = amount.ToString();
            RankingCashText.Text = cash.ToString();
            RankingStoredValueText.Text = storedValue.ToString();
            RankingCreditText.Text = credit.ToString();
            RankingVoucherText.Text = voucher.ToString();
            RankingCountSubtotalText.Text = countSubtotal.ToString();
            RankingPointsText.Text = points.ToString();
            RankingFrequencyText.Text = frequency.ToString();
        }

        private void BuildRanking(DataGrid grid)
        {
            rankings = new List<sellTable_消费排行>();
            // Keeps the purchases this ranking came from, so printing can show their date span
            // even after another tab replaces sales.
            rankingSales = sales;
            List<vip_UserTable> users = new List<vip_UserTable>();
            foreach (sellTable sale in sales)
            {
                // List.Contains compares member entities with their Equals, so each distinct
                // member object gets one row.
                if (!users.Contains(sale.vip_UserTable))
                    users.Add(sale.vip_UserTable);
            }

            foreach (vip_UserTable user in users)
            {
                sellTable_消费排行 ranking = new sellTable_消费排行();
                ranking.vip_会员编号 = user.vip_会员编号;
                ranking.vip_姓名 = user.vip_姓名;
                ranking.p_等级名称 = user.vip_planTable.p_等级名称;
                // The frequency is copied from the member record, so it does not depend on the
                // chosen period.
                ranking.vip_消费频率 = user.vip_消费频率;

                // Matches purchases by member number. Each Sum below scans sales again, so this is
                // seven passes per member.
                Func<sellTable, bool> ofUser = s => s.vip_UserTable.vip_会员编号.Equals(user.vip_会员编号);
                // Enumerable.Sum over nullable values skips nulls. For example, points of 5, null
                // and 3 give 8.
                ranking.sl_本次积分 = sales.Where(ofUser).Sum(s => s.sl_本次积分);
                ranking.sl_储值卡支付 = sales.Where(ofUser).Sum(s => s.sl_储值卡支付);
                ranking.sl_代金券支付 = sales.Where(ofUser).Sum(s => s.sl_代金券支付);
                ranking.sl_计次消费小计 = sales.Where(ofUser).Sum(s => s.sl_计次消费小计);
                ranking.sl_现金支付 = sales.Where(ofUser).Sum(s => s.sl_现金支付);
                ranking.sl_消费金额 = sales.Where(ofUser).Sum(s => s.sl_消费金额);
                ranking.sl_信用卡支付 = sales.Where(ofUser).Sum(s => s.sl_信用卡支付);
                rankings.Add(ranking);
            }

            // If neither radio is checked, the grid keeps its previous source even though rankings
            // has been rebuilt.
            if (RankingByAmountRadio.IsChecked.Value)
                grid.ItemsSource = rankings.OrderByDescending(r => r.sl_消费金额);
            else if (RankingByFrequencyRadio.IsChecked.Value)
                grid.ItemsSource = rankings.OrderByDescending(r => r.vip_消费频率);
        }
    }
}
