/*
 * Hosts the main shell, which starts hidden while a login window is shown and then shows one view
 * at a time in contentHost as navigation items are clicked. The four views are created on first
 * use and kept in fields, so switching back reuses the same instance and its state. Hover handlers
 * recolor navigation items or add a glow to icons. The End key puts the window into a locked
 * visual state until the current operator's password is entered, and the exit icon asks for
 * confirmation before shutting the application down.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using lanvalin.ui.account;
using lanvalin.ui.setting;
using lanvalin.ui.vip_Mg;
using lanvalin.ui.vip_Sell;
using System.Windows.Media.Effects;
using System.Windows.Controls.Primitives;
using lanvalin.ui.login;
using Common;
using Lookup;
namespace lanvalin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Cached views; each is created on first navigation and reused afterwards, and mainSell is
        /// first filled by MainWindow_Loaded.
        /// </summary>
        private MainSell mainSell;
        private MainVip_Manager mainVip_Manager;
        private MainAccount mainAccount;
        private MainSetting mainSetting;
        /// <summary>
        /// Replaced with a new dialog on every switch-operator click.
        /// </summary>
        private login_changeOpWin login_ChangeOp_Win;
        /// <summary>
        /// True while the lock state is shown; it stops repeated End presses from re-entering it
        /// and is cleared only by a correct password.
        /// </summary>
        private bool islockscreen = false;
        public MainWindow()
        {
            InitializeComponent();
            // The window is hidden before the login window opens, so only the login window is on
            // screen at first.
            this.Visibility = Visibility.Hidden;
            lanvalin.ui.login.loginWin loginWin = new ui.login.loginWin();
            loginWin.Show();
            // The subscriptions below wire each navigation item to a pair of enter/leave hover
            // handlers and a click handler; the two icons share btMouseEnter/btMouseLeave.
            this.Loaded += new RoutedEventHandler(MainWindow_Loaded);
            exitIcon.MouseLeftButtonDown += new MouseButtonEventHandler(bt_exit_MouseLeftButtonDown);
            exitIcon.MouseEnter += new MouseEventHandler(btMouseEnter);
            exitIcon.MouseLeave += new MouseEventHandler(btMouseLeave);
            helpIcon.MouseEnter += new MouseEventHandler(btMouseEnter);
            helpIcon.MouseLeave += new MouseEventHandler(btMouseLeave);
            switchOperatorNav.MouseEnter += new MouseEventHandler(bt_n切换操作员_MouseEnter);
            switchOperatorNav.MouseLeave += new MouseEventHandler(bt_n切换操作员_MouseLeave);
            statisticsNav.MouseEnter += new MouseEventHandler(bt_n综合统计_MouseEnter);
            statisticsNav.MouseLeave += new MouseEventHandler(bt_n综合统计_MouseLeave);
            memberSalesNav.MouseEnter += new MouseEventHandler(bt_n会员消费_MouseEnter);
            memberSalesNav.MouseLeave += new MouseEventHandler(bt_n会员消费_MouseLeave);
            memberManageNav.MouseEnter += new MouseEventHandler(bt_n会员管理_MouseEnter);
            memberManageNav.MouseLeave += new MouseEventHandler(bt_n会员管理_MouseLeave);
            reportNav.MouseEnter += new MouseEventHandler(bt_n统计报表_MouseEnter);
            reportNav.MouseLeave += new MouseEventHandler(bt_n统计报表_MouseLeave);
            settingsNav.MouseEnter += new MouseEventHandler(bt_n系统设置_MouseEnter);
            settingsNav.MouseLeave += new MouseEventHandler(bt_n系统设置_MouseLeave);
            switchOperatorNav.MouseLeftButtonDown += new MouseButtonEventHandler(bt_n切换操作员_MouseLeftButtonDown);
            statisticsNav.MouseLeftButtonDown += new MouseButtonEventHandler(bt_n综合统计_MouseLeftButtonDown);
            memberSalesNav.MouseLeftButtonDown += new MouseButtonEventHandler(bt_n会员消费_MouseLeftButtonDown);
            memberManageNav.MouseLeftButtonDown += new MouseButtonEventHandler(bt_n会员管理_MouseLeftButtonDown);
            reportNav.MouseLeftButtonDown += new MouseButtonEventHandler(bt_n统计报表_MouseLeftButtonDown);
            settingsNav.MouseLeftButtonDown += new MouseButtonEventHandler(bt_n系统设置_MouseLeftButtonDown);
            this.PreviewKeyDown += new KeyEventHandler(MainWindow_PreviewKeyDown);

            unlockButton.Click += new RoutedEventHandler(bt_解锁屏_Click);

            helpIcon.MouseLeftButtonDown += new MouseButtonEventHandler(bt_help_MouseLeftButtonDown);
        }
        private void bt_help_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Opens whatever config.help names through the shell, so a document path or URL opens
            // in its associated program.
            Process.Start(config.help);
        }
        private void MainWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            #region 检测解锁屏快捷键----------------------

            // Previewing keys at window level catches End even when a child control has focus;
            // presses while already locked do nothing.
            if (e.Key == Key.End)
            {
                if (islockscreen == false)
                {
                    islockscreen = true;
                    // The visual state named "normal" on mainGrid is used by this window as the
                    // locked view; "show" is the unlocked one.
                    VisualStateManager.GoToElementState(mainGrid, "normal", true);
                }

            }
            #endregion
        }

        private void bt_解锁屏_Click(object sender, RoutedEventArgs e)
        {
            // A plain string comparison with the current operator's stored password; on a mismatch
            // the box is cleared and refocused so the operator can retry.
            if (!unlockPasswordBox.Password.Equals(OperatorManager.GetCurrentOperator().ot_密码))
            {
                unlockPasswordBox.Password = string.Empty;
                unlockPasswordBox.Focus();
                return;
            }
            islockscreen = false;
            VisualStateManager.GoToElementState(mainGrid, "show", true);
        }

        private void bt_n系统设置_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Shared pattern for the four view switches: if the first child is not already this
            // view type, it is removed and the cached view, created on first use, takes its place,
            // so clicking the active item does nothing. Example: on the sales view, a settings
            // click removes MainSell and adds MainSetting; a second click finds MainSetting and
            // changes nothing.
            if (contentHost.Children[0]!=null&&contentHost.Children[0].GetType() != typeof(MainSetting))
            {
                contentHost.Children.RemoveAt(0);
                if (mainSetting == null)
                    mainSetting = new MainSetting();
                contentHost.Children.Add(mainSetting);
            }
        }

        private void bt_n统计报表_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (contentHost.Children[0] != null && contentHost.Children[0].GetType() != typeof(MainAccount))
            {
                contentHost.Children.RemoveAt(0);
                if (mainAccount == null)
                    mainAccount = new MainAccount();
                contentHost.Children.Add(mainAccount);

            }
        }

        private void bt_n会员管理_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (contentHost.Children[0] != null && contentHost.Children[0].GetType() != typeof(MainVip_Manager))
            {
                contentHost.Children.RemoveAt(0);
                if (mainVip_Manager == null)
                    mainVip_Manager = new MainVip_Manager();
                contentHost.Children.Add(mainVip_Manager);
            }
        }

        private void bt_n会员消费_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (contentHost.Children[0] != null && contentHost.Children[0].GetType() != typeof(MainSell))
            {
                contentHost.Children.RemoveAt(0);
                if (mainSell == null)
                    mainSell = new MainSell();
                contentHost.Children.Add(mainSell);
            }
        }

        private void bt_n综合统计_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
         
            //加载综合统计
            if (OperatorManager.GetInstance().HasPermission(qcList.综合统计.ToString()))
            {
                AppState.GetInstance().sumTotalWindow = new ui.account.vip_sumTotalWin();
                AppState.GetInstance().sumTotalWindow.Owner = Application.Current.MainWindow;
                AppState.GetInstance().sumTotalWindow.ShowDialog();
            }
            else
            {
                AppState.GetInstance().ShowAbout();
            }
        }

        private void bt_n切换操作员_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The dialog is owned by this window and shown modally, so the main window is blocked
            // until it closes.
            login_ChangeOp_Win = new login_changeOpWin();
            login_ChangeOp_Win.Owner = this;
            login_ChangeOp_Win.ShowDialog();
        }
        #region 菜单鼠标移动方法
        private void bt_n系统设置_MouseLeave(object sender, MouseEventArgs e)
        {
            // The background turns Transparent when the pointer leaves and YellowGreen when it
            // enters; the same pair repeats for each navigation item below.
            settingsNav.Background = new SolidColorBrush(Colors.Transparent);
        }

        private void bt_n系统设置_MouseEnter(object sender, MouseEventArgs e)
        {
            settingsNav.Background = new SolidColorBrush(Colors.YellowGreen);
        }

        private void bt_n统计报表_MouseLeave(object sender, MouseEventArgs e)
        {
            reportNav.Background = new SolidColorBrush(Colors.Transparent);
        }

        private void bt_n统计报表_MouseEnter(object sender, MouseEventArgs e)
        {
            reportNav.Background = new SolidColorBrush(Colors.YellowGreen);
        }

        private void bt_n会员管理_MouseLeave(object sender, MouseEventArgs e)
        {
            memberManageNav.Background = new SolidColorBrush(Colors.Transparent);
        }

        private void bt_n会员管理_MouseEnter(object sender, MouseEventArgs e)
        {
            memberManageNav.Background = new SolidColorBrush(Colors.YellowGreen);
        }

        private void bt_n会员消费_MouseLeave(object sender, MouseEventArgs e)
        {
            memberSalesNav.Background = new SolidColorBrush(Colors.Transparent);
        }

        private void bt_n会员消费_MouseEnter(object sender, MouseEventArgs e)
        {
            memberSalesNav.Background = new SolidColorBrush(Colors.YellowGreen);
        }

        private void bt_n综合统计_MouseLeave(object sender, MouseEventArgs e)
        {
            statisticsNav.Background = new SolidColorBrush(Colors.Transparent);
        }

        private void bt_n综合统计_MouseEnter(object sender, MouseEventArgs e)
        {
            statisticsNav.Background = new SolidColorBrush(Colors.YellowGreen);
        }

        private void bt_n切换操作员_MouseLeave(object sender, MouseEventArgs e)
        {
            switchOperatorNav.Background = new SolidColorBrush(Colors.Transparent);
        }

        private void bt_n切换操作员_MouseEnter(object sender, MouseEventArgs e)
        {
            switchOperatorNav.Background = new SolidColorBrush(Colors.YellowGreen);
        }
        #endregion
        #region 图片闪烁方法
        private void btMouseLeave(object sender, MouseEventArgs e)//鼠标移开,去掉闪烁效果
        {
            // The sender is taken as an Image; clearing Effect removes the glow.
            Image img = sender as Image;
            img.Effect = null;
        }
        private void btMouseEnter(object sender, MouseEventArgs e)//鼠标移入,添加闪烁效果
        {
            Image img = sender as Image;
            DropShadowEffect effect = new DropShadowEffect();
            // ShadowDepth 0 centers the yellow shadow behind the image, so it shows as a glow on
            // all sides rather than an offset shadow.
            effect.ShadowDepth = 0;
            effect.Color = Colors.Yellow;
            img.Effect = effect;
        }
        #endregion

        #region 退出系统

        private void bt_exit_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (MessageBox.Show("是否退出系统！", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                // Shutdown raises the application's Exit event, which runs App.OnExit and its
                // optional database backup.
                App.Current.Shutdown();
            }
        }
        #endregion

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Existing children are cleared so the sales view is the only child; the navigation
            // handlers rely on index 0 holding the current view.
            if (contentHost.Children.Count > 0)
                contentHost.Children.Clear();
            // The assignment also fills the cache, so a later sales click reuses this instance.
            this.contentHost.Children.Add(mainSell = new MainSell());
        }


    }

}
