/*
 * Shows sales and top-up totals for a chosen period and operator, plus a bar chart of business
 * totals per month or per day. Every period choice reloads the shared sales and recharges lists
 * from the database context: a menu item, a date range, or the thirty-day load when the window
 * opens. autoText then rebuilds the sum object that ReportGrid is bound to. The chart reads the
 * same lists: setEntryList groups sales by month or day and calls a query overload for each group,
 * and each call overwrites the shared sum field. A loader must therefore run before buildSum or
 * the grouping methods read the lists, and lastQueryType together with TimeRange picks the period
 * caption shown above the chart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Common;

namespace lanvalin.ui.account
{
    /// <summary>
    /// vip_sumTotalWin.xaml 的交互逻辑
    /// </summary>
    public partial class vip_sumTotalWin : Window
    {

        /// <summary>
        /// Period label copied into each new sum. Every loader overwrites it, but the day-window
        /// loader does so only for the five day types.
        /// </summary>
        private string dateString = "今日";
        /// <summary>
        /// Last period chosen, which setEntryList uses to pick the chart caption. Its starting
        /// value matches the thirty-day query the Loaded handler runs.
        /// </summary>
        private em_统计查询类别 lastQueryType = em_统计查询类别.三十天;
        /// <summary>
        /// Rows for the current period and operator, and the latest totals. Both lists stay null
        /// until a loader first runs, and each loader replaces them with new lists instead of
        /// clearing them.
        /// </summary>
        private List<sellTable> sales; List<rechargeTable> recharges; sum_统计 sum;
        public vip_sumTotalWin()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(vip_sumTotalWin_Loaded);
            MainTabs.SelectionChanged += new SelectionChangedEventHandler(tc_main_SelectionChanged);
            // All eight period items share one handler, which tells them apart only by header
            // text. A header that matches none of its strings loads no new data.
            MenuAll.Click += new RoutedEventHandler(mn_时段_Click);
            MenuDayBeforeYesterday.Click += new RoutedEventHandler(mn_时段_Click);
            MenuLastMonth.Click += new RoutedEventHandler(mn_时段_Click);
            MenuLast7Days.Click += new RoutedEventHandler(mn_时段_Click);
            MenuThisMonth.Click += new RoutedEventHandler(mn_时段_Click);
            MenuYesterday.Click += new RoutedEventHandler(mn_时段_Click);
            MenuToday.Click += new RoutedEventHandler(mn_时段_Click);
            MenuLast30Days.Click += new RoutedEventHandler(mn_时段_Click);
            this.TimeSelector.ConfirmButton.Click += new System.Windows.RoutedEventHandler(bt_select_时间条件_Click);
            this.ExitButton.Click += new RoutedEventHandler(bt_退出_Click);
            this.PrintButton.Click += new RoutedEventHandler(bt_打印_Click);
            this.StatTypeComboBox.SelectionChanged += new SelectionChangedEventHandler(cbb_统计_类型_SelectionChanged);
        }

        #region 加载

        /// <summary>
        /// Tab 1 is the tab whose chart setEntryList fills. Entering it runs the 本月 branch of the
        /// menu handler with MenuThisMonth as sender, which works only while that item's header
        /// reads 本月. The null event args are never read.
        /// </summary>
        private void tc_main_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (MainTabs.SelectedIndex == 1)
                mn_时段_Click(MenuThisMonth, null);
        }

        #region 页面初始化
        /// <summary>
        /// 页面初始化
        /// </summary>
        private void vip_sumTotalWin_Loaded(object sender, RoutedEventArgs e)
        {
            // bindData must run first so that SelectedValue is not null when it is read just
            // below. The thirty-day start matches the initial value of lastQueryType.
            bindData();
            query(em_统计查询类别.三十天, OperatorComboBox.SelectedValue.ToString());
            autoText();
        }
        #endregion

        #region 统计信息数据加载
        /// <summary>
        /// 统计数据加载
        /// </summary>
        private void bindData()
        {
            // The list is rebuilt from scratch, so calling this again adds no duplicate names. 所有
            // goes first and is the value every loader tests for to skip operator filtering.
            OperatorComboBox.Items.Clear();
            OperatorComboBox.Items.Add("所有");
            foreach (var item in DatabaseHelper.GetContext().operatorTableSet)
            {
                // Operators are listed by user name, and loaders match rows against that name
                // through each row's operatorTable, so two operators with the same name are
                // counted together.
                OperatorComboBox.Items.Add(item.ot_用户名);
            }
            // Selecting index 0 makes 所有 the default and sets SelectedValue before the first query
            // reads it.
            OperatorComboBox.SelectedIndex = 0;
        }
        #endregion

        #region 打印按钮
        private void bt_打印_Click(object sender, RoutedEventArgs e)
        {
            // The report prints exactly the object bound to the grid. The as-cast yields null
            // before any sum has been bound, and then the click does nothing.
            var statistics = this.ReportGrid.DataContext as sum_统计;
            if (statistics == null)
                return;
            // The new report window is stored on the shared AppState instance, replacing any
            // earlier one, and gets the main window as its owner before it opens.
            AppState.GetInstance().summaryReportWindow = new reports.rp_综合统计Win();
            AppState.GetInstance().summaryReportWindow.LoadReport(statistics, lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636959));
            AppState.SetOwnerWindow(AppState.GetInstance().summaryReportWindow, System.Windows.Application.Current.MainWindow);
            // ShowDialog keeps this handler waiting until the report window is closed.
            AppState.GetInstance().summaryReportWindow.ShowDialog();

        }
        #endregion

        #region 退出

        private void bt_退出_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 根据选择的时间条件查询对应的统计(时间条件)
        private void bt_select_时间条件_Click(object sender, RoutedEventArgs e)
        {
            // Both dates must be filled in and the start must not be after the end.
            // Otherwise the grid is just rebound to the rows already loaded.
            if (this.TimeSelector.StartDatePicker.Text == string.Empty || this.TimeSelector.EndDatePicker.Text == string.Empty ||
                this.TimeSelector.StartDatePicker.SelectedDate.Value > this.TimeSelector.EndDatePicker.SelectedDate.Value)
            {
                this.autoText();
                return;
            }
            // The range query runs on either tab. Only on tab 1 is the choice recorded as 时间条件 for
            // the chart caption, so a range picked on another tab leaves lastQueryType at its
            // earlier value.
            this.query(this.TimeSelector.StartDatePicker.SelectedDate.Value, this.TimeSelector.EndDatePicker.SelectedDate.Value, OperatorComboBox.SelectedValue.ToString());
            if (MainTabs.SelectedIndex == 1)
            {
                this.lastQueryType = em_统计查询类别.时间条件;
                // TimeRange holds exactly two dates, start then end. showPeriod reads them by
                // index after casting back to List<DateTime>.
                TimeRange = new List<DateTime>
                {
                    this.TimeSelector.StartDatePicker.SelectedDate.Value,
                    this.TimeSelector.EndDatePicker.SelectedDate.Value
                };
                setEntryList();
            }
            // Grid totals are rebuilt from the newly loaded lists.
            autoText();
        }
        #endregion



        #region 优化时间显示
        /// <summary>
        /// Each branch loads data first and then records the type. If no header string matches,
        /// nothing is loaded and lastQueryType stays as it was, yet autoText still rebuilds the
        /// grid from the previous lists.
        /// </summary>
        private void mn_时段_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = sender as MenuItem;
            if (item.Header.ToString().Equals("本月"))
            {
                // 本月 and 上月 go through queryMonth, 所有 through queryAll, and the five day windows
                // through the day-window query with isInRange.
                queryMonth(em_统计查询类别.本月, OperatorComboBox.SelectedValue.ToString());
                this.lastQueryType = em_统计查询类别.本月;
            }
            else if (item.Header.ToString().Equals("三十天"))
            {
                query(em_统计查询类别.三十天, OperatorComboBox.SelectedValue.ToString());
                this.lastQueryType = em_统计查询类别.三十天;
            }
            else if (item.Header.ToString().Equals("今天"))
            {
                query(em_统计查询类别.今天, OperatorComboBox.SelectedValue.ToString());
                this.lastQueryType = em_统计查询类别.今天;
            }
            else if (item.Header.ToString().Equals("七天"))
            {
                query(em_统计查询类别.七天, OperatorComboBox.SelectedValue.ToString());
                this.lastQueryType = em_统计查询类别.七天;
            }
            else if (item.Header.ToString().Equals("前天"))
            {
                query(em_统计查询类别.前天, OperatorComboBox.SelectedValue.ToString());
                this.lastQueryType = em_统计查询类别.前天;
            }
            else if (item.Header.ToString().Equals("上月"))
            {
                queryMonth(em_统计查询类别.上月, OperatorComboBox.SelectedValue.ToString());
                this.lastQueryType = em_统计查询类别.上月;
            }
            else if (item.Header.ToString().Equals("昨天"))
            {
                query(em_统计查询类别.昨天, OperatorComboBox.SelectedValue.ToString());
                this.lastQueryType = em_统计查询类别.昨天;
            }
            else if (item.Header.ToString().Equals("所有"))
            {
                queryAll(OperatorComboBox.SelectedValue.ToString());
                this.lastQueryType = em_统计查询类别.所有;
            }
            autoText();

            // The chart is redrawn only while tab 1 is open. Otherwise it keeps its old bars until
            // the tab is entered, which triggers a 本月 reload.
            if (MainTabs.SelectedIndex == 1)
                setEntryList();
        }
        #endregion

        #endregion

        #region 统计数据业务逻辑

        private void autoText()
        {
            // Each call binds a newly built sum, so the print button always reads the totals from
            // the latest rebuild.
            this.ReportGrid.DataContext = buildSum();
        }
        #region 优化查询后的数据显示
        /// <summary>
        /// 优化查询后的数据显示
        /// </summary>
        private sum_统计 buildSum()
        {
            // Rebuilds the shared sum from whatever sales and recharges currently hold, so it must run
            // after a loader has filled both lists. Each total starts at zero when a list is
            // empty.
            sum = new sum_统计();
            sum.op_操作员 = OperatorComboBox.SelectedValue.ToString();
            sum.st_时间截 = dateString;
            sum.sell_储值卡消费 = sales.Sum(c => c.sl_储值卡支付);
            sum.sell_代金券消费 = sales.Sum(c => c.sl_代金券支付);
            sum.sell_现金消费 = sales.Sum(c => c.sl_现金支付);
            sum.sell_信用卡消费 = sales.Sum(c => c.sl_信用卡支付);
            // Count-card spending is summed and shown, but it is left out of 消费合计 below.
            sum.sell_计次卡消费 = sales.Sum(c => c.sl_计次消费小计);
            sum.sell_消费合计 = sum.sell_储值卡消费 + sum.sell_代金券消费 + sum.sell_现金消费 + sum.sell_信用卡消费;
            sum.rc_现金交费 = recharges.Sum(c => c.rc_现金支付);
            sum.rc_信用卡交费 = recharges.Sum(c => c.rc_信用卡支付);
            // 赠送金额 is reported but enters none of the totals.
            sum.rc_赠送金额 = recharges.Sum(c => c.rc_赠送金额);
            sum.rc_交费合计 = sum.rc_现金交费 + sum.rc_信用卡交费;
            // Cash income combines cash top-ups with cash sales. Card income on the next line
            // works the same way.
            sum.total_现金收入 = sum.rc_现金交费 + sum.sell_现金消费;
            sum.total_信用卡收入 = sum.rc_信用卡交费 + sum.sell_信用卡消费;
            // Example: cash top-ups 100 and card top-ups 50, and sales paid 30 stored-value, 20
            // cash, 10 card and 5 voucher. Then 消费合计 is 65, 交费合计 is 150 and 营业金额 is
            // 150+20+10+5=185. Stored-value spending and gifted amounts do not count toward 营业金额.
            sum.total_营业金额 = sum.rc_交费合计 + sum.sell_现金消费 + sum.sell_信用卡消费 + sum.sell_代金券消费;
            return sum;
        }
        #endregion
        #region 根据指定年月查询统计信息
        /// <summary>
        /// 根据指定年月查询统计信息
        /// </summary>
        private decimal? query(ym_年月 ym)
        {
            // Used only for chart bars. It filters the lists already loaded down to one year and
            // month and fills just the fields needed for 营业金额. It replaces the shared sum field,
            // while the object already bound to ReportGrid is a separate instance and stays
            // unchanged.
            sum = new sum_统计();
            sum.sell_储值卡消费 = sales.Where(c =>
            {
                int year = c.sl_消费时间.Year;
                // Year is compared before month, so month 3 of one year and month 3 of the next
                // year are separate groups.
                if (!year.Equals(ym.Year))
                    return false;
                int month = c.sl_消费时间.Month;
                return month.Equals(ym.month);
            }).Sum(c => c.sl_储值卡支付);
            sum.sell_代金券消费 = sales.Where(c =>
            {
                int year = c.sl_消费时间.Year;
                if (!year.Equals(ym.Year))
                    return false;
                int month = c.sl_消费时间.Month;
                return month.Equals(ym.month);
            }).Sum(c => c.sl_代金券支付);
            sum.sell_现金消费 = sales.Where(c =>
            {
                int year = c.sl_消费时间.Year;
                if (!year.Equals(ym.Year))
                    return false;
                int month = c.sl_消费时间.Month;
                return month.Equals(ym.month);
            }).Sum(c => c.sl_现金支付);
            sum.sell_信用卡消费 = sales.Where(c =>
            {
                int year = c.sl_消费时间.Year;
                if (!year.Equals(ym.Year))
                    return false;
                int month = c.sl_消费时间.Month;
                return month.Equals(ym.month);
            }).Sum(c => c.sl_信用卡支付);
            sum.sell_消费合计 = sum.sell_储值卡消费 + sum.sell_代金券消费 + sum.sell_现金消费 + sum.sell_信用卡消费;
            sum.rc_现金交费 = recharges.Where(c =>
            {
                int year = c.rc_充值日期.Year;
                if (!year.Equals(ym.Year))
                    return false;
                int month = c.rc_充值日期.Month;
                return month.Equals(ym.month);
            }).Sum(c => c.rc_现金支付);
            sum.rc_信用卡交费 = recharges.Where(c =>
            {
                int year = c.rc_充值日期.Year;
                if (!year.Equals(ym.Year))
                    return false;
                int month = c.rc_充值日期.Month;
                return month.Equals(ym.month);
            }).Sum(c => c.rc_信用卡支付);
            sum.rc_交费合计 = sum.rc_现金交费 + sum.rc_信用卡交费;
            sum.total_营业金额 = sum.rc_交费合计 + sum.sell_现金消费 + sum.sell_信用卡消费 + sum.sell_代金券消费;
            // Callers turn a null result into 0.
            return sum.total_营业金额;
        }
        #endregion
        #region 根据指定年月日查询统计信息
        /// <summary>
        /// 根据指定年月日查询统计信息
        /// </summary>
        private decimal? query(ym_年月日 ym)
        {
            // Same as the month overload with the day also compared, so a bar covers only the
            // sales and top-ups of that one calendar day.
            sum = new sum_统计();
            sum.sell_储值卡消费 = sales.Where(c =>
            {
                int year = c.sl_消费时间.Year;
                if (!year.Equals(ym.Year))
                    return false;
                int month = c.sl_消费时间.Month;
                if (!month.Equals(ym.month))
                    return false;
                int day = c.sl_消费时间.Day;
                return day.Equals(ym.Day);
            }).Sum(c => c.sl_储值卡支付);
            sum.sell_代金券消费 = sales.Where(c =>
            {
                int year = c.sl_消费时间.Year;
                if (!year.Equals(ym.Year))
                    return false;
                int month = c.sl_消费时间.Month;
                if (!month.Equals(ym.month))
                    return false;
                int day = c.sl_消费时间.Day;
                return day.Equals(ym.Day);
            }).Sum(c => c.sl_代金券支付);
            sum.sell_现金消费 = sales.Where(c =>
            {
                int year = c.sl_消费时间.Year;
                if (!year.Equals(ym.Year))
                    return false;
                var month = c.sl_消费时间.Month;
                if (!month.Equals(ym.month))
                    return false;
                var day = c.sl_消费时间.Day;
                return day.Equals(ym.Day);
            }).Sum(c => c.sl_现金支付);
            sum.sell_信用卡消费 = sales.Where(c =>
            {
                int year = c.sl_消费时间.Year;
                if (!year.Equals(ym.Year))
                    return false;
                int month = c.sl_消费时间.Month;
                if (!month.Equals(ym.month))
                    return false;
                int day = c.sl_消费时间.Day;
                return day.Equals(ym.Day);
            }).Sum(c => c.sl_信用卡支付);
            sum.sell_消费合计 = sum.sell_储值卡消费 + sum.sell_代金券消费 + sum.sell_现金消费 + sum.sell_信用卡消费;
            sum.rc_现金交费 = recharges.Where(c =>
            {
                int year = c.rc_充值日期.Year;
                if (!year.Equals(ym.Year))
                    return false;
                int month = c.rc_充值日期.Month;
                if (!month.Equals(ym.month))
                    return false;
                int day = c.rc_充值日期.Day;
                return day.Equals(ym.Day);
            }).Sum(c => c.rc_现金支付);
            sum.rc_信用卡交费 = recharges.Where(c =>
            {
                int year = c.rc_充值日期.Year;
                if (!year.Equals(ym.Year))
                    return false;
                int month = c.rc_充值日期.Month;
                if (!month.Equals(ym.month))
                    return false;
                int day = c.rc_充值日期.Day;
                return day.Equals(ym.Day);
            }).Sum(c => c.rc_信用卡支付);
            sum.rc_交费合计 = sum.rc_现金交费 + sum.rc_信用卡交费;
            sum.total_营业金额 = sum.rc_交费合计 + sum.sell_现金消费 + sum.sell_信用卡消费 + sum.sell_代金券消费;
            return sum.total_营业金额;
        }
        #endregion
        #region 主查询优化(按时间)
        /// <summary>
        /// 主查询优化(按时间)
        /// </summary>
        private void query(em_统计查询类别 type, string operatorName)
        {
            // Only the five day types set the label here. For any other type dateString keeps its
            // previous text, and isInRange lets no row through.
            if (type == em_统计查询类别.今天)
                dateString = DateTime.Now.ToShortDateString();
            else if (type == em_统计查询类别.七天)
                dateString = DateTime.Now.AddDays(-6).ToShortDateString() + "至" + DateTime.Now.ToShortDateString();
            else if (type == em_统计查询类别.前天)
                dateString = DateTime.Now.AddDays(-2).ToShortDateString();
            else if (type == em_统计查询类别.三十天)
                dateString = DateTime.Now.AddDays(-29).ToShortDateString() + "至" + DateTime.Now.ToShortDateString();
            else if (type == em_统计查询类别.昨天)
                dateString = DateTime.Now.AddDays(-1).ToShortDateString();

            // Both branches go through every row of the sell and recharge sets and keep those
            // isInRange accepts. The second branch also requires the row's operator name to equal
            // the chosen one.
            if (operatorName == "所有")
            {
                sales = new List<sellTable>();
                foreach (var sell in DatabaseHelper.GetContext().sellTableSet)
                {
                    // Subtracting dates rather than times gives whole days. A sale at 23:59
                    // yesterday gives 1 even when read at 00:01 today, and a row dated in the
                    // future gives a negative count that fits no window.
                    double days = (DateTime.Now.Date - sell.sl_消费时间.Date).TotalDays;
                    if (isInRange(type, days))
                        sales.Add(sell);
                }
                recharges = new List<rechargeTable>();
                foreach (var recharge in DatabaseHelper.GetContext().rechargeTableSet)
                {
                    double days = (DateTime.Now.Date - recharge.rc_充值日期.Date).TotalDays;
                    if (isInRange(type, days))
                        recharges.Add(recharge);
                }
            }
            else
            {
                sales = new List<sellTable>();
                foreach (var sell in DatabaseHelper.GetContext().sellTableSet)
                {
                    double days = (DateTime.Now.Date - sell.sl_消费时间.Date).TotalDays;
                    // The range test runs first, so operatorTable is read only for rows inside the
                    // window.
                    if (isInRange(type, days) && sell.operatorTable.ot_用户名.Equals(operatorName))
                        sales.Add(sell);
                }
                recharges = new List<rechargeTable>();
                foreach (var recharge in DatabaseHelper.GetContext().rechargeTableSet)
                {
                    double days = (DateTime.Now.Date - recharge.rc_充值日期.Date).TotalDays;
                    if (isInRange(type, days) && recharge.operatorTable.ot_用户名.Equals(operatorName))
                        recharges.Add(recharge);
                }
            }
        }

        /// <summary>
        /// 主查询优化(按时间条件): both dates are whole days, the end day included.
        /// </summary>
        private void query(DateTime from, DateTime to, string operatorName)
        {
            // Both bounds are compared by date alone, so times held by the pickers do not narrow
            // the range. A range from a day to itself covers that whole day.
            dateString = from.ToShortDateString() + "至" + to.ToShortDateString();
            load(d => d.Date >= from.Date && d.Date <= to.Date, operatorName);
        }

        /// <summary>
        /// 主查询优化(本月, 上月)
        /// </summary>
        private void queryMonth(em_统计查询类别 type, string operatorName)
        {
            // AddMonths handles the change of year, so in January 上月 is December of the previous
            // year. The filter compares only year and month, so the day AddMonths lands on has no
            // effect.
            DateTime month = type == em_统计查询类别.上月 ? DateTime.Now.AddMonths(-1) : DateTime.Now;
            dateString = month.Year + "年" + month.Month + "月";
            load(d => d.Year == month.Year && d.Month == month.Month, operatorName);
        }

        /// <summary>
        /// 主查询优化(所有)
        /// </summary>
        private void queryAll(string operatorName)
        {
            dateString = "所有";
            // Every row passes the period test, but the operator choice still applies.
            load(d => true, operatorName);
        }

        /// <summary>
        /// Fills sales and recharges as the day-window query does, with the period given as a test on
        /// the date.
        /// </summary>
        private void load(Func<DateTime, bool> inPeriod, string operatorName)
        {
            // The same 所有 sentinel as bindData's first item turns off operator matching, and in
            // that case operatorTable is never read.
            bool allOperators = operatorName == "所有";
            sales = new List<sellTable>();
            foreach (var sell in DatabaseHelper.GetContext().sellTableSet)
            {
                if (inPeriod(sell.sl_消费时间) && (allOperators || sell.operatorTable.ot_用户名.Equals(operatorName)))
                    sales.Add(sell);
            }
            recharges = new List<rechargeTable>();
            foreach (var recharge in DatabaseHelper.GetContext().rechargeTableSet)
            {
                if (inPeriod(recharge.rc_充值日期) && (allOperators || recharge.operatorTable.ot_用户名.Equals(operatorName)))
                    recharges.Add(recharge);
            }
        }

        /// <summary>
        /// Day windows count whole calendar days back from today, where 0 is today and 1 is
        /// yesterday. 七天 accepts 0 to 6, which is today plus six earlier days, and 三十天 accepts 0
        /// to 29. Any other type, including 本月, 上月, 所有 and 时间条件, matches nothing here.
        /// </summary>
        internal static bool isInRange(em_统计查询类别 type, double days)
        {
            return (type == em_统计查询类别.今天 && days >= 0 && days < 1)
                || (type == em_统计查询类别.昨天 && days >= 1 && days < 2)
                || (type == em_统计查询类别.前天 && days >= 2 && days < 3)
                || (type == em_统计查询类别.七天 && days >= 0 && days < 7)
                || (type == em_统计查询类别.三十天 && days >= 0 && days < 30);
        }
        #endregion
        #region 判断源

        /// <summary>
        /// Start and end of the last range recorded on tab 1, stored as an object holding a
        /// List&lt;DateTime&gt;. showPeriod reads it only when lastQueryType is 时间条件.
        /// </summary>
        private object timeRange;
        private object TimeRange
        {
            get { return timeRange; }
            set { timeRange = value; }
        }
        #endregion
        #region 报表条件查询信息

        private void cbb_统计_类型_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing the grouping redraws the chart from the lists already loaded, with no new
            // database read.
            setEntryList();
        }

        private void setEntryList()
        {
            // Index 0 groups by month and index 1 by day. Any other index leaves the bars as they
            // were but still updates the caption.
            if (StatTypeComboBox.SelectedIndex == 0)
            {
                bindChart(getMonthList());
                ReportChart.Title = "按月统计";
            }
            else if (StatTypeComboBox.SelectedIndex == 1)
            {
                bindChart(getDayList());
                ReportChart.Title = "按天统计";
            }
            // TimeRange is passed only for a date range, so an old range is never shown under a
            // menu period.
            if (lastQueryType != em_统计查询类别.时间条件)
            {
                showPeriod(lastQueryType, null);
                return;
            }
            showPeriod(lastQueryType, TimeRange);
        }
        #region 报表呈现数据
        private void bindChart(List<KeyValuePair<string, decimal>> data)
        {
            ColumnSeries.ItemsSource = null;
            ColumnSeries.ItemsSource = data;
        }
        #endregion
        #region 呈现图表条件数据
        private void showPeriod(em_统计查询类别 type, object range)
        {
            // A 时间条件 call with a null range falls through the checks below, none of which match
            // it, so the caption stays unchanged.
            if (type == em_统计查询类别.时间条件 && range != null)
            {
                List<DateTime> dtis = (List<DateTime>)range;

                // The month caption shows only the year and month of each end, so a range inside
                // one month reads as that month to itself.
                if (StatTypeComboBox.SelectedIndex == 0)
                    PeriodTitleText.Text = dtis[0].Date.Year + "年" + dtis[0].Date.Month + "月至" + dtis[1].Date.Year + "年" + dtis[1].Date.Month + "月";
                else if (StatTypeComboBox.SelectedIndex == 1)
                    PeriodTitleText.Text = dtis[0].Date.ToShortDateString() + "至" + dtis[1].Date.ToShortDateString();
                return;
            }
            if (type.Equals(em_统计查询类别.今天))
            {
                // Each day period passes showDaysPeriod the number of days to step back from now.
                showDaysPeriod(0);
                return;
            }
            if (type.Equals(em_统计查询类别.昨天))
            {
                showDaysPeriod(1);
                return;
            }
            if (type.Equals(em_统计查询类别.前天))
            {
                showDaysPeriod(2);
                return;
            }
            if (type.Equals(em_统计查询类别.七天))
            {
                showDaysPeriod(7);
                return;
            }
            if (type.Equals(em_统计查询类别.三十天))
            {
                showDaysPeriod(30);
                return;
            }
            if (type.Equals(em_统计查询类别.上月))
            {
                // 上月 and 本月 show the same caption for both chart types.
                DateTime lastMonth = DateTime.Now.AddMonths(-1);
                if (StatTypeComboBox.SelectedIndex == 0)
                {
                    PeriodTitleText.Text = lastMonth.Year + "年" + lastMonth.Month + "月";
                }
                else if (StatTypeComboBox.SelectedIndex == 1)
                {
                    PeriodTitleText.Text = lastMonth.Year + "年" + lastMonth.Month + "月";
                }
                return;
            }
            if (type.Equals(em_统计查询类别.本月))
            {
                if (StatTypeComboBox.SelectedIndex == 0)
                {
                    PeriodTitleText.Text = DateTime.Now.Date.Year + "年" + DateTime.Now.Month + "月";
                }
                else if (StatTypeComboBox.SelectedIndex == 1)
                {
                    PeriodTitleText.Text = DateTime.Now.Date.Year + "年" + DateTime.Now.Month + "月";
                }
                return;
            }
            if (type.Equals(em_统计查询类别.所有))
            {
                // The 所有 captions come from decoder calls rather than literal text.
                if (StatTypeComboBox.SelectedIndex == 0)
                    PeriodTitleText.Text = lanvalin.ui.vip_Mg.StringDecoder.Decode(1250637036);
                else if (StatTypeComboBox.SelectedIndex == 1)
                    PeriodTitleText.Text = lanvalin.ui.login.StringDecoder.DecodeString(1250636955);
                return;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="days">天数</param>
        private void showDaysPeriod(int days)
        {
            // Whole days are subtracted from the current time. For example, 0 puts today's date on
            // both sides, and index 0 adds the (本月) suffix.
            DateTime time = DateTime.Now.Subtract(new TimeSpan(days, 0, 0, 0));
            if (StatTypeComboBox.SelectedIndex == 0)
                PeriodTitleText.Text = time.Date.ToShortDateString() + "至" + DateTime.Now.ToShortDateString() + "(本月)";
            else if (StatTypeComboBox.SelectedIndex == 1)
                PeriodTitleText.Text = time.Date.ToShortDateString() + "至" + DateTime.Now.ToShortDateString();
        }
        #endregion
        #region 查询近设时间的统计信息(每日)
        private List<KeyValuePair<string, decimal>> getDayList()
        {
            List<KeyValuePair<string, decimal>> ret = new List<KeyValuePair<string, decimal>>();
            List<ym_年月日> mon = new List<ym_年月日>();
            // Day keys come only from sale dates. A day with top-ups but no sales gets no bar,
            // although its top-ups still count on any day that does appear. Bars follow the order
            // of sales, with no sorting.
            foreach (var sell in sales)
            {
                ym_年月日 ym_date = new ym_年月日() { Year = sell.sl_消费时间.Year, month = sell.sl_消费时间.Month, Day = sell.sl_消费时间.Day };
                // A day is added only the first time it appears, so each date is listed once.
                if (mon.Where(d => d.Year == ym_date.Year && d.month == ym_date.month && d.Day == ym_date.Day).Count() == 0)
                    mon.Add(ym_date);
            }
            foreach (ym_年月日 my_ts in mon)
                ret.Add(new KeyValuePair<string, decimal>(my_ts.Year + "年" + my_ts.month + "月" + my_ts.Day, query(my_ts) ?? 0));
            return ret;
        }
        #endregion
        #region 查询近设时间的统计信息(每月)
        /// <summary>
        /// Builds one bar per distinct sale month, each valued by the month overload of query over
        /// the loaded lists.
        /// </summary>
        private List<KeyValuePair<string, decimal>> getMonthList()
        {
            List<KeyValuePair<string, decimal>> ret = new List<KeyValuePair<string, decimal>>();
            List<ym_年月> mon = new List<ym_年月>();
            foreach (var sell in sales)
            {
                ym_年月 ym_date = new ym_年月() { Year = sell.sl_消费时间.Year, month = sell.sl_消费时间.Month };
                // A month is added only the first time it appears. A month with top-ups but no
                // sales gets no bar.
                if (mon.Where(d => d.Year == ym_date.Year && d.month == ym_date.month).Count() == 0)
                    mon.Add(ym_date);
            }
            foreach (ym_年月 my_ts in mon)
                ret.Add(new KeyValuePair<string, decimal>(my_ts.Year + "年" + my_ts.month, query(my_ts) ?? 0));
            return ret;
        }
        #endregion

        #endregion
        #endregion



    }
}
