/*
 * Shows one member's count-based products in a grid and lets the operator pick one, type a
 * quantity, and either add a usage line to the sale held by the enclosing sell_ctOrderWin or raise
 * the count on that product's existing line. BindProducts fills the grid, and the Loaded handler
 * then selects and focuses the first row. Enter in the grid moves to the quantity box, and Enter
 * there or the OK button runs Add_record. The control must sit directly in a Grid whose parent is
 * a sell_ctOrderWin, because Add_record and remove cast that parent chain.
 */
#pragma warning disable 1591

using System.Linq;
using System.Windows.Controls;

namespace lanvalin.ui.vip_Sell
{
    /// <summary>
    /// sell_select_cpd
    /// </summary>
    public partial class sell_select_cpd : System.Windows.Controls.UserControl
    {
        public sell_select_cpd()
        {
            InitializeComponent();
            okButton.Click += new System.Windows.RoutedEventHandler(bt_ok_Click);
            exitButton.Click += new System.Windows.RoutedEventHandler(bt_exit_Click);
            // Selecting and focusing the first row on load lets the operator press Enter right
            // away without using the mouse.
            cpdGrid.Loaded += new System.Windows.RoutedEventHandler(dg_cpds_Loaded);
            cpdGrid.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(dg_cpds_PreviewKeyDown);
            quantityBox.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(tb_数量_PreviewKeyDown);
        }
        private void bt_exit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            remove();
        }
        private void tb_数量_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                Add_record();
            }
        }

        private void dg_cpds_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Enter only moves on to the quantity box when exactly one row is selected, the
                // same condition Add_record requires.
                if (cpdGrid.SelectedItems.Count == 1)
                {
                    quantityBox.Focus();
                    quantityBox.SelectAll();
                }

            }

        }

        private void dg_cpds_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (cpdGrid.Items.Count > 0)
            {
                int i = 0;
                cpdGrid.SelectedItem = cpdGrid.Items[0];
                DataGridRow dgr = (DataGridRow)cpdGrid.ItemContainerGenerator.ContainerFromItem(cpdGrid.Items[i]);
                dgr.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.First));
            }
        }

        private void bt_ok_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Add_record();
        }
        internal void BindProducts(string key, vip_UserTable value)
        {
             // Loads the member's related count products first, so both queries below run over the
             // loaded collection.
             value.vip_countProductTable.Load();
             // An empty key lists every product. Any other key keeps rows whose code or name
             // contains it, and if nothing matches the picker closes itself.
             if (key == string.Empty)
             {
                 cpdGrid.ItemsSource = from s in value.vip_countProductTable select s;
             }
             else
             {
                 cpdGrid.ItemsSource = from s in value.vip_countProductTable where s.p_商品编号.Contains(key) || s.p_商品名称.Contains(key) select s;
                 if (cpdGrid.Items.Count == 0)
                 {
                     remove();
                 }
             }
           
        }
        private void Add_record()
        {

            if (cpdGrid.SelectedItems.Count == 1)
            {
                // Rounds the typed quantity toward zero and writes it back, so the int.Parse calls
                // below read a whole number; 2.7 becomes 2. An empty or non-numeric box adds
                // nothing.
                if (!Common.AppState.GetInstance().IsDecimal(quantityBox.Text))
                {
                    return;
                }
                quantityBox.Text = ((int)decimal.Parse(quantityBox.Text)).ToString();
                vip_countProductTable cpds = cpdGrid.SelectedItem as vip_countProductTable;
                sell_ctOrderWin ctOrder_Win = (sell_ctOrderWin)((Grid)this.Parent).Parent;
                // Matching on product code finds a line already in the sale, so picking the same
                // product again adds to its usage count instead of adding a second line.
                sellDetails sell_de = ctOrder_Win.GetSell().sellDetails.FirstOrDefault(s => s.dt_商品编号.Equals(cpds.p_商品编号));
               

                if (sell_de != null)
                {
                    int 输入使用次数 = int.Parse(quantityBox.Text);

                    // The new total must not exceed what is available. With 5 available and 3
                    // already used, an input of 3 gives 6 and is refused, while an input of 2
                    // gives 5 and is accepted.
                    if (!(cpds.p_可用次数 >= sell_de.dt_使用次数 + 输入使用次数))
                    {
                        System.Windows.MessageBox.Show("可用次数不足", "提示", System.Windows.MessageBoxButton.OK);
                    }
                    else
                    {
                        sell_de.dt_使用次数 = sell_de.dt_使用次数 + 输入使用次数;
                    }
                
                }
                else
                {
                    // For a product not yet in the sale, a zero or negative available count is
                    // refused, and so is a quantity larger than the available count.
                    if (cpds.p_可用次数 < 1 || cpds.p_可用次数 < int.Parse(quantityBox.Text))
                    {
                        System.Windows.MessageBox.Show(lanvalin.ui.login.StringDecoder.DecodeString(1250636937), SellStrings.DecryptString(1250637008), System.Windows.MessageBoxButton.OK);
                    }
                    else
                    {
                        // The new line stores the product's available count at the moment it is
                        // added as its remaining count.
                        ctOrder_Win.GetSell().sellDetails.Add(new sellDetails()
                        {
                            dt_使用次数 = int.Parse(quantityBox.Text),
                            dt_商品编号 = cpds.p_商品编号,
                            dt_商品名称 = cpds.p_商品名称,
                            dt_剩余次数 = cpds.p_可用次数

                        });
                    }
                    
                }

                // The order grid is refreshed before the picker closes, so either path's change
                // shows up, including when no change was made after a refusal.
                ctOrder_Win.RefreshGrid();
                remove();
            }
            
        }

        private void remove()
        {
            // The window is read before this control is removed from its Grid, because after
            // removal Parent no longer leads back to it.
            sell_ctOrderWin ctOrder_Win = (sell_ctOrderWin)((Grid)this.Parent).Parent;
            ctOrder_Win.searchBox.Focus();
            ((Grid)this.Parent).Children.Remove(this);
            ctOrder_Win.ClearSelector();
        }
    }
}
