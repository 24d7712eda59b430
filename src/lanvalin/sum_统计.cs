/*
 * Defines plain property containers with no logic. One class holds a statistics row for a time
 * slot and operator, with consumption amounts, payment amounts and overall totals. Two small
 * classes hold year-month and year-month-day values.
 */
using System;
using System.Data.Objects;
using System.Windows;

namespace lanvalin
{
    /// <summary>
    /// 统计类
    /// </summary>
    /// 
    public class sum_统计
    {
        /// <summary>
        /// This value is stored as a string, not as a DateTime.
        /// </summary>
        public String st_时间截 { get; set; }
        public String op_操作员 { get; set; }

        // 消费
        public decimal? sell_储值卡消费 { get; set; }
        public decimal? sell_代金券消费 { get; set; }
        public decimal? sell_现金消费 { get; set; }
        public decimal? sell_信用卡消费 { get; set; }
        /// <summary>
        /// Unlike the nullable decimal amounts, this value is a plain int, so it defaults to 0
        /// rather than null.
        /// </summary>
        public int sell_计次卡消费 { get; set; }
        public decimal? sell_消费合计 { get; set; }

        // 交费
        public decimal? rc_现金交费 { get; set; }
        public decimal? rc_信用卡交费 { get; set; }
        public decimal? rc_赠送金额 { get; set; }
        public decimal? rc_交费合计 { get; set; }
        // 综合
        public decimal? total_现金收入 { get; set; }
        public decimal? total_信用卡收入 { get; set; }

        public decimal? total_营业金额 { get; set; }
    }

    /// <summary>
    /// 年月
    /// </summary>
    public class ym_年月
    {
        public int Year { get; set; }
        public int month { get; set; }

    }
    /// <summary>
    /// 年月日
    /// </summary>
    public class ym_年月日
    {
        public int Year { get; set; }
        public int month { get; set; }
        public int Day { get; set; }
    }
}
