/*
 * Dialog that creates or edits a plan record bound to planPanel and saves it through
 * PlanRepository. The constructor starts in add mode with a blank plan. Editing needs ApplyMode
 * switched to edit and SetPlanName holding the name passed to UpdatePlan. Saving runs from the
 * button or F5 and validates the panel's text boxes first.
 */
namespace lanvalin.ui.setting
{
    using System.Windows;
    using System.Windows.Controls;
    using DataGridThemes;
    using System.Windows.Input;
    using System.Windows.Markup;
    using lanvalin.ui.vip_Sell;

    using lanvalin.ui.login;
    using Common;


    /// <summary>
    /// setting_addPlans.xaml 的交互逻辑
    /// </summary>
    public partial class setting_addPlans : Window
    {
        private em_AddMode addMode;
        private vip_planTable curItem;
        private string planName;
        /// <summary>
        /// Set true only when the dialog closes after a successful add or update; it stays false on
        /// cancel, Escape, or an add that keeps the dialog open.
        /// </summary>
        internal bool Saved = false;

        #region 属性及构造函数
        internal string GetPlanName()
        {
            return planName;
        }
        internal void SetPlanName(string value)
        {
            planName = value;
        }
        /// <summary>
        /// The status box is enabled only in add mode because the edit path never reads it.
        /// </summary>
        internal void ApplyMode(em_AddMode addMode)
        {
            this.addMode = addMode;
            if (this.addMode == em_AddMode.add)
            {
                statusCheckBox.IsEnabled = true;
                return;
            }
            else if (this.addMode == em_AddMode.edit)
            {
                statusCheckBox.IsEnabled = false;
                return;
            }
        }
        internal vip_planTable GetCurrentPlan()
        {
            return curItem;
        }
        internal void SetCurrentPlan(vip_planTable value)
        {
            curItem = value;
            // Rebinding the DataContext makes the form show and edit this object's fields.
            planPanel.DataContext = curItem;
        }

        public setting_addPlans()
        {
            InitializeComponent();
            this.SetCurrentPlan(new vip_planTable());
            this.addMode = em_AddMode.add;
            saveButton.Click += new RoutedEventHandler(bt_save_Click);
            cancelButton.Click += new RoutedEventHandler(bt_exit_Click);
            this.Loaded += new RoutedEventHandler(addPlans_Loaded);
            this.KeyDown += new KeyEventHandler(addPlans_KeyDown);
            levelNameTextBox.GotFocus += new RoutedEventHandler(tb_等级名称_GotFocus);
            valueTextBox.GotFocus += new RoutedEventHandler(tb_等级名称_GotFocus);
        }
        /// <summary>
        /// Both text boxes share this handler, so focusing either one selects all its text and
        /// typing replaces it.
        /// </summary>
        void tb_等级名称_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();
        }

        void addPlans_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.F5:
                    // Null arguments are acceptable here because bt_save_Click reads neither.
                    this.bt_save_Click(null,null);
                    break;
                case Key.Escape:
                    this.Close();
                    break;
                default:
                    break;
            }
        }

        void addPlans_Loaded(object sender, RoutedEventArgs e)
        {
            levelNameTextBox.Focus();
        }

        private void bt_exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void bt_save_Click(object sender, RoutedEventArgs e)
        {
            if (!AppState.GetInstance().AreTextBoxesValid(this.planPanel))
            {
                return;
            }
            if (this.addMode == em_AddMode.add)
            {
                // A false result leaves the dialog open with the entered values.
                if (!PlanRepository.Instance().AddPlan(this.GetCurrentPlan()))
                {
                    return;
                }
                // When checked, a successful add binds a blank plan and refocuses so the next plan
                // can be typed, without setting Saved or closing.
                if (this.statusCheckBox.IsChecked.Value == true)
                {
                    SetCurrentPlan(new vip_planTable());
                    levelNameTextBox.Focus();
                    return;
                }
                Saved = true;
                this.Close();
                return;
            }
            if (this.addMode == em_AddMode.edit)
            {
                // The stored plan name is passed alongside curItem, whose bound fields may have
                // been changed in the form.
                if (!PlanRepository.Instance().UpdatePlan(this.GetPlanName(), this.curItem))
                {
                    return;
                }
                Saved = true;
                this.Close();
            }
        }
        #endregion
    }
}
