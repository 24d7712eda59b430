/*
 * Product picker that sits inside a Grid of a vip_sellOrderWin and adds the chosen product to that
 * window's current sale. The owner fills the list through FilterPds, which matches code or name by
 * substring, or lists everything for an empty keyword, and exits when nothing matches. Enter in
 * the grid moves to the quantity box; Enter there or OK runs AddSelectedItem, which merges into an
 * existing sale line or appends a new one, recomputes totals and exits. Exiting refocuses the
 * order window's code box, detaches the picker and calls ClearPicker. The add button opens
 * Sell_addPdWin modally and reloads or refreshes the list when it closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using lanvalin.ui.vip_recharge;
using DataGridThemes;

namespace lanvalin.ui.vip_Sell
{
    /// <summary>
    /// 添加销售商品
    /// </summary>
    public partial class sell_select_pd : UserControl
    {
        /// <summary>
        /// Holds the most recently opened dialog; each click replaces it.
        /// </summary>
        private Sell_addPdWin addPdWin;

        public sell_select_pd()
        {
            InitializeComponent();
            ExitButton.Click += new RoutedEventHandler(bt_exit_Click);
            OkButton.Click += new RoutedEventHandler(bt_ok_Click);
            AddPdButton.Click += new RoutedEventHandler(bt_addPd_Click);
            PdGrid.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(dg_pds_PreviewKeyDown);
            this.KeyDown += new System.Windows.Input.KeyEventHandler(sell_select_pd_KeyDown);
            QuantityTextBox.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(tb_数量_PreviewKeyDown);
            PdGrid.Loaded += new System.Windows.RoutedEventHandler(dg_pds_Loaded);
        }


        //基础商品加载后，默认选中第一行
        private void dg_pds_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {

            if (PdGrid.Items.Count > 0)
            {

     
                    int rowIndex = 0;
                    // Selecting the first row and moving focus into it lets the user press Enter
                    // immediately without clicking.
                    PdGrid.SelectedItem = PdGrid.Items[0];
                    DataGridRow row = (DataGridRow)PdGrid.ItemContainerGenerator.ContainerFromItem(PdGrid.Items[rowIndex]);
                    row.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.First));
              

          
            }


        }


        private void AddSelectedItem()
        {




            // With no row or several rows selected nothing is added and the picker stays open.
            if (PdGrid.SelectedItems.Count == 1)
            {


        

                var product = PdGrid.SelectedItem as pd_pdsTable;

            

                // Truncates the quantity to a whole number, e.g. "2.7" becomes "2", so the
                // int.Parse calls below succeed. An empty or non-numeric box adds nothing.
                if (!Common.AppState.GetInstance().IsDecimal(QuantityTextBox.Text))
                {
                    return;
                }
                QuantityTextBox.Text = ((int)decimal.Parse(QuantityTextBox.Text)).ToString();

                // Requires the picker to be a direct child of a Grid whose Parent is the order
                // window; otherwise these casts throw.
                var con = this.Parent as Grid;
                var main = (vip_sellOrderWin)con.Parent;
                // Lines match on product code; for example, an existing line of 3 plus an entered
                // 2 becomes 5, and the subtotal is recomputed from the catalog price times 5.
                var line = main.CurrentSale.sellDetails.FirstOrDefault(n => n.dt_商品编号.Equals(product.pd_编号));
                //如果已存在这个项目，就只更改现有的
                if (line != null)
                {

             
                    line.dt_数量 += int.Parse(QuantityTextBox.Text);
                    line.dt_小计= (product.pd_单价 * line.dt_数量);
                            


                }

                //商品列表未存在，则添加

                else
                {


                    var detail = new sellDetails();

                    detail.dt_单价 = product.pd_单价;
                    detail.dt_商品编号 = product.pd_编号;
                    detail.dt_商品名称 = product.pd_商品名称;
                    detail.dt_数量 = int.Parse(QuantityTextBox.Text);
                    // For example, a unit price of 12.5 and a quantity of 3 give a subtotal of
                    // 37.5.
                    detail.dt_小计 = (product.pd_单价 * int.Parse(QuantityTextBox.Text));

                    main.CurrentSale.sellDetails.Add(detail);

                }

                //刷新列表
                main.RefreshTotals();

                ExitSelection();


            }




        }




        //退出界面
        private void ExitSelection()
        {


            var con = this.Parent as Grid;
            var main = (vip_sellOrderWin)con.Parent;
            main.ProductCodeBox.Focus();
            (this.Parent as Grid).Children.Remove(this);
            main.ClearPicker();





        }


        internal void FilterPds(string keyword)
        {



            // Only the empty string lists everything; a null keyword takes the filtered branch.
            if (keyword != String.Empty)
            {

                PdGrid.ItemsSource = from n in Common.DatabaseHelper.GetContext().pd_pdsTableSet where n.pd_编号.Contains(keyword) || n.pd_商品名称.Contains(keyword) select n;


                // No match closes the picker at once, returning focus to the code box.
                if (PdGrid.Items.Count == 0)
                {

                    ExitSelection();

                }

            }


            else
            {
                PdGrid.ItemsSource = from n in Common.DatabaseHelper.GetContext().pd_pdsTableSet select n;

            }

        }





        private void bt_exit_Click(object sender, RoutedEventArgs e)
        {

            ExitSelection();
        }

        private void bt_ok_Click(object sender, RoutedEventArgs e)
        {

            AddSelectedItem();


        }


        private void bt_addPd_Click(object sender, RoutedEventArgs e)
        {

            addPdWin = new Sell_addPdWin();
            addPdWin.Owner = Application.Current.MainWindow;


            addPdWin.CurrentItem = new pd_pdsTable();
            addPdWin.CurrentItem.pd_编号 = (Common.AppState.GetInstance().NextPdsId()).ToString(lanvalin.reports.StringDecoder.DecryptString(1250636940));

            addPdWin.SetAddMode(em_AddMode.add);



            addPdWin.Closed += new EventHandler(sapw_Closed);
            // ShowDialog blocks until the window closes, so sapw_Closed has already run when it
            // returns.
            addPdWin.ShowDialog();

        }


        private void sapw_Closed(object sender, EventArgs e)
        {


            var w = (Sell_addPdWin)sender;

            // Removing a fresh delegate works because delegates compare equal by target and
            // method.
            w.Closed -= new EventHandler(sapw_Closed);
            if (w.Saved)
            {

                // A successful save reloads the whole list so the new product appears.
                FilterPds(string.Empty);
            }
            else
            {
                // Otherwise the shared context is reloaded from the database with StoreWins,
                // discarding values the dialog left on tracked product entities.
                Common.DatabaseHelper.GetContext().Refresh(System.Data.Objects.RefreshMode.StoreWins, Common.DatabaseHelper.GetContext().pd_pdsTableSet);
            }


        }




        private void dg_pds_PreviewKeyDown(object sender, KeyEventArgs e)
        {


            if (e.Key == Key.Return)
            {

                if (PdGrid.SelectedItems.Count == 1)
                {

                    QuantityTextBox.Focus();
                    QuantityTextBox.SelectAll();
                    return;
                }
            }

        }






        private void sell_select_pd_KeyDown(object sender, KeyEventArgs e)
        {


            // F8 leaves the picker without adding anything.
            if (e.Key == Key.F8)
            {

                ExitSelection();
                return;
            }

        }

        private void tb_数量_PreviewKeyDown(object sender, KeyEventArgs e)
        {


            if (e.Key == Key.Return)
            {

                AddSelectedItem();
                return;
            }

        }




    }
}
