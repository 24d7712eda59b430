/*
 * Holds one row of per-member recharge totals as plain settable properties; it computes and
 * validates nothing, so every figure is whatever the filling code assigns.
 */
using System;

namespace lanvalin
{
    /// <summary>
    /// 交费记录综合查询
    /// </summary>
    public class rechargeTable_交费排行
    {
        private string _vip_会员编号 = null;

        public string vip_会员编号
        {
            get { return _vip_会员编号; }
            set { _vip_会员编号 = value; }
        }
        private string _vip_姓名 = null;

        public string vip_姓名
        {
            get { return _vip_姓名; }
            set { _vip_姓名 = value; }
        }
        /// <summary>
        /// The money properties are nullable and start as null, so an amount never set stays
        /// distinguishable from a real zero.
        /// </summary>
        private Nullable<decimal> _rc_储值卡支付 = null;

        public Nullable<decimal> rc_储值卡支付
        {
            get { return _rc_储值卡支付; }
            set { _rc_储值卡支付 = value; }
        }
        private Nullable<decimal> _rc_代金券支付 = null;

        public Nullable<decimal> rc_代金券支付
        {
            get { return _rc_代金券支付; }
            set { _rc_代金券支付 = value; }
        }
        /// <summary>
        /// Unlike the amounts, the recharge count is a plain int, so an unset count reads as 0 and
        /// cannot be told apart from none.
        /// </summary>
        private int _rc_充值次数;

        public int rc_充值次数
        {
            get { return _rc_充值次数; }
            set { _rc_充值次数 = value; }
        }
        private Nullable<decimal> _rc_现金支付 = null;

        public Nullable<decimal> rc_现金支付
        {
            get { return _rc_现金支付; }
            set { _rc_现金支付 = value; }
        }
        private Nullable<decimal> _rc_交费金额 = null;

        public Nullable<decimal> rc_交费金额
        {
            get { return _rc_交费金额; }
            set { _rc_交费金额 = value; }
        }
        private Nullable<decimal> _rc_信用卡支付 = null;

        public Nullable<decimal> rc_信用卡支付
        {
            get { return _rc_信用卡支付; }
            set { _rc_信用卡支付 = value; }
        }
        /// <summary>
        /// Points are a nullable int, so only whole points can be held and an unset value is null.
        /// </summary>
        private Nullable<int> _rc_赠送积分 = null;

        public Nullable<int> rc_赠送积分
        {
            get { return _rc_赠送积分; }
            set { _rc_赠送积分 = value; }
        }
        /// <summary>
        /// The plan name is kept as text only, with no link to a vip_planTable row; renaming a plan
        /// through PlanRepository does not change a value already stored here.
        /// </summary>
        private string _p_等级名称 = null;

        public string p_等级名称
        {
            get { return _p_等级名称; }
            set { _p_等级名称 = value; }
        }
        private Nullable<decimal> _rc_赠送金额 = null;

        public Nullable<decimal> rc_赠送金额
        {
            get { return _rc_赠送金额; }
            set { _rc_赠送金额 = value; }
        }
        private Nullable<decimal> _rc_实存金额 = null;

        public Nullable<decimal> rc_实存金额
        {
            get { return _rc_实存金额; }
            set { _rc_实存金额 = value; }
        }
    }
}
