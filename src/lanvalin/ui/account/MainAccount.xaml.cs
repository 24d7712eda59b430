/*
 * Gates four statistics windows behind operator permissions. Each button handler asks the
 * OperatorManager instance whether the current operator holds the permission named by a qcList
 * member. If so, it creates a fresh window, makes the application's main window its owner and
 * shows it modally; if not, it calls ShowAbout on the shared AppState. The handlers share no state
 * beyond these singletons.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
namespace lanvalin.ui.account
{
    public partial class MainAccount : UserControl
    {
        /// <summary>
        /// Each field holds the most recently opened window of its kind. It stays null until a
        /// permitted click, and every permitted click replaces it with a new instance.
        /// </summary>
        private vip_sellTotalWin sellTotalWin;
        private vip_rechargeTotalWin rechargeTotalWin;
        private vip_pointsTotalWin pointsTotalWin;




        public MainAccount()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent so the named elements already exist.
            // They react to the left button being pressed, not to a full click.
            sellStatsButton.MouseLeftButtonDown += bt_消费统计_MouseLeftButtonDown;
            rechargeStatsButton.MouseLeftButtonDown += bt_交费统计_MouseLeftButtonDown;
            pointsStatsButton.MouseLeftButtonDown += bt_积分统计_MouseLeftButtonDown;
            totalStatsButton.MouseLeftButtonDown += bt_综合统计_MouseLeftButtonDown;
        }

        private void bt_综合统计_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Lookup.OperatorManager.GetInstance().HasPermission(qcList.综合统计.ToString()))
            {
                // This window is kept on the AppState singleton instead of a field of this
                // control, and is replaced on each open.
                Common.AppState.GetInstance().sumTotalWindow = new vip_sumTotalWin();
                Common.AppState.GetInstance().sumTotalWindow.Owner = Application.Current.MainWindow;
                // The owner is set before ShowDialog, which blocks this handler until the window
                // closes.
                Common.AppState.GetInstance().sumTotalWindow.ShowDialog();
            }
            else
            {
                Common.AppState.GetInstance().ShowAbout();
            }

        }

        private void bt_积分统计_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {


            // The permission key is the qcList member's name as text.
            if (Lookup.OperatorManager.GetInstance().HasPermission(qcList.兑换积分统计.ToString()))
            {
                pointsTotalWin = new vip_pointsTotalWin();
                pointsTotalWin.Owner = Application.Current.MainWindow;
                pointsTotalWin.ShowDialog();
            }
            else
            {
                // A denied operator gets ShowAbout and no other message.
                Common.AppState.GetInstance().ShowAbout();
            }


        }

        private void bt_交费统计_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Lookup.OperatorManager.GetInstance().HasPermission(qcList.会员交费统计.ToString()))
            {
                rechargeTotalWin = new vip_rechargeTotalWin();
                rechargeTotalWin.Owner = Application.Current.MainWindow;
                rechargeTotalWin.ShowDialog();
            }
            else
            {
                Common.AppState.GetInstance().ShowAbout();
            }
        }

        private void bt_消费统计_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Lookup.OperatorManager.GetInstance().HasPermission(qcList.会员消费统计.ToString()))
            {
                sellTotalWin = new vip_sellTotalWin();
                sellTotalWin.Owner = Application.Current.MainWindow;
                sellTotalWin.ShowDialog();
            }
            else
            {
                Common.AppState.GetInstance().ShowAbout();
            }
        }

    }
}
