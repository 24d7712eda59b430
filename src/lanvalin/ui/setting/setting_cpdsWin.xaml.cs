/*
 * Window that lists pd_cpdsTable records from the shared database context in cpdGrid, with add,
 * edit and delete. Add and edit both open rc_addCountPdWin as a modal dialog and handle its Closed
 * event. If the dialog saved, the grid is reloaded. Otherwise the entity set is refreshed from the
 * store, which discards changes made to the shared entity. Delete asks for confirmation and
 * reloads only after the repository reports success.
 */
namespace lanvalin.ui.setting
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using lanvalin.ui.vip_recharge;
    using lanvalin.ui.vip_Sell;
    using lanvalin.ui.login;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using Common;

    /// <summary>
    /// setting_cpdsWin.xaml 的交互逻辑
    /// </summary>
    public partial class setting_cpdsWin : Window
    {
        /// <summary>
        /// Holds the most recently opened add or edit dialog.
        /// </summary>
        rc_addCountPdWin rcacpWin;
        public setting_cpdsWin()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(setting_cpdsWin_Loaded);

            addButton.Click += new RoutedEventHandler(bt_addCpd_Click);
            editButton.Click += new RoutedEventHandler(bt_editCpd_Click);
            deleteButton.Click += new RoutedEventHandler(bt_delCpd_Click);
            exitButton.Click += new RoutedEventHandler(bt_exit_Click);
        }

        private void bt_exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void bt_delCpd_Click(object sender, RoutedEventArgs e)
        {
            // Delete acts only when exactly one row is selected; no selection or a multi-selection
            // does nothing.
            if (cpdGrid.SelectedItems.Count != 1)
                return;
            if (MessageBox.Show(sy_msg.询问删除当前所选内容,
                sy_msg.窗口标题_提示, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                // The grid is reloaded after a delete, so the removed row leaves it.
                if (MemberRepository.Instance().DeleteCpdsByCode((cpdGrid.SelectedItem as pd_cpdsTable).pd_编号))
                    this.setData();
            }
        }

        private void bt_editCpd_Click(object sender, RoutedEventArgs e)
        {
            // Edit follows the same single-row rule as delete.
            if (cpdGrid.SelectedItems.Count != 1)
                return;
            rcacpWin = new rc_addCountPdWin();
            rcacpWin.Owner = this;
            // The selected row itself is handed over, so edits in the dialog change the tracked
            // entity directly.
            rcacpWin.CurrentItem = (cpdGrid.SelectedItem as pd_cpdsTable);
            rcacpWin.SetItemCode(rcacpWin.CurrentItem.pd_编号);
            rcacpWin.SetMode(em_AddMode.edit);
            rcacpWin.Closed += new EventHandler(racp_Closed);
            rcacpWin.ShowDialog();
        }

        private void bt_addCpd_Click(object sender, RoutedEventArgs e)
        {
            rcacpWin = new rc_addCountPdWin();
            rcacpWin.Owner = this;
            rcacpWin.CurrentItem = new pd_cpdsTable();
            // A new record's code is the next id from app state, formatted with sy_enum.盘点单编号规则.
            rcacpWin.CurrentItem.pd_编号 = AppState.GetInstance().NextCpdsId().ToString(sy_enum.盘点单编号规则);
            rcacpWin.SetMode(em_AddMode.add);
            rcacpWin.Closed += new EventHandler(racp_Closed);
            rcacpWin.ShowDialog();
        }
        void racp_Closed(object sender, EventArgs e)
        {
            rc_addCountPdWin racpWin =(sender as rc_addCountPdWin);
            // Removal with a new delegate works because delegates to the same method and target
            // compare equal.
            racpWin.Closed -= new EventHandler(racp_Closed);
            if (racpWin.Saved == true)
            {
                this.setData();
            }
            else
            {
                // StoreWins overwrites the in-memory pd_cpdsTable values with database values,
                // which drops unsaved edits made to the grid's row in the dialog.
                DatabaseHelper.GetContext().Refresh(
                    System.Data.Objects.RefreshMode.StoreWins,
                    DatabaseHelper.GetContext().pd_cpdsTableSet);
            }
        }

        void setting_cpdsWin_Loaded(object sender, RoutedEventArgs e)
        {
            this.setData();
        }
        void setData()
        {
            // The identity Select gives a query that runs when the grid enumerates it, so each
            // call shows the current rows.
            cpdGrid.ItemsSource = DatabaseHelper.GetContext().pd_cpdsTableSet.Select(et => et);
        }
    }
}
