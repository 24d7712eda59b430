/*
 * Builds one member's sale in a window: products are added by code or name, grouped into detail
 * lines, and totalled with the discount into the sale amount and points. The caller sets
 * CurrentMember, which the product picker, the points handler and saving all read. Saving opens a
 * modal checkout window. When that window closes with payment confirmed, the payment amounts are
 * copied onto the sale, the sale is stored for the member, and Confirmed is set before this window
 * closes. RefreshTotals is the shared step that rebinds the grid and recomputes the totals after
 * any change to the lines.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using lanvalin.ui.check_out;

namespace lanvalin.ui.vip_Sell
{
    public partial class vip_sellOrderWin : Window
    {
        /// <summary>
        /// Bound to MemberInfoGrid through CurrentMember and read by picking, points and checkout,
        /// so it is expected to be set before any of those run.
        /// </summary>
        private vip_UserTable member;
        /// <summary>
        /// Holds the picker while one is shown, which stops ShowProductPicker from adding a second;
        /// ClearPicker sets it back to null.
        /// </summary>
        private sell_select_pd productPicker;
        private sellTable currentSale;

        /// <summary>
        /// Stays false unless the checkout was confirmed and AddSell succeeded; the exit button
        /// sets it back to false.
        /// </summary>
        internal bool Confirmed = false;

        internal vip_UserTable CurrentMember
        {
            get { return member; }
            set
            {
                member = value;
                MemberInfoGrid.DataContext = member;
            }
        }

        internal sellTable CurrentSale
        {
            get { return currentSale; }
            set { currentSale = value; }
        }

        public vip_sellOrderWin()
        {
            InitializeComponent();
            // The new sale starts with the current time and zero points, and becomes the data
            // context of SaleInfoGrid.
            CurrentSale = new sellTable();
            CurrentSale.sl_消费时间 = DateTime.Now;
            CurrentSale.sl_本次积分 = 0;
            SaleInfoGrid.DataContext = CurrentSale;
            AmountBox.TextChanged += tb_金额_TextChanged;
            ProductCodeBox.PreviewKeyDown += tb_select_编号或名称_PreviewKeyDown;
            QuantityBox.KeyDown += tb_数量_KeyDown;
            this.KeyDown += vip_sellOrderWin_KeyDown;
            DiscountBox.KeyDown += tb_折扣_KeyDown;
            SellDetailsGrid.SelectionChanged += dg_SellDetails_SelectionChanged;
            QuantityBox.LostFocus += tb_数量_LostFocus;
            DiscountBox.LostFocus += tb_折扣_LostFocus;
            ProductCodeBox.GotFocus += tb_select_编号或名称_GotFocus;
            SearchBox.GotFocus += tb_select_编号或名称_GotFocus;
            QuantityBox.GotFocus += tb_select_编号或名称_GotFocus;
            DiscountBox.GotFocus += tb_select_编号或名称_GotFocus;
            ExitButton.Click += bt_退出_Click;
            SearchButton.Click += bt_select_查找_Click;
            SaveButton.Click += bt_保存_Click;
            DeleteButton.Click += bt_删除_Click;
            ProductCodeBox.Focus();
            // Runs once so the grid and the total texts start from the empty line list.
            RefreshTotals();
        }

        private void tb_select_编号或名称_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter acts; other keys pass through to the text box.
            if (e.Key != Key.Return)
                return;

            if (ProductCodeBox.Text == string.Empty)
            {
                ShowProductPicker(string.Empty);
                return;
            }

            // Either the code or the name must match exactly; anything else goes to the picker,
            // with the typed text as its filter.
            pd_pdsTable product = DatabaseHelper.GetContext().pd_pdsTableSet
                .FirstOrDefault(p => p.pd_编号.Equals(ProductCodeBox.Text) || p.pd_商品名称.Equals(ProductCodeBox.Text));
            if (product == null)
            {
                ShowProductPicker(ProductCodeBox.Text);
                return;
            }

            // Lines are keyed by product code, so scanning the same product again raises its
            // quantity instead of adding a line. For example, quantity 2 at price 15 becomes 3
            // with a subtotal of 45, priced from the catalog rather than the line.
            sellDetails detail = CurrentSale.sellDetails.FirstOrDefault(d => d.dt_商品编号.Equals(product.pd_编号));
            if (detail == null)
            {
                CurrentSale.sellDetails.Add(new sellDetails
                {
                    dt_单价 = product.pd_单价,
                    dt_商品编号 = product.pd_编号,
                    dt_商品名称 = product.pd_商品名称,
                    dt_数量 = 1,
                    dt_小计 = product.pd_单价 * 1
                });
            }
            else
            {
                detail.dt_数量 = detail.dt_数量 + 1;
                detail.dt_小计 = product.pd_单价 * detail.dt_数量;
            }
            RefreshTotals();
            // Clearing the text readies the box for the next scan.
            ProductCodeBox.Text = string.Empty;
        }

        private void tb_数量_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                ProductCodeBox.Focus();
        }

        private void vip_sellOrderWin_KeyDown(object sender, KeyEventArgs e)
        {
            // F4 closes without setting Confirmed, and F5 runs the same path as the save button.
            if (e.Key == Key.F12)
                QuantityBox.Focus();
            else if (e.Key == Key.F11)
                DiscountBox.Focus();
            else if (e.Key == Key.F9)
                SearchBox.Focus();
            else if (e.Key == Key.F10)
                ProductCodeBox.Focus();
            else if (e.Key == Key.F4)
                Close();
            else if (e.Key == Key.F5)
                bt_保存_Click(sender, e);
        }

        private void tb_折扣_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                ProductCodeBox.Focus();
        }

        private void tb_数量_LostFocus(object sender, RoutedEventArgs e)
        {
            // The quantity is cut to a whole number by truncation, so 2.7 becomes 2, not 3. Text
            // that does not parse as a decimal is left as it is.
            if (!AppState.GetInstance().IsDecimal(QuantityBox.Text))
                return;
            QuantityBox.Text = ((int)decimal.Parse(QuantityBox.Text)).ToString();
            // The line is found by the product code of QuantityBox's data context, which the
            // selection handler sets to the selected line. Its subtotal is then recomputed from
            // the line's dt_数量, not from the box text.
            sellDetails detail = CurrentSale.sellDetails
                .FirstOrDefault(d => d.dt_商品编号.Equals((QuantityBox.DataContext as sellDetails).dt_商品编号));
            if (detail == null)
                return;
            detail.dt_小计 = detail.dt_数量 * detail.dt_单价;
            RefreshTotals();
        }

        private void tb_折扣_LostFocus(object sender, RoutedEventArgs e)
        {
            // Discount edits reach sl_消费金额 only here, when the box loses focus.
            RefreshTotals();
        }

        private void tb_select_编号或名称_GotFocus(object sender, RoutedEventArgs e)
        {
            // Shared by four text boxes, so focusing any of them selects its whole text for
            // overtyping.
            TextBox box = sender as TextBox;
            box.SelectAll();
        }

        private void bt_退出_Click(object sender, RoutedEventArgs e)
        {
            Confirmed = false;
            Close();
        }

        private void bt_select_查找_Click(object sender, RoutedEventArgs e)
        {
            ShowProductPicker(string.Empty);
        }

        private void bt_保存_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens for a sale with no lines or when a text box in SaleInfoGrid fails
            // validation.
            if (CurrentSale == null || CurrentSale.sellDetails.Count <= 0)
                return;
            if (!AppState.GetInstance().AreTextBoxesValid(SaleInfoGrid))
                return;

            AppState.GetInstance().checkoutWindow = new checkoutWin();
            AppState.GetInstance().checkoutWindow.Owner = this;
            AppState.GetInstance().checkoutWindow.CurrentItem = new co_data
            {
                co_消费金额 = CurrentSale.sl_消费金额,
                co_卡内余额 = member.vip_可用金额
            };
            // Closed is attached before the blocking ShowDialog so that cow_Closed handles the
            // result. ShowReceipt is called only when the member's available balance covers the
            // amount, e.g. a balance of 300 against 250.
            AppState.GetInstance().checkoutWindow.Closed += cow_Closed;
            if (member.vip_可用金额 >= CurrentSale.sl_消费金额)
                AppState.GetInstance().checkoutWindow.ShowReceipt(member.vip_可用金额);
            AppState.GetInstance().checkoutWindow.ShowDialog();
        }

        private void cow_Closed(object sender, EventArgs e)
        {
            checkoutWin checkout = sender as checkoutWin;
            // Detaching stops this handler from running again for the same window.
            checkout.Closed -= cow_Closed;
            // An unconfirmed checkout leaves the sale and this window open for another try.
            if (!checkout.IsPaymentConfirmed)
                return;

            // A single payment mode copies only its own field, after the fields of an earlier
            // attempt are cleared. Any other mode is treated as mixed and copies all four amounts.
            CurrentSale.sl_储值卡支付 = CurrentSale.sl_代金券支付 = CurrentSale.sl_现金支付 = CurrentSale.sl_信用卡支付 = 0;
            if (checkout.GetSelectedMode() == em_coMode.储值卡)
            {
                CurrentSale.sl_储值卡支付 = checkout.CurrentItem.co_储值卡;
            }
            else if (checkout.GetSelectedMode() == em_coMode.代金券)
            {
                CurrentSale.sl_代金券支付 = checkout.CurrentItem.co_代金券;
            }
            else if (checkout.GetSelectedMode() == em_coMode.现金)
            {
                CurrentSale.sl_现金支付 = checkout.CurrentItem.co_现金;
            }
            else if (checkout.GetSelectedMode() == em_coMode.信用卡)
            {
                CurrentSale.sl_信用卡支付 = checkout.CurrentItem.co_信用卡;
            }
            else
            {
                CurrentSale.sl_储值卡支付 = checkout.CurrentItem.co_储值卡;
                CurrentSale.sl_代金券支付 = checkout.CurrentItem.co_代金券;
                CurrentSale.sl_现金支付 = checkout.CurrentItem.co_现金;
                CurrentSale.sl_信用卡支付 = checkout.CurrentItem.co_信用卡;
            }

            // Only a successful AddSell marks the sale confirmed and closes the window; on failure
            // the window stays open. Printing follows the close and still uses the member and sale
            // held here.
            if (MemberRepository.Instance().AddSell(member.vip_会员编号, CurrentSale))
            {
                Confirmed = true;
                Close();
                if (PrintCheckBox.IsChecked.Value)
                    ReceiptPrinter.Instance().PrintSellDetailReceipt(member, CurrentSale);
            }
        }

        private void bt_删除_Click(object sender, RoutedEventArgs e)
        {
            // Deletion needs exactly one selected line and an OK on the confirmation box.
            if (SellDetailsGrid.SelectedItems.Count != 1)
                return;
            if (MessageBox.Show(lanvalin.ui.login.StringDecoder.DecodeString(1250637008), SellStrings.Decode(1250637008),
                    MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                CurrentSale.sellDetails.Remove(SellDetailsGrid.SelectedItem as sellDetails);
                RefreshTotals();
            }
        }

        private void dg_SellDetails_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Binds the quantity box to the single selected line, which the quantity LostFocus
            // handler depends on; any other selection count disables the box.
            if (SellDetailsGrid.SelectedItems.Count == 1)
            {
                QuantityBox.DataContext = SellDetailsGrid.SelectedItem as sellDetails;
                QuantityBox.IsEnabled = true;
            }
            else
            {
                QuantityBox.IsEnabled = false;
            }
        }

        private void tb_金额_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Points are the sale amount divided by the plan's base amount, truncated to a whole
            // number. For example, 250 / 100 = 2.5 gives 2 points. A result of 1 or less gives no
            // points, so a lowered amount never keeps an earlier, higher value.
            decimal points = CurrentSale.sl_消费金额 / member.vip_planTable.p_消费基数;
            CurrentSale.sl_本次积分 = points > 1 ? (int)points : 0;
        }

        private void ShowProductPicker(string filter)
        {
            // Nothing opens without a member or while a picker is already shown.
            if (CurrentMember == null || productPicker != null)
                return;

            // The setting is compared with the text "True". Only that value blocks the picker, and
            // then the typed code is just selected for retyping.
            if (SettingsStore.Instance().GetValue(em_set_系统设置.消费时禁止模糊查询) != true.ToString())
            {
                productPicker = new sell_select_pd();
                productPicker.Name = lanvalin.ui.vip_recharge.StringDecoder.Decode(1250637008);
                productPicker.Margin = new Thickness(55d, 225d, 0d, 0d);
                productPicker.HorizontalAlignment = HorizontalAlignment.Left;
                productPicker.VerticalAlignment = VerticalAlignment.Top;
                // The picker sits in PickerHost at a fixed margin and is filtered by the given
                // text, with empty text meaning no filter.
                PickerHost.Children.Add(productPicker);
                productPicker.FilterPds(filter);
            }
            else
            {
                ProductCodeBox.SelectAll();
            }
        }

        /// <summary>
        /// Resets the picker reference so that ShowProductPicker can open a new one.
        /// </summary>
        internal void ClearPicker()
        {
            productPicker = null;
        }

        internal void RefreshTotals()
        {
            // A fresh projection is assigned so the grid rebuilds its rows from the current line
            // list after adds, removals and edits.
            SellDetailsGrid.ItemsSource = CurrentSale.sellDetails.Select(d => d);
            // The amount is the sum of the line subtotals times sl_打折折扣; for subtotals 45 and 55
            // with 0.9, it is 90. Summing no lines gives 0, so .Value returns 0 for an empty sale.
            CurrentSale.sl_消费金额 = CurrentSale.sellDetails.Sum(d => d.dt_小计).Value * CurrentSale.sl_打折折扣;
            // The total shown here is before the discount.
            TotalAmountText.Text = CurrentSale.sellDetails.Sum(d => d.dt_小计).Value.ToString(StringDecryptor.DecodeString(1250637009));
            // The discount factor is shown times ten, so 0.9 displays as 9.
            DiscountText.Text = (CurrentSale.sl_打折折扣 * 10m).ToString(lanvalin.ui.setting.StringDecoder.Decode(1250637008))
                + Common.StringDecryptor.DecodeString(1250637008);
        }
    }
}
