/*
 * Lets the user pick one member from a grid shown inside a Grid of the MainSell form. Each change
 * to SearchBox re-runs ApplyFilter, which replaces the grid's ItemsSource with a new query over
 * vip_UserTableSet. Confirming passes the selected row's 会员编号 to MainSell.LoadMember and closes
 * the control. Confirming works by OK, double-click, or Enter in SearchBox. Closing returns focus
 * to memberSearchBox, removes the control from its Grid and calls ClearMemberPicker, so the
 * control must sit directly in a Grid whose parent is MainSell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Common;


namespace lanvalin.ui.vip_Sell
{
    /// <summary>
    /// vip_select_vips.xaml 的交互逻辑
    /// </summary>
    public partial class vip_select_vips : UserControl
    {
        public vip_select_vips()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent so that the named elements already
            // exist.
            this.KeyDown += new KeyEventHandler(vip_select_vips_KeyDown);
            ExitButton.Click += new RoutedEventHandler(bt_exit_Click);
            OkButton.Click += new RoutedEventHandler(bt_ok_Click);
            VipGrid.Loaded += new RoutedEventHandler(dg_vips_Loaded);
            VipGrid.PreviewKeyDown += new KeyEventHandler(dg_vips_PreviewKeyDown);
            VipGrid.MouseDoubleClick += new MouseButtonEventHandler(dg_vips_MouseDoubleClick);
            SearchBox.GotFocus += new RoutedEventHandler(tb_selelct_条件_GotFocus);
            SearchBox.TextChanged += new TextChangedEventHandler(tb_selelct_条件_TextChanged);
            SearchBox.KeyDown += new KeyEventHandler(tb_selelct_条件_KeyDown);
        }

        private void vip_select_vips_KeyDown(object sender, KeyEventArgs e)
        {
            // F9 moves focus back to the search box unless a child element has already handled the
            // key.
            if (e.Key == Key.F9)
            {
                SearchBox.Focus();
                return;
            }
        }


        private void bt_exit_Click(object sender, RoutedEventArgs e)
        {
            f_close();
        }

        private void bt_ok_Click(object sender, RoutedEventArgs e)
        {
            f_vipno_confirm();
        }


        private void tb_selelct_条件_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Selecting all text on focus lets the next typed text replace the previous condition.
            tb.SelectAll();
        }


        //查询过滤
        private void tb_selelct_条件_TextChanged(object sender, TextChangedEventArgs e)
        {
            ApplyFilter(SearchBox.Text);

        }

        private void tb_selelct_条件_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                f_vipno_confirm();
                return;
            }

        }


        private void dg_vips_Loaded(object sender, RoutedEventArgs e)
        {
            // The body runs at most once because of the return. If the grid has rows, it selects
            // the first one and moves focus into that row. If the row container is not generated
            // yet, myRow is null, and the empty catch leaves the row selected without focus.
            while (VipGrid.Items.Count > 0)
            {
                VipGrid.SelectedItem = VipGrid.Items[0];
                DataGridRow myRow = (DataGridRow)VipGrid.ItemContainerGenerator.ContainerFromItem(VipGrid.Items[0]);

                try
                { myRow.MoveFocus(new TraversalRequest(FocusNavigationDirection.First)); }

                catch
                {
                }
                return;


            }//while            

        }

        private void dg_vips_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the grid sends focus to SearchBox rather than confirming, and a second
            // Enter there confirms through tb_selelct_条件_KeyDown.
            if (e.Key == Key.Return)
            {
                SearchBox.Focus();
                return;
            }
            if (e.Key == Key.Escape)
            {
                f_close();
            }

        }


        private void dg_vips_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            f_vipno_confirm();
        }


        // Function: ApplyFilter
        // Description: 根据条件过滤table结果
        // Arguments: string select_condition
        internal void ApplyFilter(string select_condition)
        {
            // Both branches exclude rows whose 会员编号 is "0". For example, the condition "138" keeps
            // every other row whose number, name or phone contains "138".
            if (select_condition == "")
            {
                VipGrid.ItemsSource =
                    from vip_UserTable in DatabaseHelper.GetContext().vip_UserTableSet
                    where vip_UserTable.vip_会员编号 != "0"
                    select vip_UserTable;
                return;
            }
            else
            { //根据条件过滤 
                VipGrid.ItemsSource =
                    from vip_UserTable in DatabaseHelper.GetContext().vip_UserTableSet
                    where ((vip_UserTable.vip_会员编号.Contains(select_condition) || vip_UserTable.vip_姓名.Contains(select_condition)) ||
                            vip_UserTable.vip_联系电话.Contains(select_condition)) && vip_UserTable.vip_会员编号 != "0"
                    select vip_UserTable;
            }
        }

        // Function: f_vipno_confirm
        // Description: 选中vipno,存入会员窗体，若有多笔选择错误
        // Arguments: none
        private void f_vipno_confirm()
        {
            // With zero or several selected rows, confirm does nothing and the picker stays open.
            if (VipGrid.SelectedItems.Count != 1) return;
            // The cast assumes the parent chain is Grid and then MainSell.
            MainSell main_sell_form = (MainSell)(this.Parent as Grid).Parent;
            main_sell_form.LoadMember((VipGrid.SelectedItem as vip_UserTable).vip_会员编号);
            f_close();
        }

        // Function: f_close
        // Description: 关闭选择会员界面
        // Arguments: none
        private void f_close()
        {

            MainSell main_sell_form = (MainSell)(this.Parent as Grid).Parent;
            // Focus is set on memberSearchBox while this control is still attached, before it
            // removes itself from the parent Grid.
            main_sell_form.memberSearchBox.Focus();
            (this.Parent as Grid).Children.Remove(this);
            main_sell_form.ClearMemberPicker();
        }
    }
}
