/*
 * Records one member recharge, either as a stored-value top-up or as a purchase of a count-card
 * product. The constructor binds a fresh rechargeTable to rechargeGrid and wires every handler.
 * The radio buttons switch which input panel is enabled, and picking a product copies its defaults
 * into that same record. OK validates the active panel, fills in the type, date and amounts, and
 * opens a modal checkout window. When that window closes with a confirmed payment, the tender
 * split is copied in, the record is saved through MemberRepository, and a receipt may be printed.
 * CurrentUser must be set before OK is used.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using DataGridThemes;
using lanvalin.ui.check_out;
using lanvalin.ui.vip_Sell;

namespace lanvalin.ui.vip_recharge
{
    /// <summary>
    /// rechargeWin.xaml 的交互逻辑
    /// </summary>
    public partial class rechargeWin : Window
    {
        vip_UserTable m_Vip;
        /// <summary>
        /// The setter also rebinds userGrid, so whatever is assigned here appears in the user
        /// panel. The count-card checkout and the save step both read it.
        /// </summary>
        internal vip_UserTable CurrentUser
        {
            get { return m_Vip; }
            set
            {
                this.m_Vip = value;
                this.userGrid.DataContext = this.m_Vip;
            }
        }
        /// <summary>
        /// A single record reused across every OK attempt while the window is open, so fields from
        /// an earlier attempt can linger and are reset explicitly further on.
        /// </summary>
        internal rechargeTable CurrentRecharge { get; set; }
        rc_addCountPdWin racp;
        /// <summary>
        /// Becomes true only after AddRecharge succeeds, so the owner can tell a saved recharge
        /// from a cancel once this window has closed.
        /// </summary>
        internal bool isConfirmed = false;
        public rechargeWin()
        {
            InitializeComponent();
            // The numeric fields start at zero before the record is bound, so the bound boxes open
            // showing 0.
            this.CurrentRecharge = new rechargeTable();
            this.CurrentRecharge.rc_实存金额 = 0;
            this.CurrentRecharge.rc_充值次数 = 0;
            this.CurrentRecharge.rc_赠送积分 = 0;
            this.rechargeGrid.DataContext = this.CurrentRecharge;
            
            // Both radio buttons share one handler, which tells them apart by the start of their
            // Content text.
            this.storedValueRadio.Click += new RoutedEventHandler(rb_储值卡充值_Click);
            this.countCardRadio.Click += new RoutedEventHandler(rb_储值卡充值_Click);
            this.addCountButton.Click += new RoutedEventHandler(bt_addcpds_Click);
            this.productComboBox.SelectionChanged += new SelectionChangedEventHandler(cbb_计次商品_SelectionChanged);
            this.okButton.Click += new RoutedEventHandler(bt_ok_Click);
            this.cancelButton.Click += new RoutedEventHandler(bt_取消_Click);

            // Either box changing recomputes the total label.
            this.amountBox.TextChanged += new TextChangedEventHandler(tb_资费金额_TextChanged);
            this.giftBox.TextChanged += new TextChangedEventHandler(tb_资费金额_TextChanged);

            // Selecting all text on focus lets typing replace the current value instead of
            // appending to it.
            this.amountBox.GotFocus += new RoutedEventHandler(tb_资费金额_GotFocus);
            this.giftBox.GotFocus += new RoutedEventHandler(tb_资费金额_GotFocus);
            this.storedValueNoteBox.GotFocus += new RoutedEventHandler(tb_资费金额_GotFocus);
            this.pointsBox.GotFocus += new RoutedEventHandler(tb_资费金额_GotFocus);
            this.countAmountBox.GotFocus += new RoutedEventHandler(tb_资费金额_GotFocus);
            this.discountBox.GotFocus += new RoutedEventHandler(tb_资费金额_GotFocus);
            this.noteBox.GotFocus += new RoutedEventHandler(tb_资费金额_GotFocus);

            this.Loaded += new RoutedEventHandler(rechargeWin_Loaded);
            // Setting IsChecked does not raise Click, so the panel switching in rb_储值卡充值_Click
            // does not run here.
            this.storedValueRadio.IsChecked = true;
            this.RefreshProducts();
            this.KeyDown += new KeyEventHandler(rechargeWin_KeyDown);
        }

        /// <summary>
        /// Escape closes the window, F5 acts as OK, F7 picks stored-value mode and F8 picks
        /// count-card mode.
        /// </summary>
        void rechargeWin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
            else if (e.Key == Key.F5)
            {      
                // bt_ok_Click never reads its arguments, so nulls are acceptable.
                this.bt_ok_Click(null, null);
            }
            else if (e.Key == Key.F7)
            {
                this.storedValueRadio.IsChecked = true;
                // The Click handler is called directly because setting IsChecked does not raise
                // it. The handler reads only sender.
                this.rb_储值卡充值_Click(this.storedValueRadio, null);
            }
            else if (e.Key == Key.F8)
            {
                this.countCardRadio.IsChecked = true;
                this.rb_储值卡充值_Click(this.countCardRadio, null);
                // Focus moves to the product list here because the count-card branch of the
                // handler sets no focus.
                this.productComboBox.Focus();
            }
        }

        /// <summary>
        /// Opens a modal dialog for a new count-card product, pre-filled with the next id formatted
        /// by a string decoded at runtime. Closed is hooked before ShowDialog so the result is
        /// handled when the dialog returns.
        /// </summary>
        private void bt_addcpds_Click(object sender, RoutedEventArgs e)
        {
            this.racp = new rc_addCountPdWin();
            this.racp.Owner = this;
            this.racp.CurrentItem = new pd_cpdsTable();
            this.racp.CurrentItem.pd_编号 = AppState.GetInstance().NextCpdsId().ToString(Common.StringDecryptor.DecodeString(1250636976));
            this.racp.SetMode(em_AddMode.add);
            this.racp.Closed += new EventHandler(racp_Closed);
            this.racp.ShowDialog();
        }

        void racp_Closed(object sender, EventArgs e)
        {
            rc_addCountPdWin CDO = sender as rc_addCountPdWin;
            // Unhooking keeps a handler from piling up on each new dialog.
            CDO.Closed -= new EventHandler(racp_Closed);
            if (CDO.Saved)
            {
                // RefreshProducts clears the list, so the current product selection is lost and
                // must be picked again.
                this.RefreshProducts();
            }
            else
            {
                // Without a save, pd_cpdsTableSet is reloaded with StoreWins, so in-memory changes
                // to those loaded entities in the shared context are overwritten by the stored
                // values.
                DatabaseHelper.GetContext().Refresh(System.Data.Objects.RefreshMode.StoreWins, DatabaseHelper.GetContext().pd_cpdsTableSet);
            }
        }

        void cbb_计次商品_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.ApplyProductDefaults();
        }

        /// <summary>
        /// A Content prefix matching the first decoded string enables the stored-value panel. A
        /// prefix matching the second enables the count-card panel. Content matching neither leaves
        /// both panels unchanged.
        /// </summary>
        void rb_储值卡充值_Click(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.Content.ToString().StartsWith(SellStrings.DecryptString(1250636946)))
            {
                this.countCardPanel.IsEnabled = false;
                this.storedValuePanel.IsEnabled = true;
                this.amountBox.Focus();
            }
            else if (rb.Content.ToString().StartsWith(lanvalin.ui.vip_Mg.StringDecoder.Decode(1250636953)))
            {
                this.countCardPanel.IsEnabled = true;
                this.storedValuePanel.IsEnabled = false;
            }
        }

        /// <summary>
        /// Copies the chosen product's points, unit price and usable count into the bound record.
        /// It returns early when nothing is selected, which happens right after RefreshProducts
        /// clears the items.
        /// </summary>
        private void ApplyProductDefaults()
        {
            if (this.productComboBox.SelectedItem == null)
            {
                return;
            }
            var cpd = (productComboBox.SelectedItem as ComboBoxItem).Tag as pd_cpdsTable;
            this.CurrentRecharge.rc_赠送积分 = cpd.pd_积分;
            this.CurrentRecharge.rc_充值金额 = cpd.pd_单价;
            this.CurrentRecharge.rc_充值次数 = cpd.pd_可用次数;
        }

        /// <summary>
        /// 加载计次商品, 每项的 Tag 是商品记录
        /// </summary>
        private void RefreshProducts()
        {
            // Clearing first keeps repeated calls from duplicating entries. Each item shows the
            // product name, and its Tag holds the entity that the later steps read.
            this.productComboBox.Items.Clear();
            foreach (pd_cpdsTable cpd in DatabaseHelper.GetContext().pd_cpdsTableSet)
            {
                this.productComboBox.Items.Add(new ComboBoxItem { Content = cpd.pd_商品名称, Tag = cpd });
            }
        }

        void rechargeWin_Loaded(object sender, RoutedEventArgs e)
        {
            this.amountBox.Focus();           
        }

        /// <summary>
        /// The label is rebuilt only when AppState.IsDecimal accepts both texts; otherwise it keeps
        /// its previous text. For example, 100 and 20 produce the decoded prefix, then "120", then
        /// the decoded suffix.
        /// </summary>
        void tb_资费金额_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!AppState.GetInstance().IsDecimal(this.giftBox.Text) || !AppState.GetInstance().IsDecimal(this.amountBox.Text))
            {
                //退出;
                return;
            }
            this.totalLabel.Text = Common.StringDecryptor.DecodeString(1250636977) +
                (decimal.Parse(this.amountBox.Text) + decimal.Parse(this.giftBox.Text)).ToString() +
                lanvalin.ui.login.StringDecoder.DecodeString(1250637013);
        }

        void tb_资费金额_GotFocus(object sender, RoutedEventArgs e)
        {
            // Every focus handler hooked in the constructor is a TextBox, which this cast relies
            // on.
            TextBox tb = sender as TextBox;
            tb.SelectAll();
        }

        void bt_ok_Click(object sender, RoutedEventArgs e)
        {
            // Stored value: 实存金额 = 充值金额 + 赠送金额, so 100 plus 20 stores 120, and the count is
            // zeroed. Checkout opens only when the amount is above 0; otherwise OK does nothing
            // and nothing is saved.
            if (this.storedValueRadio.IsChecked == true)
            {
                if (AppState.GetInstance().AreTextBoxesValid(this.storedValuePanel))
                {
                    this.CurrentRecharge.rc_充值类型 = em_充值类型.储值卡.ToString();
                    this.CurrentRecharge.rc_充值日期 = DateTime.Now;
                    CurrentRecharge.rc_实存金额 = CurrentRecharge.rc_充值金额 + CurrentRecharge.rc_赠送金额;
                    this.CurrentRecharge.rc_充值次数 = 0;                 
                    if (this.CurrentRecharge.rc_充值金额 > 0)
                    {
                        // The checkout window is stored on the AppState instance, so it is
                        // reachable outside this class while it is open.
                        AppState.GetInstance().checkoutWindow = new checkoutWin();
                        AppState.GetInstance().checkoutWindow.Owner = this;
                        AppState.GetInstance().checkoutWindow.CurrentItem = new co_data { co_消费金额 = this.CurrentRecharge.rc_充值金额 };
                        AppState.GetInstance().checkoutWindow.M_支付模式 = em_支付模式.交费支付;
                        AppState.GetInstance().checkoutWindow.Closed += new EventHandler(cow_Closed);
                        AppState.GetInstance().checkoutWindow.ShowDialog();
                    }
                    
                }
            }
            else if (this.countCardRadio.IsChecked == true)
            {
                    // Count card: a product must be selected and the panel valid. The amount comes
                    // from parsing countAmountBox, and the member's available balance is passed
                    // along. CurrentUser must therefore be set.
                    if (this.productComboBox.SelectedItem != null)
                    {
                        if (AppState.GetInstance().AreTextBoxesValid(this.countCardPanel))
                        {
                            this.CurrentRecharge.rc_充值类型 = em_充值类型.计次卡.ToString();
                            this.CurrentRecharge.rc_充值日期 = DateTime.Now;
                            var cpd = (productComboBox.SelectedItem as ComboBoxItem).Tag as pd_cpdsTable;
                            CurrentRecharge.rc_商品名称 = cpd.pd_商品名称;
                            CurrentRecharge.rc_商品编号 = cpd.pd_编号;
                            // The stored-value fields are zeroed because the same record may hold
                            // them from an earlier stored-value attempt.
                            CurrentRecharge.rc_实存金额 = CurrentRecharge.rc_赠送金额 = 0;
                            AppState.GetInstance().checkoutWindow = new checkoutWin();
                            AppState.GetInstance().checkoutWindow.Owner = this;
                            AppState.GetInstance().checkoutWindow.CurrentItem = new co_data { co_消费金额 = decimal.Parse(this.countAmountBox.Text), co_卡内余额 = this.CurrentUser.vip_可用金额 };
                            AppState.GetInstance().checkoutWindow.M_支付模式 = em_支付模式.正常支付;
                            AppState.GetInstance().checkoutWindow.Closed += new EventHandler(cow_Closed);
                            AppState.GetInstance().checkoutWindow.ShowDialog();
                        }
                    }
            }
        }

        /// <summary>
        /// Runs when either checkout window closes. An unconfirmed payment returns with the record
        /// untouched, so OK can be tried again.
        /// </summary>
        void cow_Closed(object sender, EventArgs e)
        {
            var cow = sender as checkoutWin;
            cow.Closed -= new EventHandler(cow_Closed);
            if (!cow.IsPaymentConfirmed)
            {
                return;
            }
            // The tender fields of an earlier attempt are cleared before this one's are filled in.
            this.CurrentRecharge.rc_现金支付 = this.CurrentRecharge.rc_信用卡支付 = this.CurrentRecharge.rc_储值卡支付 = this.CurrentRecharge.rc_代金券支付 = 0;
            // A single tender mode copies only its own field. Any other mode falls through to the
            // final branch, which copies all four amounts as a split payment.
            if (cow.GetSelectedMode() == em_coMode.现金)
            {
                this.CurrentRecharge.rc_现金支付 = cow.CurrentItem.co_现金;
            }
            else if (cow.GetSelectedMode() == em_coMode.信用卡)
            {
                this.CurrentRecharge.rc_信用卡支付 = cow.CurrentItem.co_信用卡;
            }
            else if (cow.GetSelectedMode() == em_coMode.储值卡)
            {
                this.CurrentRecharge.rc_储值卡支付 = cow.CurrentItem.co_储值卡;
            }
            else if (cow.GetSelectedMode() == em_coMode.代金券)
            {
                this.CurrentRecharge.rc_代金券支付 = cow.CurrentItem.co_代金券;
            }
            else
            {
                this.CurrentRecharge.rc_现金支付 = cow.CurrentItem.co_现金;
                this.CurrentRecharge.rc_信用卡支付 = cow.CurrentItem.co_信用卡;
                this.CurrentRecharge.rc_储值卡支付 = cow.CurrentItem.co_储值卡;
                this.CurrentRecharge.rc_代金券支付 = cow.CurrentItem.co_代金券;
            }
            // If AddRecharge returns false, the window stays open, isConfirmed stays false and
            // nothing is printed.
            if (MemberRepository.Instance().AddRecharge(this.CurrentUser.vip_会员编号, this.CurrentRecharge))
            {
                //打印回执
                this.isConfirmed = true;
                // Printing happens after Close, using CurrentUser and CurrentRecharge, which are
                // still held in memory.
                this.Close();
                if (this.printReceiptCheck.IsChecked == true)
                {
                    // The type string set in bt_ok_Click decides which kind of receipt is printed.
                    if (this.CurrentRecharge.rc_充值类型 == em_充值类型.储值卡.ToString())
                    {
                        ReceiptPrinter.Instance().PrintRechargeSummary(this.CurrentUser, this.CurrentRecharge);
                    }
                    else if (this.CurrentRecharge.rc_充值类型 == em_充值类型.计次卡.ToString())
                    {
                        ReceiptPrinter.Instance().PrintRechargeReceipt(this.CurrentUser, this.CurrentRecharge);
                    }
                }
            }
        }

        /// <summary>
        /// Closing without a save leaves isConfirmed false.
        /// </summary>
        private void bt_取消_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
