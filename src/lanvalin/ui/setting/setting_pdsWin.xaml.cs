/*
 * Shows the product records (pd_pdsTableSet) in ProductGrid and lets the user add, edit or delete
 * one selected product. Add and edit open a modal Sell_addPdWin owned by the application's main
 * window. Add hands the dialog a new pd_pdsTable that already carries the next generated code,
 * while edit hands it the selected entity itself. When the dialog closes, a save reloads the grid
 * and a cancel refreshes pd_pdsTableSet from the database.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.Objects;
using lanvalin.ui.vip_Sell;
using Common;
using Lookup;


namespace lanvalin.ui.setting
{
    /// <summary>
    /// setting_pdsWin.xaml 的交互逻辑
    /// </summary>
    public partial class setting_pdsWin : Window
    {
        /// <summary>
        /// Holds the most recently opened product dialog and is replaced on each add or edit.
        /// </summary>
        private Sell_addPdWin ee;
        #region 构造函数
        public setting_pdsWin()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(mw_Loaded);
            AddButton.Click += new RoutedEventHandler(bt_addPd_Click);
            EditButton.Click += new RoutedEventHandler(bt_editPd_Click);
            DeleteButton.Click += new RoutedEventHandler(bt_delPd_Click);
            ExitButton.Click += new RoutedEventHandler(bt_exit_Click);
        }
        #endregion

        #region 按钮事件
        private void bt_exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void bt_delPd_Click(object sender, RoutedEventArgs e)
        {
            // Requires exactly one selected row, as edit does.
            if (ProductGrid.SelectedItems.Count != 1)
            {
                return;
            }

            if (MessageBox.Show(lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637019), lanvalin.ui.login.StringDecoder.DecodeString(1250637017), MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                // Deletes by the selected row's pd_编号; choosing Cancel skips the call.
                MemberRepository.Instance().DeletePdsByCode((ProductGrid.SelectedItem as pd_pdsTable).pd_编号);
            }
        }
                /// <summary>
        /// 菜单编辑
        /// </summary>
        private void bt_editPd_Click(object sender, RoutedEventArgs e)
        {
            if (ProductGrid.SelectedItems.Count != 1)
            {
                return;
            }
            ee = new lanvalin.ui.vip_Sell.Sell_addPdWin();//窗体
            // The owner is the application's main window, not this list window.
            ee.Owner = Application.Current.MainWindow;
            // The dialog receives the same entity instance that the grid shows, not a copy, so
            // edits made in the dialog change the object tracked by the shared context.
            ee.CurrentItem = ProductGrid.SelectedItem as pd_pdsTable;//当前指向项目
            ee.SetPdCode(ee.CurrentItem.pd_编号);//临时保存菜单编号，用来查询菜单信息
            ee.SetAddMode(em_AddMode.edit);
            ee.Closed += new EventHandler(sapw_Closed);
            ee.ShowDialog();
        }

        /// <summary>
        /// 菜单添加
        /// </summary>
        private void bt_addPd_Click(object sender, RoutedEventArgs e)
        {
            ee = new lanvalin.ui.vip_Sell.Sell_addPdWin();
            ee.Owner = Application.Current.MainWindow;
            ee.CurrentItem = new pd_pdsTable();
            // The new code comes from AppState's next product id, formatted by ToString with the
            // decoded format string.
            ee.CurrentItem.pd_编号 = (AppState.GetInstance().NextPdsId()).ToString(Common.StringDecryptor.DecodeString(1250637014));
            ee.SetAddMode(em_AddMode.add);
            ee.Closed += new EventHandler(sapw_Closed);
            ee.ShowDialog();
        }

        void sapw_Closed(object sender, EventArgs e)
        {
            // A direct cast is used because this handler is only ever subscribed to Sell_addPdWin
            // instances.
            Sell_addPdWin win = (Sell_addPdWin)sender;
            win.Closed -= new EventHandler(sapw_Closed);
            // When the dialog was not saved, the store-wins refresh overwrites the in-memory
            // values of pd_pdsTableSet entities with database values, which undoes edits made to
            // the shared entity handed to the dialog.
            if (win.Saved)
            {
                mwLoad();
            }
            else
            {
                //刷新数据库
                DatabaseHelper.GetContext().Refresh(RefreshMode.StoreWins, DatabaseHelper.GetContext().pd_pdsTableSet);
            }
        }

        #endregion

        #region 方法
        /// <summary>
        /// 窗体已载入菜单
        /// </summary>
        private void mw_Loaded(object sender, RoutedEventArgs e)
        {
            mwLoad();
        }

        /// <summary>
        /// 载入数据数据
        /// </summary>
        private void mwLoad()
        {
           // Rebinds the grid to a fresh query over the shared context's product set.
           ProductGrid.ItemsSource = DatabaseHelper.GetContext().pd_pdsTableSet.Select(a => a);
        }

        #endregion
    }
}
