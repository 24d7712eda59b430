/*
 * Adds, edits, deletes and resets rows of vip_planTableSet through DatabaseHelper's context,
 * reached via one lazily created shared instance. AddPlan, UpdatePlan and DeletePlan first call
 * getJurisdiction and return false when it refuses. They also return false when their own checks
 * fail, so a false result does not say which case occurred. Every write is committed by a
 * SaveChanges made through a separate GetContext call, so it lands only if GetContext returns the
 * context that tracks the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanvalin;
using Lookup;

namespace Common
{
    /// <summary>
    ///  会员方案管理
    /// </summary>
    internal sealed class PlanRepository
    {
        /// <summary>
        /// Created on the first Instance call and reused afterwards; nothing resets it.
        /// </summary>
        private static PlanRepository instance;

        internal static PlanRepository Instance()
        {
            if (PlanRepository.instance == null)
            {
                PlanRepository.instance = new PlanRepository();
            }
            return PlanRepository.instance;
        }


        /// <summary>
        ///  增加会员方案
        /// </summary>
        internal bool AddPlan(vip_planTable _vipPlan)
        {
            if(this.getJurisdiction()==false){//验证权限
                return false;
            }
            else if (DatabaseHelper.GetContext().vip_planTableSet.FirstOrDefault(p => p.p_等级名称.Equals(_vipPlan.p_等级名称)) != null)
            {
                // A plan whose p_等级名称 equals the new one already exists, so nothing is added; e.g.
                // adding a second 普通会员 after ResetPlans returns false.
                return false;
            }
            else{//增加会员方案信息
                DatabaseHelper.GetContext().vip_planTableSet.AddObject(_vipPlan);
                DatabaseHelper.GetContext().SaveChanges();
                return true;
            }
        }

        /// <summary>
        /// 修改会员方案
        /// </summary>
        /// <param name="_oldPlanName">注意，传入参数为原先的等级名称</param>
        internal bool UpdatePlan(string _oldPlanName, vip_planTable _vipPlan)
        {
            if (this.getJurisdiction() == false)
            {//验证权限
                return false;
            }
            else {//修改会员方案信息
                vip_planTable _plan = DatabaseHelper.GetContext().vip_planTableSet.FirstOrDefault(p => p.p_等级名称.Equals(_oldPlanName));
                if (_plan == null)
                {
                    return false;
                }
                // A rename to a name that another plan already has is refused, as in AddPlan.
                if (!_vipPlan.p_等级名称.Equals(_oldPlanName) && DatabaseHelper.GetContext().vip_planTableSet.FirstOrDefault(p => p.p_等级名称.Equals(_vipPlan.p_等级名称)) != null)
                {
                    return false;
                }
                // Only the name and p_消费基数 are copied onto the tracked entity; any other value set
                // on _vipPlan is ignored.
                _plan.p_等级名称 = _vipPlan.p_等级名称;
                _plan.p_消费基数 = _vipPlan.p_消费基数;
                DatabaseHelper.GetContext().SaveChanges();
                return true;
            }
        }

        /// <summary>
        ///  删除会员方案
        /// </summary>
        internal bool DeletePlan(string _vipPlanName)
        {
            if (this.getJurisdiction() == false)
            {//验证权限
                return false;
            }
            else {//删除会员方案

                vip_planTable _plan = DatabaseHelper.GetContext().vip_planTableSet.FirstOrDefault(p => p.p_等级名称.Equals(_vipPlanName));
                if (_plan == null)
                {
                    return false;
                }
                // Load fetches the plan's related vip_UserTable rows so the Count below reflects
                // the stored members.
                _plan.vip_UserTable.Load();//加载关联会员数据集
                if (_plan.vip_UserTable.Count != 0) {//不能含有已经存在的关联会员
                    // Only this refusal shows a message box; the plan-not-found case above returns
                    // false silently.
                    System.Windows.MessageBox.Show(@"会员方案下已经绑定会员信息，无法删除！", "接触会员方案", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    return false;
                }
                DatabaseHelper.GetContext().vip_planTableSet.DeleteObject(_plan);
                DatabaseHelper.GetContext().SaveChanges();

                return true;
            }
        }


        /// <summary>
        ///  内部方法,获得权限
        /// </summary>
        private bool getJurisdiction()
        {//获得权限

            // The permission key is the name string of qcList.会员等级操作; a denied check calls
            // AppState's ShowAbout before returning false.
            if (OperatorManager.GetInstance().HasPermission(qcList.会员等级操作.ToString()) == true)
            {
                return true;
            }
            else
            {
                AppState.GetInstance().ShowAbout();
                return false;
            }

        }


        /// <summary>
        ///  重置初始化会员方案名称表
        /// </summary>
        internal void ResetPlans()
        {
            //删除原有方案
            List<vip_planTable> _vip_planTableSet = DatabaseHelper.GetContext().vip_planTableSet.ToList();
            // All existing plans are marked for deletion first, and the four new ones below are
            // committed together with the deletions by the single SaveChanges call.
            foreach (vip_planTable plans in _vip_planTableSet)
            {
                DatabaseHelper.GetContext().vip_planTableSet.DeleteObject(plans);
            }
            // The reset calls no getJurisdiction check. The first plan takes its name from the
            // enum member em_级别基类.无卡客户, and the four rows get p_消费基数 999999, 10, 9 and 8.
            DatabaseHelper.GetContext().vip_planTableSet.AddObject(new vip_planTable { p_等级名称 = em_级别基类.无卡客户.ToString(), p_消费基数 = 999999 });
            DatabaseHelper.GetContext().vip_planTableSet.AddObject(new vip_planTable { p_等级名称 = "普通会员", p_消费基数 = 10 });
            DatabaseHelper.GetContext().vip_planTableSet.AddObject(new vip_planTable { p_等级名称 = "银卡会员", p_消费基数 = 9 });
            DatabaseHelper.GetContext().vip_planTableSet.AddObject(new vip_planTable { p_等级名称 = "金卡会员", p_消费基数 = 8 });
            DatabaseHelper.GetContext().SaveChanges();
        }




    }
}
