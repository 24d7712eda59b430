/*
 * Holds one row of per-member sales figures as plain settable properties with no logic of its own;
 * like rechargeTable_交费排行, its strings and nullable amounts start null and its counts are plain
 * ints.
 */
using System;

namespace lanvalin
{
    /// <summary>
    /// 消费记录综合查询
    /// </summary>
    public class sellTable_消费排行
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
        /// Payment and amount properties are nullable and start null, so an unset value differs
        /// from a zero total.
        /// </summary>
        private Nullable<decimal> _sl_储值卡支付 = null;

        public Nullable<decimal> sl_储值卡支付
        {
            get { return _sl_储值卡支付; }
            set { _sl_储值卡支付 = value; }
        }
        private Nullable<decimal> _sl_代金券支付 = null;

        public Nullable<decimal> sl_代金券支付
        {
            get { return _sl_代金券支付; }
            set { _sl_代金券支付 = value; }
        }
        /// <summary>
        /// A plain int, so when unset it reads 0 rather than null.
        /// </summary>
        private int _sl_计次消费小计;

        public int sl_计次消费小计
        {
            get { return _sl_计次消费小计; }
            set { _sl_计次消费小计 = value; }
        }
        private Nullable<decimal> _sl_现金支付 = null;

        public Nullable<decimal> sl_现金支付
        {
            get { return _sl_现金支付; }
            set { _sl_现金支付 = value; }
        }
        private Nullable<decimal> _sl_消费金额 = null;

        public Nullable<decimal> sl_消费金额
        {
            get { return _sl_消费金额; }
            set { _sl_消费金额 = value; }
        }
        private Nullable<decimal> _sl_信用卡支付 = null;

        public Nullable<decimal> sl_信用卡支付
        {
            get { return _sl_信用卡支付; }
            set { _sl_信用卡支付 = value; }
        }
        /// <summary>
        /// Like sl_计次消费小计, a plain int that defaults to 0.
        /// </summary>
        private int _vip_消费频率;

        public int vip_消费频率
        {
            get { return _vip_消费频率; }
            set { _vip_消费频率 = value; }
        }
        /// <summary>
        /// Points are a nullable int, so only whole points are held and an unset value is null.
        /// </summary>
        private Nullable<int> _sl_本次积分 = null;

        public Nullable<int> sl_本次积分
        {
            get { return _sl_本次积分; }
            set { _sl_本次积分 = value; }
        }
        /// <summary>
        /// A copied plan name, not a reference to vip_planTable; it keeps whatever text was
        /// assigned.
        /// </summary>
        private string _p_等级名称 = null;

        public string p_等级名称
        {
            get { return _p_等级名称; }
            set { _p_等级名称 = value; }
        }
    }
}
