using System.Windows.Forms;
using lanvalin.reports;
using Xunit;

namespace lanvalin.Tests
{
    public class ReportDataSetTests
    {
        // The report forms bind a BindingSource to the shared data set by the table names in
        // their designers, then show the rows that their loaders add.
        [Fact]
        public void ReportTables_BindUnderTheFormsDataMembers()
        {
            DataSet_Reports reports = new DataSet_Reports();
            foreach (string dataMember in new[] { "dt_会员交费明细", "dt_会员基本信息", "dt_会员最近消费", "dt_会员消费排行", "dt_会员消费明细" })
            {
                Assert.Empty(new BindingSource(reports, dataMember));
            }

            BindingSource ranking = new BindingSource(reports, "dt_会员消费排行");
            reports.dt_会员消费排行.Adddt_会员消费排行Row("0001", "张三", "普通会员", 120m, 100m, 20m, 0m, 0m, 3, 2m);

            Assert.Single(ranking);
            Assert.Equal(120m, reports.dt_会员消费排行.Rows[0]["sl_消费金额"]);
        }
    }
}
