/*
 * Typed data set for the report forms, with eight tables, each made from a list of column name and
 * type pairs and filled through its typed Add...Row method. The constructor creates each table
 * once, adds it to Tables and keeps it in the matching property. Rows added through a property
 * therefore appear in whatever binding reads the set by table name. ReportDataTable does the
 * shared work: its constructor turns the pairs into columns and AddRow hands values to Rows.Add by
 * position. Each typed method must therefore list its arguments in the same order as its
 * constructor lists the columns.
 */
using System;
using System.Data;

namespace lanvalin.reports
{
    /// <summary>
    /// 报表数据集: 每个报表窗体填一张表, 表名与窗体绑定的 DataMember 相同.
    /// </summary>
    public class DataSet_Reports : DataSet
    {
        /// <summary>
        /// Each assignment inside Add makes the property and the table in Tables the same object.
        /// Table names must stay unique in one DataSet, because DataTableCollection.Add throws
        /// DuplicateNameException on a repeated name.
        /// </summary>
        public DataSet_Reports()
        {
            this.DataSetName = "DataSet_Reports";
            this.Tables.Add(this.dt_会员交费 = new dt_会员交费DataTable());
            this.Tables.Add(this.dt_会员基本信息 = new dt_会员基本信息DataTable());
            this.Tables.Add(this.dt_会员交费明细 = new dt_会员交费明细DataTable());
            this.Tables.Add(this.dt_会员消费排行 = new dt_会员消费排行DataTable());
            this.Tables.Add(this.dt_会员最近消费 = new dt_会员最近消费DataTable());
            this.Tables.Add(this.dt_会员消费明细 = new dt_会员消费明细DataTable());
            this.Tables.Add(this.dt_会员积分兑换 = new dt_会员积分兑换DataTable());
            this.Tables.Add(this.dt_会员交费排行 = new dt_会员交费排行DataTable());
        }

        /// <summary>
        /// The setters are private and used only by the constructor, so callers cannot replace a
        /// table that the set and its bindings already hold.
        /// </summary>
        public dt_会员交费DataTable dt_会员交费 { get; private set; }
        public dt_会员基本信息DataTable dt_会员基本信息 { get; private set; }
        public dt_会员交费明细DataTable dt_会员交费明细 { get; private set; }
        public dt_会员消费排行DataTable dt_会员消费排行 { get; private set; }
        public dt_会员最近消费DataTable dt_会员最近消费 { get; private set; }
        public dt_会员消费明细DataTable dt_会员消费明细 { get; private set; }
        public dt_会员积分兑换DataTable dt_会员积分兑换 { get; private set; }
        public dt_会员交费排行DataTable dt_会员交费排行 { get; private set; }

        /// <summary>
        /// 列按 名称, 类型 成对给出; 新行的值按列的顺序给出.
        /// </summary>
        public abstract class ReportDataTable : DataTable
        {
            /// <summary>
            /// Even indexes are cast to string as column names and odd indexes to Type. ("a",
            /// typeof(int), "b", typeof(string)) yields column a of int and column b of string. An
            /// empty list yields no columns, and an odd count makes columns[i + 1] run past the
            /// end.
            /// </summary>
            protected ReportDataTable(string tableName, params object[] columns)
                : base(tableName)
            {
                for (int i = 0; i < columns.Length; i += 2)
                    this.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            }

            /// <summary>
            /// Rows.Add fills the columns by position, converting each value to the column type,
            /// and adds the row to the table at once. A binding on the table sees it immediately,
            /// and passing more values than there are columns throws.
            /// </summary>
            protected DataRow AddRow(params object[] values)
            {
                return this.Rows.Add(values);
            }
        }

        /// <summary>
        /// This table is the only one that keeps rc_充值日期 as DateTime; the detail table below stores
        /// the same column name as string.
        /// </summary>
        public class dt_会员交费DataTable : ReportDataTable
        {
            public dt_会员交费DataTable()
                : base("dt_会员交费", "rc_充值日期", typeof(DateTime), "rc_充值类型", typeof(string), "rc_充值金额", typeof(decimal), "rc_赠送金额", typeof(decimal),
                      "rc_实存金额", typeof(decimal), "rc_充值次数", typeof(int), "ot_用户名", typeof(string), "rc_备注", typeof(string))
            {
            }

            /// <summary>
            /// The argument order mirrors the column order above, so a reordered column needs the
            /// same change in this argument list.
            /// </summary>
            public DataRow Adddt_会员交费Row(DateTime rc_充值日期, string rc_充值类型, decimal rc_充值金额, decimal rc_赠送金额, decimal rc_实存金额, int rc_充值次数, string ot_用户名, string rc_备注)
            {
                return AddRow(rc_充值日期, rc_充值类型, rc_充值金额, rc_赠送金额, rc_实存金额, rc_充值次数, ot_用户名, rc_备注);
            }
        }

        /// <summary>
        /// Birthday and join date are string columns here, so callers format the dates before
        /// adding a row.
        /// </summary>
        public class dt_会员基本信息DataTable : ReportDataTable
        {
            public dt_会员基本信息DataTable()
                : base("dt_会员基本信息", "vip_会员编号", typeof(string), "vip_会员姓名", typeof(string), "vip_会员性别", typeof(string), "vip_会员生日", typeof(string),
                      "vip_加入日期", typeof(string), "vip_会员积分", typeof(int), "vip_累计消费", typeof(decimal), "vip_联系电话", typeof(string), "vip_联系地址", typeof(string))
            {
            }

            public DataRow Adddt_会员基本信息Row(string vip_会员编号, string vip_会员姓名, string vip_会员性别, string vip_会员生日, string vip_加入日期, int vip_会员积分, decimal vip_累计消费, string vip_联系电话, string vip_联系地址)
            {
                return AddRow(vip_会员编号, vip_会员姓名, vip_会员性别, vip_会员生日, vip_加入日期, vip_会员积分, vip_累计消费, vip_联系电话, vip_联系地址);
            }
        }

        /// <summary>
        /// Eleven columns, giving the total amount, its split across cash, credit card and voucher,
        /// the bonus and stored amounts, and the recharge count.
        /// </summary>
        public class dt_会员交费明细DataTable : ReportDataTable
        {
            public dt_会员交费明细DataTable()
                : base("dt_会员交费明细", "vip_会员编号", typeof(string), "vip_姓名", typeof(string), "rc_充值日期", typeof(string), "rc_充值类型", typeof(string),
                      "rc_充值金额", typeof(decimal), "rc_现金支付", typeof(decimal), "rc_信用卡支付", typeof(decimal), "rc_代金券支付", typeof(decimal),
                      "rc_赠送金额", typeof(decimal), "rc_实存金额", typeof(decimal), "rc_充值次数", typeof(int))
            {
            }

            public DataRow Adddt_会员交费明细Row(string vip_会员编号, string vip_姓名, string rc_充值日期, string rc_充值类型, decimal rc_充值金额, decimal rc_现金支付, decimal rc_信用卡支付, decimal rc_代金券支付, decimal rc_赠送金额, decimal rc_实存金额, int rc_充值次数)
            {
                return AddRow(vip_会员编号, vip_姓名, rc_充值日期, rc_充值类型, rc_充值金额, rc_现金支付, rc_信用卡支付, rc_代金券支付, rc_赠送金额, rc_实存金额, rc_充值次数);
            }
        }

        /// <summary>
        /// Here vip_消费频率 is decimal, while in the consumption detail table it is int, so values for
        /// each table must match its own type.
        /// </summary>
        public class dt_会员消费排行DataTable : ReportDataTable
        {
            public dt_会员消费排行DataTable()
                : base("dt_会员消费排行", "vip_会员编号", typeof(string), "vip_姓名", typeof(string), "p_等级名称", typeof(string), "sl_消费金额", typeof(decimal),
                      "sl_现金支付", typeof(decimal), "sl_储值卡支付", typeof(decimal), "sl_信用卡支付", typeof(decimal), "sl_代金券支付", typeof(decimal),
                      "sl_计次消费小计", typeof(int), "vip_消费频率", typeof(decimal))
            {
            }

            public DataRow Adddt_会员消费排行Row(string vip_会员编号, string vip_姓名, string p_等级名称, decimal sl_消费金额, decimal sl_现金支付, decimal sl_储值卡支付, decimal sl_信用卡支付, decimal sl_代金券支付, int sl_计次消费小计, decimal vip_消费频率)
            {
                return AddRow(vip_会员编号, vip_姓名, p_等级名称, sl_消费金额, sl_现金支付, sl_储值卡支付, sl_信用卡支付, sl_代金券支付, sl_计次消费小计, vip_消费频率);
            }
        }

        /// <summary>
        /// vip_最后消费时间 is held as string rather than a date, so its sort order is text order.
        /// </summary>
        public class dt_会员最近消费DataTable : ReportDataTable
        {
            public dt_会员最近消费DataTable()
                : base("dt_会员最近消费", "vip_会员编号", typeof(string), "vip_姓名", typeof(string), "p_等级名称", typeof(string), "vip_联系电话", typeof(string),
                      "vip_消费累计", typeof(decimal), "vip_最后消费时间", typeof(string), "vip_联系地址", typeof(string))
            {
            }

            public DataRow Adddt_会员最近消费Row(string vip_会员编号, string vip_姓名, string p_等级名称, string vip_联系电话, decimal vip_消费累计, string vip_最后消费时间, string vip_联系地址)
            {
                return AddRow(vip_会员编号, vip_姓名, p_等级名称, vip_联系电话, vip_消费累计, vip_最后消费时间, vip_联系地址);
            }
        }

        /// <summary>
        /// vip_消费频率 is an int column in this table.
        /// </summary>
        public class dt_会员消费明细DataTable : ReportDataTable
        {
            public dt_会员消费明细DataTable()
                : base("dt_会员消费明细", "vip_会员编号", typeof(string), "vip_姓名", typeof(string), "sl_消费时间", typeof(string), "sl_消费金额", typeof(decimal),
                      "sl_现金支付", typeof(decimal), "sl_储值卡支付", typeof(decimal), "sl_信用卡支付", typeof(decimal), "sl_代金券支付", typeof(decimal),
                      "vip_消费频率", typeof(int), "sl_消费备注", typeof(string))
            {
            }

            public DataRow Adddt_会员消费明细Row(string vip_会员编号, string vip_姓名, string sl_消费时间, decimal sl_消费金额, decimal sl_现金支付, decimal sl_储值卡支付, decimal sl_信用卡支付, decimal sl_代金券支付, int vip_消费频率, string sl_消费备注)
            {
                return AddRow(vip_会员编号, vip_姓名, sl_消费时间, sl_消费金额, sl_现金支付, sl_储值卡支付, sl_信用卡支付, sl_代金券支付, vip_消费频率, sl_消费备注);
            }
        }

        /// <summary>
        /// pt_积分减少 and pt_剩余积分 are int columns, matching the int points column of the basic member
        /// table.
        /// </summary>
        public class dt_会员积分兑换DataTable : ReportDataTable
        {
            public dt_会员积分兑换DataTable()
                : base("dt_会员积分兑换", "vip_会员编号", typeof(string), "vip_姓名", typeof(string), "p_等级名称", typeof(string), "pt_兑换时间", typeof(string),
                      "pt_积分减少", typeof(int), "pt_剩余积分", typeof(int), "ot_用户名", typeof(string), "pt_备注", typeof(string))
            {
            }

            public DataRow Adddt_会员积分兑换Row(string vip_会员编号, string vip_姓名, string p_等级名称, string pt_兑换时间, int pt_积分减少, int pt_剩余积分, string ot_用户名, string pt_备注)
            {
                return AddRow(vip_会员编号, vip_姓名, p_等级名称, pt_兑换时间, pt_积分减少, pt_剩余积分, ot_用户名, pt_备注);
            }
        }

        /// <summary>
        /// Unlike the recharge and recharge detail tables, where rc_充值次数 is int, this table makes
        /// it decimal.
        /// </summary>
        public class dt_会员交费排行DataTable : ReportDataTable
        {
            public dt_会员交费排行DataTable()
                : base("dt_会员交费排行", "vip_会员编号", typeof(string), "vip_姓名", typeof(string), "p_等级名称", typeof(string), "rc_交费金额", typeof(decimal),
                      "rc_现金支付", typeof(decimal), "rc_信用卡支付", typeof(decimal), "rc_代金券支付", typeof(decimal), "rc_赠送金额", typeof(decimal),
                      "rc_实存金额", typeof(decimal), "rc_充值次数", typeof(decimal))
            {
            }

            /// <summary>
            /// rc_充值次数 is taken as decimal to match the column type of this table.
            /// </summary>
            public DataRow Adddt_会员交费排行Row(string vip_会员编号, string vip_姓名, string p_等级名称, decimal rc_交费金额, decimal rc_现金支付, decimal rc_信用卡支付, decimal rc_代金券支付, decimal rc_赠送金额, decimal rc_实存金额, decimal rc_充值次数)
            {
                return AddRow(vip_会员编号, vip_姓名, p_等级名称, rc_交费金额, rc_现金支付, rc_信用卡支付, rc_代金券支付, rc_赠送金额, rc_实存金额, rc_充值次数);
            }
        }
    }
}
