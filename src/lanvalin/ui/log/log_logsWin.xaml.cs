/*
 * Shows log entries from the database context in a data grid and lets the user narrow them by
 * period, date range or keyword, or delete selected rows. Each loader reads the whole logTableSet,
 * keeps the matching entries in logTable_list and binds that list to the grid, so the list always
 * holds the last loaded set. Keyword search filters only that set without reloading from the
 * database. Deletion removes rows from it once the service reports success. On opening, the window
 * loads the current month through the same handler the period menu uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Windows.Input;
using Common;
using lanvalin.ui.log;

namespace lanvalin.ui.log
{
    /// <summary>
    /// log_logsWin.xaml 的交互逻辑
    /// </summary>
    public partial class log_logsWin : Window
    {
        /// <summary>
        /// Holds the entries of the last period or range loaded. 查询 filters this list and
        /// bt_delLogs_Click removes deleted entries from it, so both act on the current load rather
        /// than the whole table.
        /// </summary>
        private List<logTable> logTable_list;

        public log_logsWin()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(log_logsWin_Loaded);
            // All period menu items share one handler, which picks the period from the item's
            // header text, not from which item raised the event.
            this.MenuItemToday.Click += new RoutedEventHandler(mn_时段_Click);
            this.MenuItemThisMonth.Click += new RoutedEventHandler(mn_时段_Click);
            this.MenuItemDayBeforeYesterday.Click += new RoutedEventHandler(mn_时段_Click);
            this.MenuItemLastMonth.Click += new RoutedEventHandler(mn_时段_Click);
            this.MenuItemLast30Days.Click += new RoutedEventHandler(mn_时段_Click);
            this.MenuItemYesterday.Click += new RoutedEventHandler(mn_时段_Click);
            this.MenuItemLast7Days.Click += new RoutedEventHandler(mn_时段_Click);
            this.MenuItemAll.Click += new RoutedEventHandler(mn_时段_Click);

            this.ut_selectTheTime.ConfirmButton.Click += new RoutedEventHandler(bt_select_时间条件_Click);
            this.bt_查询.Click += new RoutedEventHandler(bt_查询_Click);
            this.tb_查询_关键字.KeyDown += new KeyEventHandler(tb_查询_关键字_KeyDown);
            this.bt_delLogs.Click += new RoutedEventHandler(bt_delLogs_Click);
            this.bt_exit.Click += new RoutedEventHandler(bt_exit_Click);
        }
        //基本信息进行展示
        private void _loadLogs(System.Windows.Controls.DataGrid dg)
        {
            // A fresh list is built so no entries from an earlier period remain, and every row of
            // logTableSet is added unfiltered.
            this.logTable_list = new List<logTable>();
            foreach (logTable d in DatabaseHelper.GetContext().logTableSet)
            {
                this.logTable_list.Add(d);
            }
            dg.ItemsSource = this.logTable_list;
        }

        private void _loadLogs(em_统计查询类别 queryType, System.Windows.Controls.DataGrid dg)
        {
            // Only 本月 and 上月 are handled here, and any other category adds nothing and leaves the
            // grid empty. _lastMonth is today minus one month, so in January it falls in December,
            // and its Year check then matches the previous year.
            DateTime _now = DateTime.Now.Date;
            DateTime _lastMonth = _now.AddMonths(-1);
            this.logTable_list = new List<logTable>();
            foreach (logTable log in DatabaseHelper.GetContext().logTableSet)
            {
                if (queryType == em_统计查询类别.本月)
                {
                    if (log.lg_操作日期.Year.Equals(_now.Year))
                    {
                        if (log.lg_操作日期.Month.Equals(_now.Month))
                        { logTable_list.Add(log); }
                    }
                    continue;
                }
                if (queryType == em_统计查询类别.上月)
                {
                    if (log.lg_操作日期.Year.Equals(_lastMonth.Year))
                    {
                        if (log.lg_操作日期.Month.Equals(_lastMonth.Month))
                        { logTable_list.Add(log); }
                    }
                    continue;
                }
            }
            dg.ItemsSource = this.logTable_list;
        }

        private void _loadLogsByDay(em_统计查询类别 queryType, System.Windows.Controls.DataGrid dg)
        {
            this.logTable_list = new List<logTable>();
            double _day;
            foreach (logTable log in DatabaseHelper.GetContext().logTableSet)
            {
                // Both dates are cut to midnight, so _day is a whole number of calendar days: a
                // log from earlier today gives 0 and one from yesterday gives 1. Log dates after
                // today give negative values and fall outside every case.
                _day = (DateTime.Now.Date - log.lg_操作日期.Date).TotalDays;

                if (queryType == em_统计查询类别.今天)
                {
                    if (_day >= 0 && _day < 1) { logTable_list.Add(log); }
                }
                else if (queryType == em_统计查询类别.昨天)
                {
                    if (_day >= 1 && _day < 2) { logTable_list.Add(log); }
                }
                else if (queryType == em_统计查询类别.前天)
                {
                    if (_day >= 2 && _day < 3) { logTable_list.Add(log); }
                }
                else if (queryType == em_统计查询类别.七天)
                {
                    // Accepts day differences 0 to 6, which is today and the six days before it.
                    if (_day >= 0 && _day < 7) { logTable_list.Add(log); }
                }
                else if (queryType == em_统计查询类别.三十天)
                {
                    // Accepts day differences 0 to 29, which is today and the 29 days before it.
                    if (_day >= 0 && _day < 30) { logTable_list.Add(log); }
                }
            }
            dg.ItemsSource = this.logTable_list;
        }
        /// <summary>
        /// 查询指定日期范围内的数据。
        /// </summary>
        /// <param name="dt_from">起始时间</param>
        /// <param name="dt_to">结束时间</param>
        private void _loadLogs(DateTime dt_from, DateTime dt_to, System.Windows.Controls.DataGrid dg)
        {
            DateTime time;
            this.logTable_list = new List<logTable>();
            foreach (logTable log in DatabaseHelper.GetContext().logTableSet)
            {
                time = log.lg_操作日期;
                // Time of day is dropped from the log date and both bounds, so whole days are
                // included at both ends: a range from the 3rd to the 5th keeps entries at any time
                // on the 3rd, 4th and 5th. Entries before dt_from are skipped by falling through
                // the loop.
                if (time.Date >= dt_from.Date)
                {
                    if (!(time.Date <= dt_to.Date))
                    { continue; }

                    this.logTable_list.Add(log);
                    continue;
                }
            }
            dg.ItemsSource = this.logTable_list;
        }




        /// <summary>
        /// 删除数据
        /// </summary>
        private void bt_delLogs_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens without a selection, or if the user cancels the confirmation.
            if (this.dg_日志显示.SelectedItems.Count <= 0)
            { return; }
            if (!MessageBox.Show("确定要删除选中的项目吗？", "小贴士", MessageBoxButton.OKCancel, MessageBoxImage.Question).Equals(MessageBoxResult.OK))
            { return; }

            List<logTable> list = new List<logTable>();
            // Only the selected rows are collected.
            foreach (object item in this.dg_日志显示.SelectedItems)
            { list.Add(item as logTable); }

            // The keyword is passed along with the rows. On success the deleted entries leave
            // logTable_list and the grid shows the rest of it.
            if (LogService.GetInstance().DeleteLogRange(list, tb_查询_关键字.Text))
            {
                this.logTable_list.RemoveAll(list.Contains);
                // The list does not notify the grid of changes, so ItemsSource is cleared and set
                // again to force a redraw. This also drops any keyword filter that was shown
                // before the deletion.
                this.dg_日志显示.ItemsSource = null;
                this.dg_日志显示.ItemsSource = this.logTable_list;
            }
        }

        #region 操作按钮
        private void bt_exit_Click(object sender, RoutedEventArgs e)
        { Close(); }

        private void tb_查询_关键字_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return starts the search.
            if (e.Key == Key.Return)
            { this.查询(); }
        }

        private void bt_查询_Click(object sender, RoutedEventArgs e)
        { this.查询(); }

        private void 查询()
        {
            // An empty keyword leaves the grid as it is and does not restore the unfiltered list.
            // Matching uses string.Contains, which is case-sensitive, on the operator, summary and
            // content fields. The Where result is lazy, so it is evaluated against logTable_list
            // and the current text box content whenever the grid enumerates it.
            if (this.tb_查询_关键字.Text != string.Empty)
            {
                this.dg_日志显示.ItemsSource = this.logTable_list.
                    Where(
                    d => d.lg_操作员.Contains(this.tb_查询_关键字.Text) ||
                        d.lg_操作摘要.Contains(this.tb_查询_关键字.Text) ||
                        d.lg_操作内容.Contains(this.tb_查询_关键字.Text)
                    );
            }
        }
        private void bt_select_时间条件_Click(object sender, RoutedEventArgs e)
        {
            // Both pickers must show a date before their SelectedDate values are read.
            if (this.ut_selectTheTime.StartDatePicker.Text != string.Empty &&
                this.ut_selectTheTime.EndDatePicker.Text != string.Empty)
            {
                // The start date must not be after the end date. Picking the same day for both
                // shows that day.
                if (this.ut_selectTheTime.StartDatePicker.SelectedDate.Value <= this.ut_selectTheTime.EndDatePicker.SelectedDate.Value)
                {
                    this._loadLogs(this.ut_selectTheTime.StartDatePicker.SelectedDate.Value,
                        this.ut_selectTheTime.EndDatePicker.SelectedDate.Value, this.dg_日志显示);
                }
            }
        }




        #endregion

        private void log_logsWin_Loaded(object sender, RoutedEventArgs e)
        {
            // Passing MenuItemThisMonth makes the window open on the current month, and the
            // handler does not use the null event args.
            this.mn_时段_Click(this.MenuItemThisMonth, null);
        }

        private void mn_时段_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mn = sender as MenuItem;
            // The header text is compared with fixed strings, so a header that matches none of
            // them changes nothing. Whole-month cases go to the month loader, single-day and
            // rolling-day cases go to _loadLogsByDay, and 全部 goes to the unfiltered loader.
            if (mn.Header.ToString().Equals("本月"))
            { this._loadLogs(em_统计查询类别.本月, this.dg_日志显示); }
            else if (mn.Header.ToString().Equals("今天"))
            { this._loadLogsByDay(em_统计查询类别.今天, this.dg_日志显示); }
            else if (mn.Header.ToString().Equals("七天"))
            { this._loadLogsByDay(em_统计查询类别.七天, this.dg_日志显示); }
            else if (mn.Header.ToString().Equals("前天"))
            { this._loadLogsByDay(em_统计查询类别.前天, this.dg_日志显示); }
            else if (mn.Header.ToString().Equals("三十天"))
            { this._loadLogsByDay(em_统计查询类别.三十天, this.dg_日志显示); }
            else if (mn.Header.ToString().Equals("上月"))
            { this._loadLogs(em_统计查询类别.上月, this.dg_日志显示); }
            else if (mn.Header.ToString().Equals("全部"))
            { this._loadLogs(this.dg_日志显示); }
            else if (mn.Header.ToString().Equals("昨天"))
            { this._loadLogsByDay(em_统计查询类别.昨天, this.dg_日志显示); }
        }


    }
}
