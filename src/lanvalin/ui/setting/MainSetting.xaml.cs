/*
 * Hosts the settings panel. Its constructor wires the left-click events of eight buttons to
 * handlers, and each handler opens one settings dialog modally, with the application's main window
 * as owner. Two handlers, the other-settings one and the log one, first ask the operator manager
 * whether the current operator holds the permission named by a qcList member, and call ShowAbout
 * instead of opening when the answer is no. Every click builds a fresh window and stores it in the
 * matching field, replacing the previous reference, and ShowDialog then blocks the handler until
 * that dialog closes.
 */
namespace lanvalin.ui.setting
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Input;

    /// <summary>
    ///     Interaction logic for MainSetting.xaml
    /// </summary>
    public partial class MainSetting : System.Windows.Controls.UserControl
    {


        #region 窗口声明
        /// <summary>
        /// Each field holds the window most recently opened by its button; it is null until the
        /// first click and is given a new window on every later click.
        /// </summary>
        vip_planSettingWin vip_planSettingWin;//会员等级管理
        setting_pdsWin setting_pdsWin;//普通商品管理
        setting_cpdsWin setting_cpdsWin;//计次商品管理
        setting_editPwdWin setting_editPwdWin;//修改密码
        setting_opsWin setting_opsWin;//操作员管理
        log.log_logsWin log_logsWin;//操作日志窗口
        setting_dbsWin setting_dbsWin;//数据库管理
        setting_otherSetWin setting_otherSetWin;//系统设置
        #endregion
        public MainSetting()
        {
            // InitializeComponent must run first so the named buttons from the XAML exist before
            // handlers are attached to them.
            InitializeComponent();

            normalProductButton.MouseLeftButtonDown += bt_set_普通商品管理_MouseLeftButtonDown;
            memberLevelButton.MouseLeftButtonDown += bt_set_会员等级管理_MouseLeftButtonDown;
            countProductButton.MouseLeftButtonDown += bt_set_计次商品管理_MouseLeftButtonDown;
            editPasswordButton.MouseLeftButtonDown += bt_set_修改密码_MouseLeftButtonDown;
            operatorButton.MouseLeftButtonDown += bt_set_操作员管理_MouseLeftButtonDown;
            viewLogButton.MouseLeftButtonDown += bt_set_查看日志_MouseLeftButtonDown;
            databaseButton.MouseLeftButtonDown += bt_set_数据库管理_MouseLeftButtonDown;
            otherSettingsButton.MouseLeftButtonDown += bt_set_其他设置_MouseLeftButtonDown;
        }

        void bt_set_其他设置_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The permission key is the enum member's name as produced by ToString, so renaming
            // the qcList member changes the string being checked.
            if (!Lookup.OperatorManager.GetInstance().HasPermission(qcList.其他设置.ToString()))//其他设置权限
            {
                Common.AppState.GetInstance().ShowAbout();
                return;
            }
            setting_otherSetWin = new setting_otherSetWin();
            // Owner is set before ShowDialog so the dialog opens as an owned window of the
            // application's main window rather than of this user control.
            setting_otherSetWin.Owner = System.Windows.Application.Current.MainWindow;
            setting_otherSetWin.ShowDialog();
        }

        void bt_set_数据库管理_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)//数据库管理
        {
            setting_dbsWin = new setting_dbsWin();
            setting_dbsWin.Owner = System.Windows.Application.Current.MainWindow;
            setting_dbsWin.ShowDialog();
        }

        void bt_set_查看日志_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)//查看日志
        {
            // Same check as the other-settings handler: an operator without the permission sees
            // the about box and no log window is created.
            if (!Lookup.OperatorManager.GetInstance().HasPermission(qcList.查看日志.ToString()))//查看日志权限
            {
                Common.AppState.GetInstance().ShowAbout();
                return;
            }
            log_logsWin = new log.log_logsWin();
            log_logsWin.Owner = System.Windows.Application.Current.MainWindow;
            log_logsWin.ShowDialog();
        }

        void bt_set_操作员管理_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)//操作员管理
        {
            setting_opsWin = new setting_opsWin();
            setting_opsWin.Owner = System.Windows.Application.Current.MainWindow;
            setting_opsWin.ShowDialog();
        }

        void bt_set_修改密码_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)//修改密码
        {
            setting_editPwdWin = new setting_editPwdWin();
            setting_editPwdWin.Owner = System.Windows.Application.Current.MainWindow;
            setting_editPwdWin.ShowDialog();
        }

        void bt_set_计次商品管理_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)//计次商品管理
        {
            setting_cpdsWin = new setting_cpdsWin();
            setting_cpdsWin.Owner = System.Windows.Application.Current.MainWindow;
            setting_cpdsWin.ShowDialog();
        }



        void bt_set_会员等级管理_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)//会员等级管理
        {
            vip_planSettingWin = new vip_planSettingWin();
            vip_planSettingWin.Owner = System.Windows.Application.Current.MainWindow;
            vip_planSettingWin.ShowDialog();
        }

        void bt_set_普通商品管理_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)//普通商品管理
        {
            setting_pdsWin = new setting_pdsWin();
            setting_pdsWin.Owner = System.Windows.Application.Current.MainWindow;
            setting_pdsWin.ShowDialog();
        }
    }
}
