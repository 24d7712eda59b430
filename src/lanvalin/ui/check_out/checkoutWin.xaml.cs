/*
 * Runs a checkout dialog that takes payment for one co_data bill. The caller sets CurrentItem, and
 * optionally M_支付模式, then shows the window; afterwards it reads IsPaymentConfirmed and
 * GetSelectedMode. Every edit in the four amount boxes and every payment-mode radio click goes
 * through CalculateMoney, which stores tendered minus due in CurrentOffset and shows it in
 * ChangeLabel. OK, F5 and the function keys lead to ConfirmPayment, which writes the chosen split
 * back into CurrentItem. It closes the window only when CurrentOffset is non-negative and the
 * selected mode's own check passes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;

namespace lanvalin.ui.check_out
{
    /// <summary>
    /// checkoutWin.xaml 的交互逻辑
    /// </summary>

    public partial class checkoutWin : Window
    {
        em_支付模式 _em_支付模式;
        /// <summary>
        /// Becomes true only in a ConfirmPayment branch just before Close, so closing through Exit
        /// or Escape leaves it false.
        /// </summary>
        internal Boolean IsPaymentConfirmed = false;

        public em_支付模式 M_支付模式
        {
            get { return _em_支付模式; }
            // The setter touches named controls, so it can only run after InitializeComponent.
            // 正常支付 enables the stored-value and voucher controls and 交费支付 disables them. Any other
            // value leaves their enabled state as it was.
            set
            {
                _em_支付模式 = value;

                if (_em_支付模式 == em_支付模式.正常支付)
                {
                    StoredValueRadio.IsEnabled = true;
                    VoucherRadio.IsEnabled = true;
                    StoredValueBox.IsEnabled = true;
                    VoucherBox.IsEnabled = true;
                }
                else if (_em_支付模式 == em_支付模式.交费支付)
                {
                    StoredValueRadio.IsEnabled = false;
                    VoucherRadio.IsEnabled = false;
                    StoredValueBox.IsEnabled = false;
                    VoucherBox.IsEnabled = false;
                }
            }
        }
        /// <summary>
        /// Holds the enum's default until ConfirmPayment sets it, so GetSelectedMode is only
        /// meaningful when IsPaymentConfirmed is true.
        /// </summary>
        private em_coMode CurrentPayMode;

        internal em_coMode GetSelectedMode()
        {
            return CurrentPayMode;
        }

        internal void SetSelectedMode(em_coMode mode)
        {
            CurrentPayMode = mode;
        }

        /// <summary>
        /// 最新一次的变更值
        /// </summary>
        decimal? CurrentOffset;
        co_data _CurrentItem;
        public co_data CurrentItem
        {
            get { return _CurrentItem; }
            // Rebinding RootGrid.DataContext makes the XAML bindings show the new bill. Set it
            // before the window loads, because the Loaded handler reads it.
            set
            {
                _CurrentItem = value;
                RootGrid.DataContext = _CurrentItem;

            }
        }
        #region 对外窗口

        /// <summary>
        /// The change shown is received minus co_消费金额. For example, a bill of 80 with 100 received
        /// shows 收银额 100.00元 and 应找 20元.
        /// </summary>
        internal void ShowReceipt(decimal received)
        {
            StoredValueRadio.IsChecked = true;
            MessageText.Text = "心付:快结(F1)   已收" + CurrentItem.co_消费金额.Value.ToString() + "元，收银额 " + received.ToString("#0.00") + "元,应找 " + (received - CurrentItem.co_消费金额.Value).ToString() + "元";
            VisualStateManager.GoToElementState(RootGrid, ActiveVisualState.Name, true);

        }
        #endregion

        public checkoutWin()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because the setter enables or disables controls.
            M_支付模式 = em_支付模式.正常支付;

            // One handler serves all four amount boxes, so each of them selects its whole text on
            // focus.
            CashBox.GotFocus += tb_现金_GotFocus;
            StoredValueBox.GotFocus += tb_现金_GotFocus;
            VoucherBox.GotFocus += tb_现金_GotFocus;
            CreditCardBox.GotFocus += tb_现金_GotFocus;

            // Any edit in any box recomputes the change through the same handler.
            CashBox.TextChanged += tb_现金_TextChanged;
            StoredValueBox.TextChanged += tb_现金_TextChanged;
            VoucherBox.TextChanged += tb_现金_TextChanged;
            CreditCardBox.TextChanged += tb_现金_TextChanged;

            StoredValueRadio.Click += rb_储值_Click;
            VoucherRadio.Click += rb_储值_Click;
            CombinedRadio.Click += rb_储值_Click;
            CashRadio.Click += rb_储值_Click;
            CreditCardRadio.Click += rb_储值_Click;

            OkButton.Click += bt_ok_Click;
            ExitButton.Click += bt_exit_Click;
            this.KeyDown += checkoutWin_KeyDown;
            this.Loaded += checkoutWin_Loaded;

            // Setting IsChecked in code does not raise Click, so no visual-state switch or
            // calculation runs here while CurrentItem is still null.
            CashRadio.IsChecked = true;
        }

        void checkoutWin_Loaded(object sender, RoutedEventArgs e)
        {
            // Setting the text raises TextChanged, so CalculateMoney runs and CurrentOffset starts
            // at 0 with the bill's full amount entered as cash.
            CashBox.Text = CurrentItem.co_消费金额.Value.ToString();
            CashBox.Focus();
        }

        private void bt_exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void checkoutWin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F5)
            {
                bt_ok_Click(sender, e);
            }
            else if (e.Key == Key.Escape)
            {
                bt_exit_Click(sender, e);
            }
            else if (e.Key == Key.F1)
            {
                CashBox.Focus();
            }
            else if (e.Key == Key.F2)
            {
                StoredValueBox.Focus();
            }
            else if (e.Key == Key.F3)
            {
                CreditCardBox.Focus();
            }
            else if (e.Key == Key.F4)
            {
                VoucherBox.Focus();
            }
            else if (e.Key == Key.F6)
            {
                // Calling the click handler directly does not check the radio, so each function
                // key sets IsChecked first. The handler and ConfirmPayment both read that state.
                CashRadio.IsChecked = true;
                rb_储值_Click(this.CashRadio, e);
            }
            else if (e.Key == Key.F7)
            {
                StoredValueRadio.IsChecked = true;
                rb_储值_Click(this.StoredValueRadio, e);
            }
            else if (e.Key == Key.F8)
            {
                CreditCardRadio.IsChecked = true;
                rb_储值_Click(this.CreditCardRadio, e);
            }
            else if (e.Key == Key.F9)
            {
                VoucherRadio.IsChecked = true;
                rb_储值_Click(this.VoucherRadio, e);
            }
            else if (e.Key == Key.F10 || e.Key == Key.System)
            {
                CombinedRadio.IsChecked = true;
                rb_储值_Click(this.CombinedRadio, e);
            }
        }

        /// <summary>
        /// 切换支付模式的时候，默认输入框也作相应的切换
        /// </summary>
        private void rb_储值_Click(object sender, RoutedEventArgs e)
        {
            RadioButton _rb = sender as RadioButton;
            // Branches are chosen by the leading text of the radio's Content, so changing a label
            // in XAML changes which branch runs.
            if (_rb.Content.ToString().StartsWith("&代金券")
                || _rb.Content.ToString().StartsWith("&现金")
                || _rb.Content.ToString().StartsWith("&信用卡"))
            {
                VisualStateManager.GoToElementState(RootGrid, DefaultVisualState.Name, true);
            }
            else if (_rb.Content.ToString().StartsWith("&储值卡"))
            {
                VisualStateManager.GoToElementState(RootGrid, ActiveVisualState.Name, true);
                // Only when the card balance covers the bill is the amount due copied into
                // CashBox; that assignment also triggers a recalculation through TextChanged.
                if (CurrentItem.co_卡内余额 >= CurrentItem.co_消费金额)
                {
                    CashBox.Text = CurrentItem.co_消费金额.ToString();
                }
            }
            else if (_rb.Content.ToString().StartsWith("&联合结账"))
            {
                VisualStateManager.GoToElementState(RootGrid, DisabledVisualState.Name, true);
            }
            // The change is recomputed for the new mode, so OK never goes by the last mode's figure.
            CalculateMoney();
        }

        private void bt_ok_Click(object sender, RoutedEventArgs e)
        {
            ConfirmPayment();
        }
        private void ConfirmPayment()
        {
            // All four boxes must parse as decimals even in a single-method mode, otherwise OK
            // does nothing.
            if (!AppState.GetInstance().IsDecimal(CashBox.Text) ||
                !AppState.GetInstance().IsDecimal(StoredValueBox.Text) ||
                !AppState.GetInstance().IsDecimal(CreditCardBox.Text) ||
                !AppState.GetInstance().IsDecimal(VoucherBox.Text))
            {
                return;
            }

            // A negative offset means too little was tendered. A null offset means CalculateMoney
            // never completed. In both cases the window stays open.
            if (CurrentOffset == null || CurrentOffset.Value < 0)
            {
                return;
            }
            if (StoredValueRadio.IsChecked == true)
            {
                // If the balance is below the entered amount, no branch closes and the dialog
                // simply stays open.
                if (CurrentItem.co_卡内余额 >= decimal.Parse(CashBox.Text))
                {
                    CurrentItem.co_储值卡 = CurrentItem.co_消费金额;
                    CurrentPayMode = em_coMode.储值卡;
                    IsPaymentConfirmed = true;
                    Close();
                }
            }
            else if (VoucherRadio.IsChecked == true)
            {
                // Single-method branches record the full co_消费金额 under that method whatever was
                // typed; any excess is change, not payment.
                CurrentItem.co_代金券 = CurrentItem.co_消费金额;
                CurrentPayMode = em_coMode.代金券;
                IsPaymentConfirmed = true;
                Close();
            }
            else if (CashRadio.IsChecked == true)
            {
                CurrentItem.co_现金 = CurrentItem.co_消费金额;
                CurrentPayMode = em_coMode.现金;
                IsPaymentConfirmed = true;
                Close();
            }
            else if (CreditCardRadio.IsChecked == true)
            {
                CurrentItem.co_信用卡 = CurrentItem.co_消费金额;
                CurrentPayMode = em_coMode.信用卡;
                IsPaymentConfirmed = true;
                Close();
            }
            else if (CombinedRadio.IsChecked == true)
            {
                //比较余额
                if (decimal.Parse(StoredValueBox.Text) <= CurrentItem.co_卡内余额.Value)
                {
                    CurrentItem.co_储值卡 = decimal.Parse(StoredValueBox.Text);
                    CurrentItem.co_代金券 = decimal.Parse(VoucherBox.Text);
                    CurrentItem.co_信用卡 = decimal.Parse(CreditCardBox.Text);
                    // Cash is the remainder, not the typed cash. For a bill of 80 with 40 stored
                    // value, 20 voucher and 0 card, co_现金 becomes 20 even if 30 was entered.
                    CurrentItem.co_现金 = CurrentItem.co_消费金额 - (CurrentItem.co_储值卡 + CurrentItem.co_代金券 + CurrentItem.co_信用卡);
                    CurrentPayMode = em_coMode.联合结账;
                    IsPaymentConfirmed = true;
                    Close();
                }
            }
        }

        private void CalculateMoney()
        {
            if (!AppState.GetInstance().IsDecimal(CashBox.Text) ||
                !AppState.GetInstance().IsDecimal(StoredValueBox.Text) ||
                !AppState.GetInstance().IsDecimal(CreditCardBox.Text) ||
                !AppState.GetInstance().IsDecimal(VoucherBox.Text))
            {
                return;
            }

            if (CombinedRadio.IsChecked == true)
            {
                // In combined mode all four boxes count toward the tender. For a bill of 80 with
                // 30 cash, 40 stored value, 0 card and 20 voucher, the offset is 90 - 80 = 10.
                decimal AllPIP = decimal.Parse(CashBox.Text) + decimal.Parse(StoredValueBox.Text)
                    + decimal.Parse(CreditCardBox.Text) + decimal.Parse(VoucherBox.Text);
                CurrentOffset = AllPIP - CurrentItem.co_消费金额;
                ChangeLabel.Text = CurrentOffset.Value.ToString("#,0.00元");
            }
            else
            {//什么都不切换的话 默认现金
                decimal AllPIP = decimal.Parse(CashBox.Text);
                // Every other mode measures only CashBox. For a bill of 80 with 100 entered, the
                // offset is 20 and the label shows 20.00元.
                CurrentOffset = AllPIP - CurrentItem.co_消费金额;
                ChangeLabel.Text = CurrentOffset.Value.ToString("#,0.00元");
            }
        }

        private void tb_现金_TextChanged(object sender, TextChangedEventArgs e)
        {
            CalculateMoney();
        }

        private void tb_现金_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting everything on focus lets a newly typed amount replace the old one instead
            // of being appended to it.
            TextBox _tb = (sender as TextBox);
            _tb.SelectAll();
        }


    }
}
