/*
 * Shows a summary report in an embedded ReportViewer. LoadReport turns one sum_统计 record and a
 * name into named report parameters, then renders the report again. The parameter names must match
 * those defined in the embedded report.
 */
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Data.SqlClient;
using System.Data.Objects;
namespace lanvalin.reports
{
    public partial class rp_综合统计Win : Form
    {
        public rp_综合统计Win()
        {
            InitializeComponent();
        }

        internal void LoadReport(sum_统计 s, string sname)
        {
            // The three header parameters pass the record's time and operator strings, plus the
            // caller's name, unchanged.
            ReportParameter paramTime = new ReportParameter("datatime", s.st_时间截);
            ReportParameter paramOP = new ReportParameter("SaleOP", s.op_操作员);
            ReportParameter paramOPlName = new ReportParameter("sName",sname);
            // Money values get a 元 suffix, so 120.50 becomes "120.50元". Reading .Value throws if
            // any of these nullable totals is null.
            ReportParameter p0 = new ReportParameter("pXJJF", s.rc_现金交费.Value + "元");
            ReportParameter p1 = new ReportParameter("pXYKJF", s.rc_信用卡交费.Value + "元");
            ReportParameter p2 = new ReportParameter("pZSJF", s.rc_赠送金额.Value + "元");
            ReportParameter p3 = new ReportParameter("pJFHJ", s.rc_交费合计.Value + "元");
            ReportParameter p4 = new ReportParameter("pXJXF", s.sell_现金消费.Value + "元");
            ReportParameter p5 = new ReportParameter("pZCKXF", s.sell_储值卡消费.Value + "元");
            ReportParameter p6 = new ReportParameter("pXYKXF", s.sell_信用卡消费.Value + "元");
            ReportParameter p7 = new ReportParameter("pDJJXF", s.sell_代金券消费.Value + "元");
            // This figure counts uses of the count card, so it gets the suffix 次 instead of 元.
            ReportParameter p8 = new ReportParameter("pJCKXF", s.sell_计次卡消费 + "次");
            ReportParameter p9 = new ReportParameter("pXFHJ", s.sell_消费合计.Value + "元");
            ReportParameter p10 = new ReportParameter("pXJSR", s.total_现金收入.Value + "元");
            ReportParameter p11 = new ReportParameter("pXYKSR", s.total_信用卡收入.Value + "元");
            ReportParameter p12 = new ReportParameter("pYYJE", s.total_营业金额.Value + "元");

            this.reportViewer.LocalReport.SetParameters(new ReportParameter[] { paramTime, 
                paramOP,paramOPlName, 
                p0,p1,p2,p3,p4,p5,p6,p7,p8,p9,p10,p11,p12
            });
            // Parameters set on LocalReport only show up after RefreshReport renders the report
            // again.
            this.reportViewer.RefreshReport();
        }
    }
}
