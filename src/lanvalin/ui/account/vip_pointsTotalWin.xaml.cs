/*
 * Shows point-exchange records of one exchange type in a data grid, together with a row count and
 * a sum of points deducted. Each loader queries that type's records from the database context,
 * filters them in memory by a date rule, stores the result in lst_积分兑换 and binds it to the grid.
 * The load, menu and date-range handlers pick a loader, then call fun_clear or fun_统计 to reset the
 * search box and recompute the totals from the grid's current rows. Search filters the stored list
 * rather than the database, so it only narrows the most recent load.
 */
#pragma warning disable 1591

using System.Linq;

namespace lanvalin.ui.account {
    
    
    /// <summary>
    /// vip_pointsTotalWin
    /// </summary>
    public partial class vip_pointsTotalWin : System.Windows.Window {
        /// <summary>
        /// Holds the rows from the most recent load. Every loader replaces it with a new list.
        /// fun_find filters it, and printing takes its earliest and latest exchange times for the
        /// report's date range.
        /// </summary>
        private System.Collections.Generic.List<pointsTable> lst_积分兑换;

        /// <summary>
        /// Loads every record of the exchange type with no date filter.
        /// </summary>
        private void fun_积分兑换(System.Windows.Controls.DataGrid datagrid, em_统计动作 统计动作) {
            this.lst_积分兑换 = new System.Collections.Generic.List<pointsTable>();
            string 兑换类型 = lanvalin.ui.login.StringDecoder.DecodeString(1250637010);
            var Query = from 积分兑换 in Common.DatabaseHelper.GetContext().pointsTableSet
                        where 积分兑换.pt_兑换类型.Equals(兑换类型)
                        select 积分兑换;
            foreach (var 积分兑换 in Query) {
                this.lst_积分兑换.Add(积分兑换);
            }
            datagrid.ItemsSource = this.lst_积分兑换;
        }
        
        /// <summary>
        /// Keeps records from the current calendar month or the previous one, matching on year and
        /// month only. Enum values other than 本月 and 上月 add no rows, which leaves an empty grid.
        /// </summary>
        private void fun_积分兑换(em_统计查询类别 em_统计查询类别, em_统计动作 统计动作, System.Windows.Controls.DataGrid datagrid) {
            this.lst_积分兑换 = new System.Collections.Generic.List<pointsTable>();
            string 兑换类型 = Lookup.StringResolver.GetString(1250637008);
            var query = from 积分兑换 in Common.DatabaseHelper.GetContext().pointsTableSet
                        where 积分兑换.pt_兑换类型.Equals(兑换类型)
                        select 积分兑换;
            System.DateTime date_day = System.DateTime.Now.Date;
            // AddMonths handles the year boundary. On 15 January, last_month is 15 December of the
            // previous year, so the year test below still matches December records.
            System.DateTime last_month = date_day.AddMonths(-1);
            foreach (var 积分兑换 in query) {
                switch (em_统计查询类别) {
                    case em_统计查询类别.本月:
                        if (积分兑换.pt_兑换时间.Year.Equals(date_day.Year) && 积分兑换.pt_兑换时间.Month.Equals(date_day.Month)) {
                            this.lst_积分兑换.Add(积分兑换);
                        }
                        break;
                    case em_统计查询类别.上月:
                        if (积分兑换.pt_兑换时间.Year.Equals(last_month.Year) && 积分兑换.pt_兑换时间.Month.Equals(last_month.Month)) {
                            this.lst_积分兑换.Add(积分兑换);
                        }
                        break;
                }

            }
            datagrid.ItemsSource = this.lst_积分兑换;
        }
        
        /// <summary>
        /// Keeps records whose age in whole days falls in a fixed window. Enum values that have no
        /// case below add no rows.
        /// </summary>
        private void fun_积分兑换_day(em_统计查询类别 em_统计查询类别, em_统计动作 统计动作, System.Windows.Controls.DataGrid datagrid) {
            this.lst_积分兑换 = new System.Collections.Generic.List<pointsTable>();
            string 兑换类型 = lanvalin.reports.StringDecoder.DecryptString(1250637009);
            var query = from 积分兑换 in Common.DatabaseHelper.GetContext().pointsTableSet
                        where 积分兑换.pt_兑换类型.Equals(兑换类型)
                        select 积分兑换;
            foreach (var 积分兑换 in query) {
                System.DateTime date_day = System.DateTime.Now.Date;
                // Both sides are midnight dates, so dy is a whole number of days. For example,
                // with today the 10th, a record at 23:00 on the 8th gives dy = 2 and lands under
                // 前天. A record dated in the future gives a negative dy, and every case excludes
                // it.
                double dy = (date_day - 积分兑换.pt_兑换时间.Date).TotalDays;
                switch (em_统计查询类别) {
                    case em_统计查询类别.今天:
                        if (dy >= 0) {
                            if (dy < 1) {
                                this.lst_积分兑换.Add(积分兑换);
                            }
                        }
                        break;
                    case em_统计查询类别.昨天:
                        if (dy >= 1) {
                            if (dy < 2) {
                                this.lst_积分兑换.Add(积分兑换);
                            }
                        }
                        break;
                    case em_统计查询类别.前天:
                        if (dy >= 2) {
                            if (dy < 3) {
                                this.lst_积分兑换.Add(积分兑换);
                            }
                        }
                        break;
                    case em_统计查询类别.七天:
                        if (dy >= 0) {
                            // Keeps ages 0 to 6, so seven calendar days counting today.
                            if (dy < 7) {
                                this.lst_积分兑换.Add(积分兑换);
                            }
                        }
                        break;
                    case em_统计查询类别.三十天:
                        if (dy >= 0) {
                            // Keeps ages 0 to 29, so 30 calendar days counting today.
                            if (dy < 30) {
                                this.lst_积分兑换.Add(积分兑换);
                            }
                        }
                        break;
                }

            }
            datagrid.ItemsSource = this.lst_积分兑换;
        }
        
        /// <summary>
        /// Keeps records whose exchange date lies between the two dates, inclusive at both ends.
        /// </summary>
        private void fun_积分兑换(System.DateTime BeginTime, System.DateTime EndTime, em_统计动作 统计动作, System.Windows.Controls.DataGrid datagrid) {
            this.lst_积分兑换 = new System.Collections.Generic.List<pointsTable>();
            string 兑换类型 = lanvalin.ui.vip_Mg.StringDecoder.Decode(1250637008);
            var query = from 积分兑换 in Common.DatabaseHelper.GetContext().pointsTableSet
                        where 积分兑换.pt_兑换类型.Equals(兑换类型)
                        select 积分兑换;
            foreach (var 积分兑换 in query) {
                // Only dates are compared, so times are ignored. With a begin of the 1st and an
                // end of the 3rd, a record at 18:00 on the 3rd is still kept.
                if (积分兑换.pt_兑换时间.Date >= BeginTime.Date) {
                    if (积分兑换.pt_兑换时间.Date <= EndTime.Date) {
                        this.lst_积分兑换.Add(积分兑换);
                    }
                }
            }
            datagrid.ItemsSource = this.lst_积分兑换;
        }
        
        public vip_pointsTotalWin() {
            this.InitializeComponent();
            // All eight period menu items share one handler, which tells them apart by their
            // header text.
            this.Loaded += new System.Windows.RoutedEventHandler(this.vip_pointsTotalWin_Loaded);
            this.PeriodMenuItem2.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.PeriodMenuItem5.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.PeriodMenuItem7.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.PeriodMenuItem4.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.PeriodMenuItem3.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.PeriodMenuItem6.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.PeriodMenuItem1.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.PeriodMenuItem8.Click += new System.Windows.RoutedEventHandler(this.mn_时段_Click);
            this.dateRangeSelector.ConfirmButton.Click += new System.Windows.RoutedEventHandler(this.bt_select_时间条件_Click);
            this.searchButton.Click += new System.Windows.RoutedEventHandler(this.bt_编号或姓名_Click);
            this.searchTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(this.tb_编号或姓名_KeyDown);
            this.exitButton.Click += new System.Windows.RoutedEventHandler(this.bt_退出_Click);
            this.printButton.Click += new System.Windows.RoutedEventHandler(this.bt_打印_Click);
        }
        
        /// <summary>
        /// The window opens on today's records with the search box focused and the totals filled
        /// in.
        /// </summary>
        private void vip_pointsTotalWin_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            this.fun_积分兑换_day(em_统计查询类别.今天, em_统计动作.明细, this.recordsGrid);
            this.searchTextBox.Focus();
            fun_统计();
        }
        
        private void bt_打印_Click(object sender, System.Windows.RoutedEventArgs e) {
            // Printing happens only when the grid shows at least one row.
            if (this.recordsGrid.Items.Count > 0) {
                Common.AppState.GetInstance().memberPointExchangeReportWindow = new lanvalin.reports.rp_会员积分兑换Win();
                System.Collections.Generic.List<pointsTable> lpt = new System.Collections.Generic.List<pointsTable>();
                // Copies the grid's current rows, so a search-filtered view prints only the
                // matching records.
                foreach (object o in this.recordsGrid.Items) {
                    lpt.Add(o as pointsTable);
                }
                // The report title range runs from the earliest to the latest exchange time in the
                // whole loaded list, joined by a resolved separator string. It does not use the
                // filtered rows.
                Common.AppState.GetInstance().memberPointExchangeReportWindow.FillReport(lpt, this.lst_积分兑换.Min(积分兑换 => 积分兑换.pt_兑换时间).ToShortDateString() + lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637010) + this.lst_积分兑换.Max(积分兑换 => 积分兑换.pt_兑换时间).ToShortDateString());
                // The report window is owned by the application's main window and shown modally,
                // so this handler waits until it closes. The new instance is also kept in the
                // shared AppState.
                Common.AppState.SetOwnerWindow(Common.AppState.GetInstance().memberPointExchangeReportWindow, System.Windows.Application.Current.MainWindow);
                Common.AppState.GetInstance().memberPointExchangeReportWindow.ShowDialog();
            }
        }
        
        private void bt_退出_Click(object sender, System.Windows.RoutedEventArgs e) { 
             this.Close();
        }
        
        private void tb_编号或姓名_KeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
            if (e.Key == System.Windows.Input.Key.Return) {
                this.fun_find();
            }
        }
        
        private void bt_编号或姓名_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.fun_find();
        }
        
        private void bt_select_时间条件_Click(object sender, System.Windows.RoutedEventArgs e) {
            // Both date pickers must show text before any reload happens.
            if (this.dateRangeSelector.StartDatePicker.Text != string.Empty && this.dateRangeSelector.EndDatePicker.Text != string.Empty) {
                // A start later than the end leaves the grid as it was; a start equal to the end
                // shows that one day. The counters are still refreshed below.
                if (this.dateRangeSelector.StartDatePicker.SelectedDate.Value <= this.dateRangeSelector.EndDatePicker.SelectedDate.Value) {
                    this.fun_积分兑换(this.dateRangeSelector.StartDatePicker.SelectedDate.Value, this.dateRangeSelector.EndDatePicker.SelectedDate.Value, em_统计动作.明细, this.recordsGrid);
                }
            }
            // This runs even when no reload happened, so the search text is always cleared and the
            // counters recomputed.
            this.fun_clear();
        }
        
        private void mn_时段_Click(object sender, System.Windows.RoutedEventArgs e) {
            System.Windows.Controls.MenuItem mn = sender as System.Windows.Controls.MenuItem;
            // The clicked item is identified by comparing its header with resolved strings. A
            // header that matches none of them leaves the grid unchanged, but fun_clear still
            // runs.
            if (mn.Header.ToString().Equals(lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637011))) {
                this.fun_积分兑换(em_统计查询类别.本月, em_统计动作.明细, this.recordsGrid);
            } else if (mn.Header.ToString().Equals(lanvalin.ui.login.StringDecoder.DecodeString(1250637012))) {
                this.fun_积分兑换_day(em_统计查询类别.今天, em_统计动作.明细, this.recordsGrid);
            } else if (mn.Header.ToString().Equals(lanvalin.ui.vip_Sell.SellStrings.GetString(1250637009))) {
                this.fun_积分兑换_day(em_统计查询类别.七天, em_统计动作.明细, this.recordsGrid);
            } else if (mn.Header.ToString().Equals(Lookup.StringResolver.GetString(1250637010))) {
                this.fun_积分兑换_day(em_统计查询类别.前天, em_统计动作.明细, this.recordsGrid);
            } else if (mn.Header.ToString().Equals(lanvalin.ui.vip_recharge.StringDecoder.Decode(1250637009))) {
                this.fun_积分兑换_day(em_统计查询类别.三十天, em_统计动作.明细, this.recordsGrid);
            } else if (mn.Header.ToString().Equals(lanvalin.reports.StringDecoder.DecryptString(1250637010))) {
                this.fun_积分兑换(em_统计查询类别.上月, em_统计动作.明细, this.recordsGrid);
            } else if (mn.Header.ToString().Equals(lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637012))) {
                this.fun_积分兑换(this.recordsGrid, em_统计动作.明细);
            } else if (mn.Header.ToString().Equals(lanvalin.ui.vip_Sell.SellStrings.GetString(1250637010))) {
                this.fun_积分兑换_day(em_统计查询类别.昨天, em_统计动作.明细, this.recordsGrid);
            }
            // A new load replaces the data any earlier search was filtering, so the search text is
            // cleared to match.
            this.fun_clear();
        }
        /// <summary>
        /// An empty search box does nothing, so the grid keeps whatever it showed before.
        /// </summary>
        private void fun_find() {
            if (this.searchTextBox.Text != string.Empty) {
                // The filter always starts from the full last load, not the current grid, so each
                // search replaces the previous one instead of narrowing it. String.Contains is
                // ordinal and case-sensitive. The query is deferred and reruns over lst_积分兑换
                // whenever the grid enumerates it.
                this.recordsGrid.ItemsSource = (from 积分兑换 in this.lst_积分兑换
                                            where
                                                (积分兑换.vip_UserTable.vip_会员编号.Contains(this.searchTextBox.Text) || 积分兑换.vip_UserTable.vip_姓名.Contains(this.searchTextBox.Text))
                                            select 积分兑换);
                // Focusing and selecting the text lets the next typed search overwrite it
                // directly.
                this.searchTextBox.Focus();
                this.searchTextBox.SelectAll();
                fun_统计();
            }
        }
        
        private void fun_clear() {
            this.searchTextBox.Text = string.Empty;
            this.searchTextBox.Focus();
            fun_统计();
        }
        
        private void fun_统计() {
            // Counts the grid's visible items, so after a search the count reflects only the
            // matches.
            this.countLabel.Text = lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637013) + this.recordsGrid.Items.Count.ToString();
            // Starting at 0 rather than null means an empty grid shows "0". Rows whose deduction
            // is null are skipped, so they add nothing to the sum.
            int? income = 0;
            foreach (pointsTable pt in recordsGrid.Items) {
                if (pt.pt_积分减少.HasValue) {
                    income += pt.pt_积分减少.Value;
                }
            }
            this.totalText.Text = income.ToString();
        }
    }
}

#pragma warning restore 1591
