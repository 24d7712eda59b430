/*
 * Plain property bag for one member, with no logic; vip_累计交费 is the only nullable amount, so
 * readers must handle a missing value, while the numeric members default to zero.
 */
using System.Data.Objects;
using lanvalin.ui.vip_recharge;

namespace lanvalin.ui.vip_Sell
{
    public class vipData
    {

        public string vip_会员编号 { get; set; }

        public string vip_会员姓名 { get; set; }

        public string vip_会员等级 { get; set; }

        public string vip_会员状态 { get; set; }

        public decimal? vip_累计交费 { get; set; }

        public int vip_会员积分 { get; set; }

        public decimal vip_卡内余额 { get; set; }


        //统一显示整数
        public int vip_剩余次数 { get; set; }

        public string vip_联系电话 { get; set; }

        public string vip_联系地址 { get; set; }

        public string vip_备注信息 { get; set; }
    }
}
