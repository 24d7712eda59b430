/*
 * User control whose code-behind only loads its XAML layout in the constructor and adds no
 * behavior.
 */
namespace lanvalin
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// uc_selectTheTime.xaml 的交互逻辑
    /// </summary>
    public partial class uc_selectTheTime : UserControl
    {
        public uc_selectTheTime()
        {
            InitializeComponent();
        }
    }
}
