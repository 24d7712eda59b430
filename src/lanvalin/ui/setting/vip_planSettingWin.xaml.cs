namespace lanvalin.ui.setting
{
    using Common;
    using lanvalin.ui.login;
    using lanvalin.ui.vip_Sell;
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
    using System.Windows.Markup;

    /// <summary>
    /// 会员级别设置窗口
    /// </summary>
    public partial class vip_planSettingWin : Window
    {
        private setting_addPlans addPlansWindow;

        /// <summary>
        /// 初始化 <see cref="vip_planSettingWin"/> 类的新实例。
        /// </summary>
        public vip_planSettingWin()
        {
            this.InitializeComponent();
            this.Loaded += this.vip_planSettingWin_Loaded;
            addPlanButton.Click += this.bt_addPlan_Click;
            editPlanButton.Click += this.bt_editPlan_Click;
            delPlanButton.Click += this.bt_delPlan_Click;
            exitButton.Click += this.bt_exit_Click;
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
        /// BT删除会员等级按钮
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void bt_delPlan_Click(object sender, RoutedEventArgs e)
        {
            // Acts only when exactly one row is selected; no selection or several rows does
            // nothing.
            if (planGrid.SelectedItems.Count != 1)
            {
                return;
            }

            // Deletion goes ahead only on OK. Cancel or closing the box leaves the plan untouched.
            if (MessageBox.Show(vip_UserStrings.无卡客户不能删除噢还要删除吗, vip_UserToStrings.提示, 
                MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }

            // The plan is deleted by its name, not by Id. The grid reloads only when DeletePlan
            // reports success.
            if (PlanRepository.Instance().DeletePlan((planGrid.SelectedItem as vip_planTable).p_等级名称))
            {
                LoadPlans();
            }
        }

        /// <summary>
        /// BT编辑会员等级按钮
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void bt_editPlan_Click(object sender, RoutedEventArgs e)
        {
            if (planGrid.SelectedItems.Count != 1)
            {
                return;
            }

            this.addPlansWindow = new setting_addPlans();
            // Mode and current plan are set before SetPlanName, because SetPlanName reads the name
            // back through GetCurrentPlan.
            this.addPlansWindow.ApplyMode(em_AddMode.edit);
            this.addPlansWindow.SetCurrentPlan(planGrid.SelectedItem as vip_planTable);
            this.addPlansWindow.SetPlanName(this.addPlansWindow.GetCurrentPlan().p_等级名称);
            this.addPlansWindow.Owner = this;
            // The handler is attached before ShowDialog, which blocks until the dialog closes.
            this.addPlansWindow.Closed += this.apWin_Closed;
            this.addPlansWindow.ShowDialog();
        }

        /// <summary>
        /// BT添加会员等级按钮
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void bt_addPlan_Click(object sender, RoutedEventArgs e)
        {
            this.addPlansWindow = new setting_addPlans();
            this.addPlansWindow.Owner = this;
            this.addPlansWindow.Closed += this.apWin_Closed;
            this.addPlansWindow.ShowDialog();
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
            // Each dialog raises Closed once, so the handler is detached here. The next dialog
            // attaches its own.
            window.Closed -= this.apWin_Closed;
            if (window.Saved)
            {
                LoadPlans();
            }
            else
            {
                // Without a save, StoreWins reloads the plans from the database. This overwrites
                // changes the dialog left on tracked entities of the shared context.
                DatabaseHelper.GetContext().Refresh(RefreshMode.StoreWins, DatabaseHelper.GetContext().vip_planTableSet);
            }
        }

        /// <summary>
        /// vip_planSettingWin_Loaded
        /// </summary>
        /// <param name="sender">
        /// 调用者
        /// </param>
        /// <param name="e">
        /// 用来传递参数的对象
        /// </param>
        private void vip_planSettingWin_Loaded(object sender, RoutedEventArgs e) => LoadPlans();

        /// <summary>
        /// 初始化会员级别记录
        /// </summary>
        private void LoadPlans()
        {
            // The name is turned into a string outside the query, because LINQ to Entities cannot
            // translate ToString. The 普通会员 plan is never listed, so it cannot be edited or deleted
            // here.
            string excludedPlan = oc_vip_UserDict.普通会员.ToString();
            // The query is not materialized, so binding runs it against the database each time
            // LoadPlans is called.
            planGrid.ItemsSource = DatabaseHelper.GetContext().vip_planTableSet.Where(x => (x.p_等级名称 != excludedPlan));
        }
    }
}
