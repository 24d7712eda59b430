/*
 * Collects an operator's user name, full name, password and permission names, then adds or updates
 * that operator through the operator manager. Callers set Mode (and, for editing,
 * OriginalUserName) and fill the panel with LoadPermissions or SelectPermissions, since the
 * constructor leaves it empty. Saving gathers the labels of the checked boxes, and Saved becomes
 * true only when the manager call succeeds, after which the window closes.
 */
using System.Windows;
using System.Windows.Controls;

namespace lanvalin.ui.setting;

/// <summary>
/// Interaction logic for op_addOpWin.xaml
/// </summary>
public partial class op_addOpWin : Window
{
    public op_addOpWin()
    {
        this.InitializeComponent();

        this.SelectAllCheckBox.Click += this.cb_全部选择_Click;
        this.SaveButton.Click += this.bt_保存_Click;
        this.ExitButton.Click += this.bt_exit_Click;
        this.UserNameBox.Focus();
    }

#pragma warning disable
    /// <summary>
    /// In edit mode this value is passed to UpdateOperator as the user name of the record being
    /// changed.
    /// </summary>
    internal string OriginalUserName = lanvalin.reports.StringDecoder.DecryptString(1250637039);
#pragma warning restore
    internal em_AddMode Mode = em_AddMode.add;
    internal bool Saved = false;

    private void bt_exit_Click(object sender, System.Windows.RoutedEventArgs e)
    {
        this.Close();
    }

    private void bt_保存_Click(object sender, System.Windows.RoutedEventArgs e)
    {
        // An empty user name or mismatched passwords make the click do nothing, leaving the window
        // open with no message.
        if (this.UserNameBox.Text != string.Empty)
        {
            if (!this.PasswordBox.Password.Equals(this.ConfirmPasswordBox.Password))
            {
                return;
            }

            operatorTable m_opTb = new();

            m_opTb.ot_用户名 = this.UserNameBox.Text;
            m_opTb.ot_姓名 = this.FullNameBox.Text;
            // The role is fixed to 操作员 whatever permissions are checked.
            m_opTb.ot_权限组 = OperatorRole.操作员.ToString();
            m_opTb.ot_密码 = this.PasswordBox.Password;

            // Checked labels fill this array from index 0 in panel order, so with three boxes
            // checked slots 0 to 2 are set and the rest stay null.
            string[] m_rls = new string[22];

            int indx = 0;

            foreach (var mitem in this.PermissionPanel.Children)
            {
                if ((bool)((CheckBox)mitem).IsChecked)
                {
                    m_rls[indx] = ((CheckBox)mitem).Content.ToString();

                    indx++;
                }
            }

            // If the manager returns false, the window stays open and Saved stays false.
            if (this.Mode == em_AddMode.add)
            {
                if (Lookup.OperatorManager.GetInstance().AddOperator(m_opTb, m_rls))
                {
                    this.Saved = true;
                    this.Close();
                }
            }
            else if (this.Mode == em_AddMode.edit)
            {
                if (Lookup.OperatorManager.GetInstance().UpdateOperator(this.OriginalUserName, m_opTb, m_rls))
                {
                    this.Saved = true;
                    this.Close();
                }
            }
        }
    }

    internal void SelectPermissions(string permissions)
    {
        this.LoadPermissions();

        foreach (var item in this.PermissionPanel.Children)
        {
            CheckBox titem = (CheckBox)item;

            // A box is checked when its label occurs anywhere in the string, so no particular
            // separator is needed.
            if (permissions.Contains(titem.Content.ToString()))
            {
                titem.IsChecked = true;
            }
        }
    }

    private void cb_全部选择_Click(object sender, System.Windows.RoutedEventArgs e)
    {
        foreach (var item in this.PermissionPanel.Children)
        {
            CheckBox titem = (CheckBox)item;
            // Every box copies the header box's state, so unchecking it clears them all.
            titem.IsChecked = this.SelectAllCheckBox.IsChecked;
        }
    }

    internal void LoadPermissions()
    {
        // Clearing first lets this run again without doubling the boxes.
        this.PermissionPanel.Children.Clear();

        string[] names = System.Enum.GetNames(typeof(qcList));
        for (int i = 0; i < names.Length; i++)
        {
            string s = names[i];
            CheckBox cb = new()
            {
                Margin = new System.Windows.Thickness(5),
                Content = s,
            };
            this.PermissionPanel.Children.Add(cb);
        }
    }
}
