using System;

namespace lanvalin.ui.vip_Sell
{
    /// <summary>
    /// One row of a recharge export; money fields are decimal, and the count product and its
    /// recharge count describe count-based recharges.
    /// </summary>
    public class ex_rechargeData
    {
        /// <summary>
        /// 充值日期
        /// </summary>
        public DateTime 充值日期 { set; get; }

        /// <summary>
        /// 充值类型
        /// </summary>
        public string 充值类型 { set; get; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal 充值金额 { set; get; }

        /// <summary>
        /// 现金支付
        /// </summary>
        public decimal 现金支付 { set; get; }

        /// <summary>
        /// 储值卡支付
        /// </summary>
        public decimal 储值卡支付 { set; get; }

        /// <summary>
        /// 信用卡支付
        /// </summary>
        public decimal 信用卡支付 { set; get; }

        /// <summary>
        /// 代金券支付
        /// </summary>
        public decimal 代金券支付 { set; get; }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal 赠送金额 { set; get; }   

        /// <summary>
        /// 实存金额
        /// </summary>
        public decimal 实存金额 { set; get; }   

        /// <summary>
        /// 计次商品
        /// </summary>
        public string 计次商品 { set; get; }

        /// <summary>
        /// 充值次数 
        /// </summary>
        public int 充值次数 { set; get; }

        /// <summary>
        /// 备注
        /// </summary>
        public string 备注 { set; get; }
    }
}
