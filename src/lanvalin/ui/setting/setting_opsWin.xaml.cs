/*
 * Shows every operator record in OperatorGrid and lets the user add, edit or delete one selected
 * operator. The grid is loaded when the window loads, and again whenever an add or edit dialog
 * closes with Saved set. Add and edit both open a modal op_addOpWin owned by this window and
 * subscribe aow_Closed to it. Edit and delete return silently for the account name that the
 * decoder yields and for the operator returned by GetCurrentOperator.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.Objects;
using lanvalin.ui.login;
using lanvalin.ui.vip_Sell;
using Common;
using Lookup;


namespace lanvalin.ui.setting
{
    /// <summary>
    /// setting_opsWin.xaml 的交互逻辑
    /// </summary>
    public partial class setting_opsWin : Window
    {
        /// <summary>
        /// Holds the most recently opened add/edit dialog and is replaced on every add or edit
        /// click.
        /// </summary>
        private op_addOpWin ei;
        #region 构造函数
        public setting_opsWin()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(mw_Loaded);
            AddButton.Click += new RoutedEventHandler(bt_addOp_Click);
            EditButton.Click += new RoutedEventHandler(bt_editOp_Click);
            DeleteButton.Click += new RoutedEventHandler(bt_delOp_Click);
            ExitButton.Click += new RoutedEventHandler(bt_exit_Click);
        }
        #endregion

        #region 按钮事件
        private void bt_exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void bt_delOp_Click(object sender, RoutedEventArgs e)
        {
            // Acts only when exactly one row is selected; with no selection or a multi-selection
            // the click does nothing.
            if (OperatorGrid.SelectedItems.Count != 1)
            {
                return;
            }

            operatorTable op = OperatorGrid.SelectedItem as operatorTable;
            //admin账号不允许删除，当前登录账户也不允许删除
            if (op.ot_用户名 == lanvalin.ui.login.StringDecoder.DecodeString(1250637018) || (op.ot_用户名 == OperatorManager.GetCurrentOperator().ot_用户名))
            {
                return;
            }

            if (MessageBox.Show(Common.StringDecryptor.DecodeString(1250637015), lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637020), MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                // Deletes by user name and then rebinds the grid so the removed row disappears;
                // choosing Cancel changes nothing.
                OperatorManager.GetInstance().DeleteOperator(op.ot_用户名);
                mwLoad();
            }
        }
                /// <summary>
        /// 操作员编辑
        /// </summary>
        private void bt_editOp_Click(object sender, RoutedEventArgs e)
        {
            if (OperatorGrid.SelectedItems.Count != 1)
            {
                return;
            }
            operatorTable op = OperatorGrid.SelectedItem as operatorTable;
            
            //管理员账户和当前登录账户不容许编辑
            if (op.ot_用户名 == lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637021) || (op.ot_用户名 == OperatorManager.GetCurrentOperator().ot_用户名))
            {
                return;
            }
            ei = new op_addOpWin();//窗体
            ei.Closed += new EventHandler(aow_Closed);
            ei.Owner = this;
            // The dialog is prefilled from the selected record, and both password boxes get the
            // stored password so they match until the user changes one of them.
            ei.FullNameBox.Text = op.ot_姓名;
            ei.ConfirmPasswordBox.Password = ei.PasswordBox.Password = op.ot_密码;
            ei.UserNameBox.Text = op.ot_用户名;

            // Edit marks the operator's stored permission set, while add calls LoadPermissions for
            // the default list instead.
            ei.SelectPermissions(op.ot_权限集);

            ei.Mode = em_AddMode.edit;
            // Passes the pre-edit user name separately, so the dialog still has it if the user
            // changes UserNameBox.
            ei.OriginalUserName = op.ot_用户名;
            ei.ShowDialog();
        }

        /// <summary>
        /// 操作员添加
        /// </summary>
        private void bt_addOp_Click(object sender, RoutedEventArgs e)
        {
            ei = new op_addOpWin();
            ei.Closed += new EventHandler(aow_Closed);
            ei.Owner = this;
            // Mode is left at the dialog's own default here; only edit sets it explicitly.
            ei.LoadPermissions();//默认权限添加
            ei.ShowDialog();
        }

        void aow_Closed(object sender, EventArgs e)
        {
            op_addOpWin win = sender as op_addOpWin;
            // A new delegate for the same method and target compares equal to the subscribed one,
            // so this removes the subscription from the closed dialog.
            win.Closed -= new EventHandler(aow_Closed);
            // A cancelled dialog leaves the grid untouched.
            if (win.Saved)
            {
                mwLoad();
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 窗体已载入事件
        /// </summary>
        private void mw_Loaded(object sender, RoutedEventArgs e)
        {
            mwLoad();
        }

        /// <summary>
        /// 载入数据
        /// </summary>
        private void mwLoad()
        {
            // Binds the grid to a query over operatorTableSet on the shared context, so each call
            // runs the query again when the grid enumerates it.
            OperatorGrid.ItemsSource = DatabaseHelper.GetContext().operatorTableSet.Select(a => a);
        }

        #endregion
    }
}
