/*
 * Builds a count-based consumption order for one member. The constructor creates an empty
 * sellTable, binds it to the form and wires the handlers; SetUser must then supply the member,
 * because searching and saving both read it. Pressing Enter in the search box adds an exact
 * product-code or name match, or raises its count. Without a match, the sell_select_cpd overlay
 * opens instead, and only one overlay can exist until ClearSelector resets the field. Saving sums
 * the detail counts, stores the order through MemberRepository, marks the window as saved and
 * closes it, with F5 and F4 mirroring save and exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using lanvalin.ui.setting;
using lanvalin.reports;
using lanvalin.ui.vip_recharge;
using Common;

namespace lanvalin.ui.vip_Sell
{
    /// <summary>
    /// sell_ctOrderWin.xaml 的交互逻辑
    /// </summary>
    public partial class sell_ctOrderWin : Window
    {
        public sell_ctOrderWin()
        {
            InitializeComponent();

            // The order must exist before the next lines set its time and zero points and bind it
            // to sellGrid.
            this.SetSell(new sellTable());
            this.GetSell().sl_消费时间 = DateTime.Now;
            this.GetSell().sl_本次积分 = 0;
            this.sellGrid.DataContext = this.GetSell();
            this.searchBox.PreviewKeyDown += new KeyEventHandler(tb_select_编号或名称_PreviewKeyDown);
            this.KeyDown += new KeyEventHandler(sell_ctOrderWin_KeyDown);
            this.sellDetailsGrid.SelectionChanged += new SelectionChangedEventHandler(dg_SellDetails_SelectionChanged);

            // Focus starts in the search box so an Enter press can add a product straight away.
            this.searchBox.Focus();

            this.quantityBox.LostFocus += new RoutedEventHandler(tb_数量_LostFocus);
            this.saveButton.Click += new RoutedEventHandler(bt_保存_Click);
            this.exitButton.Click += new RoutedEventHandler(bt_退出_Click);
            this.searchButton.Click += new RoutedEventHandler(bt_select_查找_Click);
            this.deleteButton.Click += new RoutedEventHandler(bt_删除_Click);
        }

        #region 变量
        /// <summary>
        /// 是否已保存消费记录
        /// </summary>
        internal bool saved = false;
        /// <summary>
        /// 记录实体变量
        /// </summary>
        private vip_UserTable user;
        /// <summary>
        /// 选择商品窗口
        /// </summary>
        sell_select_cpd selector;

        /// <summary>
        /// 消费记录
        /// </summary>
        private sellTable sell;
        #endregion

        #region 属性
        /// <summary>
        /// 记录实体赋值
        /// </summary>
        /// <param name="user">会员数据集</param>
        internal void SetUser(vip_UserTable user)
        {
            this.user = user;

            // Binding infoGrid to the member shows its details. Until this runs, ShowSelectSV does
            // nothing because user is null.
            this.infoGrid.DataContext = this.user;
        }
        /// <summary>
        /// 消费记录
        /// </summary>
        internal sellTable GetSell() { return this.sell; }

        internal void SetSell(sellTable sell) { this.sell = sell; }
        #endregion

        #region 事件
        #region 删除
        /// <summary>
        /// 删除事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">触发类型</param>
        private void bt_删除_Click(object sender, RoutedEventArgs e)
        {
            // Deleting needs exactly one selected row; zero or several rows make the button do
            // nothing.
            if (this.sellDetailsGrid.SelectedItems.Count != 1)
            {
                return;
            }

            if (System.Windows.MessageBox.Show("删除后无法恢复，您确定要删除该记录吗?", "注意", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }

            // Removing from the collection does not redraw the grid by itself, so RefreshGrid
            // rebuilds the source and the total.
            this.GetSell().sellDetails.Remove(this.sellDetailsGrid.SelectedItem as sellDetails);
            this.RefreshGrid();
        }
        #endregion

        #region 商品查询事件
        /// <summary>
        /// 查询商品方法入口
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">触发类型</param>
        private void bt_select_查找_Click(object sender, RoutedEventArgs e)
        {
            this.ShowSelectSV(string.Empty);
        }
        #endregion

        #region 退出
        private void bt_退出_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 保存
        /// <summary>
        /// 保存事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">触发类型</param>
        private void bt_保存_Click(object sender, RoutedEventArgs e)
        {
            this.SaveMethod();
        }

        private void SaveMethod()
        {
            // An order with no detail rows is never saved.
            if (this.GetSell().sellDetails.Count <= 0)
            {
                return;
            }

            // If the shared validation rejects any text box in sellGrid, saving stops.
            if (AppState.GetInstance().AreTextBoxesValid(this.sellGrid) == false)
            {
                return;
            }

            // The order's total uses is the sum of every row's count, stored on the order before
            // it goes to the repository. For example, rows of 2 and 3 give 5.
            this.GetSell().sl_计次消费小计 = this.GetSell().sellDetails.Sum(d => d.dt_使用次数.Value);

            if (MemberRepository.Instance().AddSell(this.user.vip_会员编号, this.GetSell()) == true)
            {
                // saved is set only after the repository reports success, so code holding this
                // window can tell a stored order from a cancelled one.
                this.saved = true;

                this.Close();

                // The receipt prints after the window closes, and only when the check box is
                // ticked.
                if (this.keepOpenCheckBox.IsChecked == true)
                {
                    ReceiptPrinter.Instance().PrintSellReceipt(this.user, this.GetSell());
                }
            }
        }
        #endregion
        #endregion

        #region 方法
        /// <summary>
        /// 填充销售明细
        /// </summary>
        internal void RefreshGrid()
        {
            // Select(k => k) hands the grid a new enumerable on every call, which makes it re-read
            // the collection after rows are added, removed or changed.
            this.sellDetailsGrid.ItemsSource = this.GetSell().sellDetails.Select(k => k);

            // Sum over nullable counts skips null entries. The total is a count of uses, so it is
            // shown as a plain number.
            this.totalCountText.Text = this.GetSell().sellDetails.Sum(c => c.dt_使用次数).Value.ToString();
        }

        /// <summary>
        ///  显示商品查询选项窗口
        /// </summary>
        /// <param name="编号或名称">编号或名称</param>
        private void ShowSelectSV(string 编号或名称)
        {
            if (this.user == null)
            {
                return;
            }

            // An overlay is already open; a new one waits until ClearSelector empties this field.
            if (this.selector != null)
            {
                return;
            }

            // The setting is stored as text and compared with "True". When it is on, the overlay
            // is not opened and the search text is selected so it can be retyped.
            if (SettingsStore.Instance().GetValue(em_set_系统设置.消费时禁止模糊查询) == true.ToString())
            {
                this.searchBox.SelectAll();

                return;
            }

            this.selector = new sell_select_cpd();
            this.selector.Name = "余额消费";
            // The overlay sits at a fixed offset inside rootGrid, on top of the order form.
            this.selector.Margin = new Thickness(55, 200, 0, 0);
            this.selector.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            this.selector.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            this.rootGrid.Children.Add(this.selector);

            // Passing the member limits the listing to that member's products. An empty string
            // comes from the find button or an empty search box.
            this.selector.BindProducts(编号或名称, this.user);
        }

        /// <summary>
        /// 清除选择商品窗口
        /// </summary>
        internal void ClearSelector()
        {
            // Called when the overlay goes away, so the next search can open a new one.
            this.selector = null;
        }
        #endregion

        #region 控件事件
        #region 更新数量
        /// <summary>
        /// 更新数量
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">触发类型</param>
        private void tb_数量_LostFocus(object sender, RoutedEventArgs e)
        {
            // Text that is not a number is left as it is; the bound count keeps its value.
            if (!AppState.GetInstance().IsDecimal(this.quantityBox.Text))
            {
                return;
            }
            //转换为整型
            this.quantityBox.Text = ((int)decimal.Parse(this.quantityBox.Text)).ToString();
            this.RefreshGrid();
        }
        #endregion

        #region DataGrid点击赋值
        /// <summary>
        /// 点击赋值
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">触发类型</param>
        private void dg_SellDetails_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.sellDetailsGrid.SelectedItems.Count == 1)
            {
                // The quantity box edits the selected row's count through binding, and it is
                // disabled when zero or several rows are selected.
                this.quantityBox.DataContext = this.sellDetailsGrid.SelectedItem as sellDetails;
                this.quantityBox.IsEnabled = true;

                return;
            }

            this.quantityBox.IsEnabled = false;
        }
        #endregion

        #region 查询商品
        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">触发类型</param>
        private void tb_select_编号或名称_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            vip_countProductTable myResult = null;

            // Only Enter triggers a lookup; other keys pass through to the text box.
            if (e.Key != Key.Return)
            {
                return;
            }

            //显示数据
            if (this.searchBox.Text == string.Empty)
            {
                this.ShowSelectSV(string.Empty);

                return;
            }

            //查询数据
            //商品集合
            user.vip_countProductTable.Load();
            // The member's product table is loaded first. The match is exact on either the product
            // code or the product name, and the first hit wins.
            myResult = user.vip_countProductTable.FirstOrDefault(p => p.p_商品编号.Equals(this.searchBox.Text) || p.p_商品名称.Equals(this.searchBox.Text));
            if (myResult == null)
            {
                this.ShowSelectSV(this.searchBox.Text);

                return;
            }

            //匹配到数据  验证是否存在已有数据
            sellDetails myResult2 = this.GetSell().sellDetails.FirstOrDefault(d => d.dt_商品编号.Equals(myResult.p_商品编号));
            if (myResult2 != null)
            {
                // A second scan of the same product adds one use while the new count stays within
                // the available uses. For example, with 3 available and 2 already taken, the count
                // becomes 3, and the next scan shows the message instead.
                if (myResult.p_可用次数 >= myResult2.dt_使用次数 + 1)
                {
                    //存量商品数据
                    myResult2.dt_使用次数 = myResult2.dt_使用次数 + 1;
                }
                else
                {
                    System.Windows.MessageBox.Show("已存在次数已达到该商品总可用次数，不允许再添加消费", "提示", System.Windows.MessageBoxButton.OK);
                }
            }
            else
            {
                // A new row needs at least one available use. It starts at 1 and records the
                // available count as the remaining count.
                if (myResult.p_可用次数 < 1)
                {
                    System.Windows.MessageBox.Show("该商品可用次数不够！", "提示", System.Windows.MessageBoxButton.OK);
                }
                else
                {
                    //没有数据  重新生成数据
                    this.GetSell().sellDetails.Add(new sellDetails() { dt_使用次数 = 1, dt_商品编号 = myResult.p_商品编号, dt_商品名称 = myResult.p_商品名称, dt_剩余次数 = myResult.p_可用次数 });
                }
            }
            this.RefreshGrid();
            // The box is cleared for the next entry whether or not a row was added.
            this.searchBox.Text = string.Empty;
        }    
        #endregion

        #region 快捷键事件
        /// <summary>
        /// 快捷键
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">快捷键参数</param>
        private void sell_ctOrderWin_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the same checks and save as the save button.
            if (e.Key == Key.F5)
            {
                //保存
                this.SaveMethod();

                return;
            }

            // F4 closes without saving, so saved stays false.
            if (e.Key == Key.F4)
            {
                //退出
                this.Close();

                return;
            }
        }
        #endregion
        #endregion
    }
}
