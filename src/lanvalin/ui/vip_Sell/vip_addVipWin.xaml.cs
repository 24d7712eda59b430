namespace lanvalin.ui.vip_Sell
{
    using Common;
    using DataGridThemes;
    using lanvalin.ui.login;
    using lanvalin.ui.setting;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data.Objects;
    using System.Diagnostics;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;

    /// <summary>
    /// 会员新增系统
    /// </summary>
    public partial class vip_addVipWin : Window
    {
        private vip_UserTable currentMember;
        private setting_addPlans addPlansWindow;
        /// <summary>
        /// 编辑前的会员编号
        /// </summary>
        private string originalMemberNo;
        /// <summary>
        /// 1为增加模式，2为编辑模式
        /// </summary>
        private em_AddMode addMode;
        /// <summary>
        /// 获取编辑前的会员编号
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string GetOriginalMemberNo() => originalMemberNo;

        /// <summary>
        /// 设置编辑前的会员编号
        /// </summary>
        /// <param name="value">
        /// 编辑前的会员编号
        /// </param>
        private void SetOriginalMemberNo(string value) => originalMemberNo = value;

        /// <summary>
        /// 1为增加模式，2为编辑模式
        /// </summary>
        /// <returns>
        /// The <see cref="em_AddMode"/>.
        /// </returns>
        internal em_AddMode GetMode() => addMode;

        /// <summary>
        /// 1为增加模式，2为编辑模式
        /// </summary>
        /// <param name="value">
        /// 操作模式
        /// </param>
        internal void SetMode(em_AddMode value) => addMode = value;

        /// <summary>
        /// 当前操作用户
        /// </summary>
        /// <returns>
        /// The <see cref="vip_UserTable"/>.
        /// </returns>
        internal vip_UserTable GetCurrentMember() => currentMember;

        /// <summary>
        /// 当前操作用户
        /// </summary>
        /// <param name="value">
        /// 当前操作用户
        /// </param>
        internal void SetCurrentMember(vip_UserTable value)
        {
            currentMember = value;
            rootGrid.DataContext = currentMember;
        }

        /// <summary>
        /// 是否成功执行
        /// </summary>
        internal bool saveSucceeded = false;

        /// <summary>
        /// 初始化 <see cref="vip_addVipWin"/> 类的新实例。
        /// </summary>
        public vip_addVipWin()
        {
            this.InitializeComponent();
            if (!cardPanel.IsEnabled)
            {
                cardPanel.IsEnabled = true;
            }

            SetCurrentMember(new vip_UserTable());
            SetMode(em_AddMode.add);
            LoadPlans();
            idCardButton.Click += this.bt_ID卡_Click;
            cancelCardNoButton.Click += this.bt_取消卡内号_Click;
            saveCardNoButton.Click += this.bt_保存卡内号_Click;
            addPlanButton.Click += this.bt_添加会员等级_Click;
            saveButton.Click += this.bt_save_Click;
            exitButton.Click += this.bt_exit_Click;
            cardNoBox.KeyDown += this.tb_卡内号_KeyDown;
            cardNoBox.GotFocus += this.tb_卡内号_GotFocus;
            genderComboBox.SelectionChanged += this.cbb_会员性别_SelectionChanged;
            calendarComboBox.SelectionChanged += this.cbb_历法_SelectionChanged;
        }

        /// <summary>
        /// 初始化 编辑模式信息
        /// </summary>
        /// <param name="member">
        /// The 初始化 编辑模式信息.
        /// </param>
        internal void LoadMember(vip_UserTable member)
        {
            this.SetOriginalMemberNo(member.vip_会员编号);
            this.SetMode(em_AddMode.edit);
            cardPanel.IsEnabled = false;
            this.SetCurrentMember(member);
            int i = 0;
            while (i < planComboBox.Items.Count)
            {
                vip_planTable plan = (planComboBox.Items[i] as ComboBoxItem).Tag as vip_planTable;
                if (plan == this.currentMember.vip_planTable)
                {
                    planComboBox.SelectedIndex = i;
                    break;
                }
                else
                {
                    i += 1;
                }
            }

            genderComboBox.SelectedIndex = (member.vip_性别 == oc_Sex.男.ToString() || member.vip_性别 == null) ? 0 : 1;
            calendarComboBox.SelectedIndex = (member.vip_生日历法 == s_CalendarType.阴历.ToString() || member.vip_生日历法 == null) ? 0 : 1;
        }

        /// <summary>
        /// 密码一致
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool PasswordsMatch()
        {
            if (passwordBox.Password == confirmPasswordBox.Password)
            {
                // In edit mode two empty boxes keep the member's password as it is.
                if (GetMode() == em_AddMode.add || passwordBox.Password != string.Empty)
                {
                    currentMember.vip_密码 = passwordBox.Password;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 显示会员卡信息
        /// </summary>
        private void ToggleCardInput()
        {
            if (cardInputPanel.Visibility == Visibility.Visible)
            {
                cardInputPanel.Visibility = Visibility.Collapsed;
            }
            else if (cardInputPanel.Visibility == Visibility.Collapsed)
            {
                cardInputPanel.Visibility = Visibility.Visible;
                cardNoBox.Focus();
            }
        }

        /// <summary>
        /// 初始化会员级别
        /// </summary>
        private void LoadPlans()
        {
            planComboBox.Items.Clear();
            foreach (var item in DatabaseHelper.GetContext().vip_planTableSet)
            {
                if (item.p_等级名称 == em_级别基类.无卡客户.ToString())
                {
                    continue;
                }

                ComboBoxItem comboBoxItem = new ComboBoxItem();
                comboBoxItem.Content = item.p_等级名称;
                comboBoxItem.Tag = item;
                planComboBox.Items.Add(comboBoxItem);
            }

            if (planComboBox.Items.Count <= 0)
            {
                this.InitMemberNo();
                return;
            }

            planComboBox.SelectedIndex = 0;
            this.InitMemberNo();
        }

        /// <summary>
        /// 绑定数据库自动生成/手动输入会员编号
        /// </summary>
        private void InitMemberNo()
        {
            // An edited member keeps its number.
            if (GetMode() != em_AddMode.add)
            {
                return;
            }

            if (SettingsStore.Instance().GetValue(em_set_系统设置.会员自动编号) == true.ToString())
            {
                currentMember.vip_会员编号 = (AppState.GetInstance().NextUserId()).ToString("D4");
                memberNoBox.Focus();
            }
            else
            {
                idCardBox.Focus();
            }
        }

        /// <summary>
        /// ComboBox_会员生日历法选择更改
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void cbb_历法_SelectionChanged(object sender, SelectionChangedEventArgs e) => currentMember.vip_生日历法 = (calendarComboBox.SelectedItem as ComboBoxItem).Content.ToString();

        /// <summary>
        /// ComboBox_会员性别选择更改
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void cbb_会员性别_SelectionChanged(object sender, SelectionChangedEventArgs e) => currentMember.vip_性别 = (genderComboBox.SelectedItem as ComboBoxItem).Content.ToString();

        /// <summary>
        /// 卡内号_获得焦点
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void tb_卡内号_GotFocus(object sender, RoutedEventArgs e)
        {
            var text = sender as TextBox;
            text.SelectAll();
        }

        /// <summary>
        /// 卡内号_键盘_按键
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void tb_卡内号_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.ToggleCardInput();
            }
        }

        /// <summary>
        /// BT输入卡内号按钮
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void bt_ID卡_Click(object sender, RoutedEventArgs e) => this.ToggleCardInput();

        /// <summary>
        /// BT保存内号按钮
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void bt_保存卡内号_Click(object sender, RoutedEventArgs e) => this.ToggleCardInput();

        /// <summary>
        /// BT_取消卡内号按钮
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void bt_取消卡内号_Click(object sender, RoutedEventArgs e) => this.ToggleCardInput();

        /// <summary>
        /// BT_添加会员等级按钮
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void bt_添加会员等级_Click(object sender, RoutedEventArgs e)
        {
            addPlansWindow = new setting_addPlans();
            addPlansWindow.Owner = this;
            addPlansWindow.Closed += this.apWin_Closed;
            addPlansWindow.ShowDialog();
        }

        /// <summary>
        /// 添加会员级别窗口关闭
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void apWin_Closed(object sender, EventArgs e)
        {
            setting_addPlans window = sender as setting_addPlans;
            window.Closed -= this.apWin_Closed;
            if (window.Saved)
            {
                // The level chosen before stays chosen after the list is reloaded.
                object chosen = planComboBox.SelectedItem == null ? null : (planComboBox.SelectedItem as ComboBoxItem).Tag;
                LoadPlans();
                planComboBox.SelectedItem = planComboBox.Items.Cast<ComboBoxItem>().FirstOrDefault(i => i.Tag == chosen) ?? planComboBox.SelectedItem;
            }
            else
            {
                DatabaseHelper.GetContext().Refresh(RefreshMode.StoreWins, DatabaseHelper.GetContext().vip_planTableSet);
            }
        }

        /// <summary>
        /// 退出按钮
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void bt_exit_Click(object sender, RoutedEventArgs e) => Close();

        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void bt_save_Click(object sender, RoutedEventArgs e)
        {
            if (AppState.GetInstance().AreTextBoxesValid(rootGrid) == false)
            {
                return;
            }

            if (this.PasswordsMatch() == false)
            {
                return;
            }

            if (GetMode() == em_AddMode.add)
            {
                currentMember.vip_性别 = (genderComboBox.SelectedItem as ComboBoxItem).Content.ToString();
                currentMember.vip_生日历法 = (calendarComboBox.SelectedItem as ComboBoxItem).Content.ToString();
                // With no level to choose, the member is saved with no level.
                vip_planTable plan = planComboBox.SelectedItem == null ? null : (planComboBox.SelectedItem as ComboBoxItem).Tag as vip_planTable;
                if (MemberRepository.Instance().AddMember(plan == null ? null : plan.p_等级名称, currentMember) == false)
                {
                    return;
                }

                if (autoSaveCheckBox.IsChecked.Value == false)
                {
                    saveSucceeded = true;
                    this.Close();
                }
                else
                {
                    this.SetCurrentMember(new vip_UserTable());
                    this.InitMemberNo();
                }
            }
            else if (GetMode() == em_AddMode.edit)
            {
                vip_planTable plan = planComboBox.SelectedItem == null ? null : (planComboBox.SelectedItem as ComboBoxItem).Tag as vip_planTable;
                if (MemberRepository.Instance().UpdateMember(this.GetOriginalMemberNo(), plan == null ? null : plan.p_等级名称, currentMember) == false)
                {
                    return;
                }

                saveSucceeded = true;
                this.Close();
            }
        }
    }
}
