/*
 * Holds six nullable decimal amounts as plain settable properties, with no calculation or
 * validation of its own.
 */
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;

namespace lanvalin.ui.check_out
{
    public class co_data
    {
        /// <summary>
        /// Being decimal?, each amount can stay null, which is distinct from zero.
        /// </summary>
        public decimal? co_消费金额 { get; set; }
        public decimal? co_现金 { get; set; }
        public decimal? co_储值卡 { get; set; }
        public decimal? co_信用卡 { get; set; }
        public decimal? co_代金券 { get; set; }
        public decimal? co_卡内余额 { get; set; }
    }
}
