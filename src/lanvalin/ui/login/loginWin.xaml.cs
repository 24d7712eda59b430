/*
 * Runs a login dialog that checks an operator's user name and password and then updates the main
 * window's header. The window binds to a loginData instance, whose IDataErrorInfo indexer
 * validates the user name when the login handler pushes the combo box text into it. Login then
 * needs a ready database and a non-null result from the operator manager. LoginMode decides
 * whether a successful login also reveals the main window, and whether closing with no current
 * operator shuts the application down. Callers set LoginMode before showing the window and can
 * read LoginSucceeded after it closes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.ComponentModel;

namespace lanvalin.ui.login
{
    /// <summary>
    /// loginWin.xaml 的交互逻辑
    /// </summary>
    public partial class loginWin : Window
    {
        //登陆窗体数据类
        private loginData ld;
        /// <summary>
        /// Only 启动登陆 ties this window to application start-up: it reveals the main window on
        /// success and shuts down on exit with no operator.
        /// </summary>
        internal em_登陆方式 LoginMode = em_登陆方式.启动登陆;//默认是启动登陆
        internal bool LoginSucceeded = false;//是否登陆成功
        public loginWin()
        {
            InitializeComponent();
            ld = new loginData();

            // The name is set before DataContext, so the bound combo box shows it when the window
            // opens.
            ld.userName = reports.StringDecoder.DecryptString(1250636945);//初始化用户名
            this.DataContext = ld;

            LoginButton.Click += new RoutedEventHandler(bt_login_Click);
            ExitButton.Click += new RoutedEventHandler(bt_exit_Click);
            this.Closed += new EventHandler(loginWin_Closed);

            this.pb_pwd.Focus();
            pb_pwd.KeyDown += new KeyEventHandler(tb_pwd_KeyDown);                

        }

        /// <summary>
        /// 在密码栏按回车则开始登陆验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tb_pwd_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the password box reuses the login handler, which never reads its sender or
            // event arguments, so passing null is enough.
            if (e.Key == Key.Return)   //按回车
            {
                bt_login_Click(null, null);
            }
        }

        /// <summary>
        /// 关闭登录窗体,如果是启动登陆且没有登陆的操作员，退出程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void loginWin_Closed(object sender, EventArgs e)
        {
            // Closed fires on every close, including after a successful login, so shutdown depends
            // only on mode and whether a current operator exists.
            if (this.LoginMode == em_登陆方式.启动登陆)
            {
                if (Lookup.OperatorManager.GetCurrentOperator() == null)
                {
                    Application.Current.Shutdown();
                }
            }
        }

        /// <summary>
        /// 退出时关闭窗口,启动登陆时如果没有登陆的操作员则退出程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void bt_exit_Click(object sender, RoutedEventArgs e)
        {
            if (this.LoginMode == em_登陆方式.启动登陆)//启动登陆
            {
                // Close raises Closed first, and that handler applies the same operator check.
                this.Close();

                if (Lookup.OperatorManager.GetCurrentOperator() == null)//如果没有登陆的操作员
                {
                    Application.Current.Shutdown();
                }
            }
            else if (this.LoginMode == em_登陆方式.交班登陆)//交班登陆
            {
                this.Close();
            }
        }

        //登陆验证部分
        void bt_login_Click(object sender, RoutedEventArgs e)
        {

            //先做非空验证
            BindingExpression userNameBinding = UserNameBox.GetBindingExpression(ComboBox.TextProperty);
            // UpdateSource writes the typed text into ld.userName and runs the loginData indexer,
            // so HasError reflects that validation.
            userNameBinding.UpdateSource();

            if (userNameBinding.HasError)
            {
                UserNameBox.ToolTip = userNameBinding.ValidationError.ErrorContent;
                return;
            }

            // When the database is not ready, the handler returns without a message and the window
            // stays open.
            if (!Common.DatabaseHelper.EnsureDatabaseReady())//数据库未就绪
            {
                return;
            }

            //验证登陆人员
            var user = Lookup.OperatorManager.GetInstance().Login(ld.userName, pb_pwd.Password);
            // A null operator means the credentials were rejected, so a message is shown and the
            // dialog stays open for another try.
            if (user == null)//获取登陆人员信息失败
            {
                System.Windows.MessageBox.Show(ui.vip_recharge.StringDecoder.Decode(1250636947));
                return;
            }

            if (this.LoginMode == em_登陆方式.启动登陆)//启动登陆
            {                                
                //显示主窗体，设置头部控件为当前用户名称
                System.Windows.Application.Current.MainWindow.Visibility = Visibility.Visible;

                设置头部右侧状态栏显示();

                // The flag is set before Close, so code that waits for the window to close sees
                // true.
                this.LoginSucceeded = true;
                this.Close();
            }
            else if (this.LoginMode == em_登陆方式.交班登陆)//交班登陆
            {
                设置头部右侧状态栏显示();

                this.LoginSucceeded = true;
                this.Close();
            }
        }

        private void 设置头部右侧状态栏显示()
        {
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            // The header shows the returned prefix text followed by the current operator's user
            // name.
            mainWindow.titleText.Text = reports.StringDecoder.DecryptString(1250636946) + Lookup.OperatorManager.GetCurrentOperator().ot_用户名;   
        }
    }

    /// <summary>
    /// 登录部分用到的数据类
    /// </summary>
    public class loginData : IDataErrorInfo
    {
        private string _userName;
        public string userName
        {
            get => this._userName;
            set => this._userName = value;
        }

        /// <summary>
        /// Null means the object as a whole has no error; only the per-property indexer reports
        /// problems.
        /// </summary>
        public string Error => null;

        public string this[string columnName] => 数据验证(columnName);

        /// <summary>
        /// Only the one matched property name is checked, and any other name gets null. An empty
        /// name fails, and so does one longer than 25 characters: 26 fails while 25 passes.
        /// </summary>
        private string 数据验证(string columnName)
        {
            string error = null;
            if (columnName == Common.StringDecryptor.DecodeString(1250636946))
            {
                if (string.IsNullOrEmpty(this.userName))
                {
                    error = Common.StringDecryptor.DecodeString(1250636947);
                }
                else if (userName.Length > 25)
                {
                    error = reports.StringDecoder.DecryptString(1250636947);
                }
            }
            return error;
        }
    }
}
