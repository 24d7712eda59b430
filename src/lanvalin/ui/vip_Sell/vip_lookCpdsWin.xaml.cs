/*
 * Provides a WPF window whose code-behind only connects its CloseButton to closing the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Data.SqlClient;
using lanvalin.ui.login;

namespace lanvalin.ui.vip_Sell
{
    /// <summary>
    /// vip_lookCpdsWin.xaml 的交互逻辑
    /// </summary>
    public partial class vip_lookCpdsWin : Window
    {
        //查看所选择的商品
     
        public vip_lookCpdsWin()
        {
            InitializeComponent();
            // This is attached after InitializeComponent because CloseButton is created when the
            // XAML loads.
            CloseButton.Click += new RoutedEventHandler(bt_关闭_Click);//关闭
            
        }

        private void bt_关闭_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
