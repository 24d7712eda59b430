/*
 * Asks for a password and records whether it matched. The caller reads isUnlocked after the window
 * closes: a match sets it to true and closes the window, while an empty or wrong entry keeps it
 * false and returns focus to the box. Pressing Enter in the box runs the same check as the button.
 */
namespace lanvalin.ui.vip_Sell
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Common;
    using lanvalin.ui.login;
    using lanvalin.ui.setting;
    using lanvalin.ui.vip_Mg;
    using lanvalin.ui.vip_recharge;
    
    
    /// <summary>
    /// vip_checkPwdWin.xaml 的交互逻辑
    /// </summary>
    public partial class vip_checkPwdWin : System.Windows.Window
    {
        /// <summary>
        /// 检查密码是否通过
        /// </summary>
        internal bool isUnlocked = false;

        /// <summary>
        /// 校验用的密码
        /// </summary>
        internal string expectedPassword = lanvalin.ui.login.StringDecoder.DecodeString(1250636979);
        
        public vip_checkPwdWin()
        {
            this.InitializeComponent();
            // 在此点之下插入创建对象所需的代码。

            checkButton.Click += bt_check_Click;
            this.Loaded += vip_checkPwdWin_Loaded;
            passwordBox.GotFocus += tb_pwd_GotFocus;
            passwordBox.KeyDown += tb_pwd_KeyDown;
        }

        private void tb_pwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The null sender and arguments are harmless because bt_check_Click reads neither.
                bt_check_Click(null, null);
            }
        }

        /// <summary>
        /// Selecting all on focus lets a wrong entry be overwritten at once after the check
        /// refocuses the box.
        /// </summary>
        private void tb_pwd_GotFocus(object sender, RoutedEventArgs e) => passwordBox.SelectAll();

        private void vip_checkPwdWin_Loaded(object sender, RoutedEventArgs e) =>  passwordBox.Focus();

        private void bt_check_Click(object sender, RoutedEventArgs e)
        {
            // An empty entry counts as a failure without any comparison.
            if (passwordBox.Password != string.Empty)
            {
                // string.Equals compares ordinally, so case and every character must match.
                if (passwordBox.Password.Equals(expectedPassword))
                {
                    // Closing the window any other way leaves isUnlocked false, so the caller sees
                    // a failed check.
                    isUnlocked = true;
                    this.Close();
                    return;
                }
            }
            passwordBox.Focus();
        }
    }
}
