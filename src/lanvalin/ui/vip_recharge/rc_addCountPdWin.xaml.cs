/*
 * Adds or edits one count-based product (pd_cpdsTable). The opener sets CurrentItem, which becomes
 * the DataContext for the form's bindings, calls SetMode, and in edit mode also calls SetItemCode
 * with the code to update. Saving, by button or F5, validates the text boxes in InputGrid and
 * rejects a usage count of zero or less. It then inserts through AddCpdsIfAbsent or updates
 * through UpdateCpds. Saved tells the opener to reload after Closed, and in add mode with
 * ActiveCheckBox checked the dialog stays open with a fresh item.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using lanvalin;
using Common;

namespace lanvalin.ui.vip_recharge
{
    /// <summary>
    /// rc_addCountPdWin.xaml 的交互逻辑
    /// </summary>
    public partial class rc_addCountPdWin : Window
    {
        /// <summary>
        /// Set only through SetMode; if it is neither add nor edit, saving passes validation and
        /// then does nothing.
        /// </summary>
        private em_AddMode mode;
        private pd_cpdsTable currentItem;
        /// <summary>
        /// The code passed to UpdateCpds in edit mode to identify the record being changed.
        /// </summary>
        private string itemCode;
        /// <summary>
        /// Read by the opener after the dialog closes; once set to true it is never reset.
        /// </summary>
        internal bool Saved = false;

        #region 属性
        /// <summary>
        /// 编辑时的菜单编号
        /// </summary>
        internal string GetItemCode()
        {
            return itemCode;
        }

        internal void SetItemCode(string value)
        {
            itemCode = value;
        }

        /// <summary>
        /// 添加菜单和编辑菜单功能的模式
        /// </summary>
        internal void SetMode(em_AddMode value)
        {
            mode = value;
            if (mode == em_AddMode.add)
            {
                CodeTextBox.IsEnabled = true;
                ActiveCheckBox.IsEnabled = true;
            }
            else if (mode == em_AddMode.edit)
            {
                // In edit mode the code cannot be changed and the keep-adding checkbox is locked,
                // so a successful save always closes the dialog.
                CodeTextBox.IsEnabled = false;
                ActiveCheckBox.IsEnabled = false;
            }
        }

        /// <summary>
        /// 当前菜单
        /// </summary>
        public pd_cpdsTable CurrentItem
        {
            get { return currentItem; }
            set
            {
                currentItem = value;
                // Replacing the item swaps the DataContext, which rebinds every field; this is how
                // keep-adding clears the form.
                DataContext = currentItem;
            }
        }
        #endregion

        public rc_addCountPdWin()
        {
            InitializeComponent();

            #region 事件关联
            SaveButton.Click += new RoutedEventHandler(bt_保存_Click);
            CancelButton.Click += new RoutedEventHandler(bt_取消_Click);
            // All five input boxes share this handler, so focusing any of them selects its text
            // and typing replaces the old value.
            PriceBox.GotFocus += new RoutedEventHandler(tb_单价_GotFocus);
            DiscountBox.GotFocus += new RoutedEventHandler(tb_单价_GotFocus);
            QuantityBox.GotFocus += new RoutedEventHandler(tb_单价_GotFocus);
            CodeTextBox.GotFocus += new RoutedEventHandler(tb_单价_GotFocus);
            FirstInputBox.GotFocus += new RoutedEventHandler(tb_单价_GotFocus);
            Loaded += new RoutedEventHandler(amw_Loaded);
            KeyDown += new KeyEventHandler(amw_KeyDown);
            #endregion
        }

        #region 快捷键设置===================================================
        void amw_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F5)
            {
                // F5 runs the same save path as the button; the null sender and args are unused by
                // the handler.
                bt_保存_Click(null, null);
            }
            else if (e.Key == Key.Escape)
            {
                Close();
            }
        }
        #endregion=============================================================

        /// <summary>
        /// 窗体已载入事件
        /// </summary>
        private void amw_Loaded(object sender, RoutedEventArgs e)
        {
            // Puts the cursor in the first input on open.
            FirstInputBox.Focus();
        }

        /// <summary>
        /// 取消保存菜单
        /// </summary>
        private void bt_取消_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 点击文本框全选文本
        /// </summary>
        private void tb_单价_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

        /// <summary>
        /// 保存菜单
        /// </summary>
        private void bt_保存_Click(object sender, RoutedEventArgs e)
        {
            // On failed validation nothing is stored and the dialog stays open with Saved
            // unchanged.
            if (!AppState.GetInstance().AreTextBoxesValid(InputGrid))
            {
                return;
            }

            if (CurrentItem.pd_可用次数 <= 0)
            {
                // For example, a usage count of 0 shows this message and aborts the save before
                // any database call.
                System.Windows.MessageBox.Show(lanvalin.reports.StringDecoder.DecryptString(1250637018), lanvalin.ui.setting.StringDecoder.DecodeString(1250637014), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            //添加新菜单
            if (mode == em_AddMode.add)
            {
                // A false result leaves the dialog open and Saved unchanged.
                if (!MemberRepository.Instance().AddCpdsIfAbsent(CurrentItem))
                {
                    return;
                }
                // Set on every stored product, keep-adding too, so the caller reloads its list.
                Saved = true;

                #region 是否充值
                if (ActiveCheckBox.IsChecked.Value)//继续添加菜单，自动加编号
                {
                    CurrentItem = new pd_cpdsTable();
                    // The follow-on item gets the next id from NextCpdsId, formatted with the
                    // resolved format string, so consecutive additions receive consecutive codes
                    // without typing.
                    CurrentItem.pd_编号 = AppState.GetInstance().NextCpdsId().ToString(Lookup.StringResolver.GetString(1250637014));
                    FirstInputBox.Focus();
                }
                else
                {
                    Close();
                }
                #endregion
            }
            else if (mode == em_AddMode.edit)
            {
                // Updates the record found by the code given to SetItemCode, not by the item's
                // current pd_编号; a false result keeps the dialog open.
                if (MemberRepository.Instance().UpdateCpds(GetItemCode(), CurrentItem))
                {
                    Saved = true;
                    Close();
                }
            }
        }

    }
}
