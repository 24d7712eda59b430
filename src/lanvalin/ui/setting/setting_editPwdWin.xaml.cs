/*
 * A window that lets the logged-in operator change their password. On load it shows the current
 * operator's user name. Saving requires a non-empty user name and matching new and confirmation
 * entries, then asks the operator manager to verify the old password and store the new one.
 * Success closes the window after a notice; failure shows an old-password error.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MessageBox = System.Windows.MessageBox;   //加上这一句

namespace lanvalin.ui.setting
{
    /// <summary>
    /// setting_editPwdWin.xaml 的交互逻辑
    /// </summary>
    public partial class setting_editPwdWin : Window
    {
        public setting_editPwdWin()
        {
            InitializeComponent();

            this.Loaded += setting_editPwdWin_Loaded;
            SaveButton.Click += bt_保存_Click;

            ExitButton.Click += bt_exit_Click;
           
           
        }

        private void bt_exit_Click(object sender,RoutedEventArgs e)
        {
            this.Close();
        }

        void setting_editPwdWin_Loaded(object sender, RoutedEventArgs e)
        {
            // Without a current operator the user-name box stays empty, which later makes the save
            // handler return at its first check.
            if (Lookup.OperatorManager.GetCurrentOperator() == null)
            {
                return;
            }

            tbox_用户名.Text = Lookup.OperatorManager.GetCurrentOperator().ot_用户名;
          
        }

        private void bt_保存_Click(object sender,RoutedEventArgs e)
        {


            if(tbox_用户名.Text==string.Empty)
            {
                return;
            }
            // Both early returns leave silently, with no message to the user.
            if(!NewPasswordBox.Password.Equals(ConfirmPasswordBox.Password))//判断是否相同
            {
                return;
            }

            // Only the old and new passwords are passed; the user name shown in the box is not
            // part of this call.
            if(Lookup.OperatorManager.GetInstance().ChangePassword(OldPasswordBox.Password,NewPasswordBox.Password))
            {
                if(MessageBox.Show("密码更改成功，退出系统，请重新登录","提示",System.Windows.MessageBoxButton.OK)== MessageBoxResult.OK)
                {
                    this.Close();
                }

            }else
            {

                MessageBox.Show("旧密码错误，无权更改","提示",MessageBoxButton.OK);

            }



        }
    }
}
