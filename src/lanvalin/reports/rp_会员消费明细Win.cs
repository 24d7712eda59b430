/*
 * Fills the member consumption detail report from a list of sales and shows it in the form's
 * ReportViewer, with the number of sales and a caption passed as report parameters.
 */
using Common;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace lanvalin.reports
{
    public partial class rp_会员消费明细Win : Form
    {
        public rp_会员消费明细Win()
        {
            InitializeComponent();
        }

        internal void LoadReport(List<sellTable> sellList,string caption)
        {
           // A fresh dataset replaces the one held in AppState, so rows from an earlier load are
           // not carried over.
           AppState.GetInstance().reportDataSet = new DataSet_Reports();
            foreach (var p in sellList)
            {
                // Adds one row per sale. Each sale needs its vip_UserTable loaded and all four
                // payment amounts set, since these are read through .Value; the date is stored as
                // short-date text.
                AppState.GetInstance().reportDataSet.dt_会员消费明细.Adddt_会员消费明细Row(p.vip_UserTable.vip_会员编号, p.vip_UserTable.vip_姓名, p.sl_消费时间.ToShortDateString(), p.sl_消费金额, p.sl_现金支付.Value, p.sl_储值卡支付.Value, p.sl_信用卡支付.Value, p.sl_代金券支付.Value, p.vip_UserTable.vip_消费频率, p.sl_消费备注);
            }
          
            this.bindingSource.DataSource = AppState.GetInstance().reportDataSet.dt_会员消费明细;
            // The count parameter is the number of sales as text, for example "0" for an empty
            // list.
            ReportParameter reportParameter1 = new ReportParameter(lanvalin.ui.login.StringDecoder.DecodeString(1250637000), sellList.Count.ToString());
            ReportParameter reportParameter2 = new ReportParameter(Common.StringDecryptor.DecodeString(1250636999), caption);
            this.reportViewer.LocalReport.SetParameters(new ReportParameter[] { reportParameter1, reportParameter2 });
            this.reportViewer.RefreshReport();

        }
    }
}
