/*
 * Carries one member's details for reports as plain settable properties. rp_会员基本信息Win.LoadReport
 * reads vip_会员编号, vip_会员姓名, vip_会员性别, vip_会员生日, vip_加入日期, vip_会员积分, vip_累计消费, vip_联系电话 and
 * vip_联系地址. It leaves vip_会员等级, vip_卡内余额, vip_剩余次数, vip_禁用 and vip_备注信息 unused.
 */
using System;

namespace lanvalin
{
    /// <summary>
    /// 报表查询
    /// </summary>
    public class vipSelectData
    {
        /// <summary>
        /// No field has an initializer, so until set the strings are null, the numbers 0, vip_累计消费
        /// null and vip_加入日期 DateTime.MinValue.
        /// </summary>
        private string _vip_会员编号;
        private string _vip_会员姓名;
        private string _vip_会员等级;
        private string _vip_会员性别;
        private int _vip_会员积分;
        /// <summary>
        /// The only nullable number; LoadReport casts it to decimal, so it must be set before a
        /// report is built.
        /// </summary>
        private Nullable<decimal> _vip_累计消费;
        private decimal _vip_卡内余额;
        private int _vip_剩余次数;
        private string _vip_会员生日;
        /// <summary>
        /// A real DateTime, unlike vip_会员生日 which is kept as text; an unset value reaches the
        /// report as the short date of DateTime.MinValue.
        /// </summary>
        private DateTime _vip_加入日期;
        private string _vip_禁用;
        private string _vip_联系电话;
        private string _vip_联系地址;
        private string _vip_备注信息;

        public string vip_会员编号
        {
            get { return _vip_会员编号; }
            set { _vip_会员编号 = value; }
        }

        public string vip_会员姓名
        {
            get { return _vip_会员姓名; }
            set { _vip_会员姓名 = value; }
        }

        public string vip_会员等级
        {
            get { return _vip_会员等级; }
            set { _vip_会员等级 = value; }
        }

        public string vip_会员性别
        {
            get { return _vip_会员性别; }
            set { _vip_会员性别 = value; }
        }

        public int vip_会员积分
        {
            get { return _vip_会员积分; }
            set { _vip_会员积分 = value; }
        }

        public Nullable<decimal> vip_累计消费
        {
            get { return _vip_累计消费; }
            set { _vip_累计消费 = value; }
        }

        public decimal vip_卡内余额
        {
            get { return _vip_卡内余额; }
            set { _vip_卡内余额 = value; }
        }

        public int vip_剩余次数
        {
            get { return _vip_剩余次数; }
            set { _vip_剩余次数 = value; }
        }

        public string vip_会员生日
        {
            get { return _vip_会员生日; }
            set { _vip_会员生日 = value; }
        }

        public DateTime vip_加入日期
        {
            get { return _vip_加入日期; }
            set { _vip_加入日期 = value; }
        }

        /// <summary>
        /// vip_禁用 is a string, not a bool, so any text can be stored; nothing here checks it.
        /// </summary>
        public string vip_禁用
        {
            get { return _vip_禁用; }
            set { _vip_禁用 = value; }
        }

        public string vip_联系电话
        {
            get { return _vip_联系电话; }
            set { _vip_联系电话 = value; }
        }

        public string vip_联系地址
        {
            get { return _vip_联系地址; }
            set { _vip_联系地址 = value; }
        }

        public string vip_备注信息
        {
            get { return _vip_备注信息; }
            set { _vip_备注信息 = value; }
        }
    }
}
