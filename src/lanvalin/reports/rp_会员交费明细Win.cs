/*
 * Fills a report viewer form with one row per recharge record and renders it. LoadReport must run
 * after the constructor, because InitializeComponent creates the viewer and its binding source.
 * Each call swaps a new DataSet_Reports into AppState.reportDataSet and fills dt_会员交费明细. It then
 * rebinds the source that the viewer's DataSet1 reads, sets two parameters and refreshes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using lanvalin.ui.login;
using lanvalin.reports;
using lanvalin.ui.setting;
using Common;

namespace lanvalin.reports
{
    public partial class rp_会员交费明细Win : Form
    {
        public rp_会员交费明细Win()
        {
            InitializeComponent();
        }

        internal void LoadReport(List<rechargeTable> _rechargeList,string timeVip)
        {
            AppState.GetInstance().reportDataSet = new DataSet_Reports();
            foreach (rechargeTable recharge in _rechargeList)
            {
                // Casting a null Nullable throws InvalidOperationException, so every cast field
                // that is nullable must hold a value, and vip_UserTable must be non-null; the date
                // uses the current culture's short form.
                AppState.GetInstance().reportDataSet.dt_会员交费明细.Adddt_会员交费明细Row(recharge.vip_UserTable.vip_会员编号, recharge.vip_UserTable.vip_姓名, recharge.rc_充值日期.ToShortDateString(), recharge.rc_充值类型, (decimal)recharge.rc_充值金额, (decimal)recharge.rc_现金支付, (decimal)recharge.rc_信用卡支付, (decimal)recharge.rc_代金券支付, (decimal)recharge.rc_赠送金额, (decimal)recharge.rc_实存金额, (int)recharge.rc_充值次数);
            }
            this.dt_会员交费明细BindingSource.DataSource = AppState.GetInstance().reportDataSet.dt_会员交费明细;

            //report参数
            Microsoft.Reporting.WinForms.ReportParameter _paraTitle = new Microsoft.Reporting.WinForms.ReportParameter("title", _rechargeList.Count.ToString());//条数标题
            Microsoft.Reporting.WinForms.ReportParameter _timeVip = new Microsoft.Reporting.WinForms.ReportParameter(StringDecoder.DecryptString(1250637003), timeVip);
            this.reportViewer1.LocalReport.SetParameters(new[] {_paraTitle,_timeVip});

            this.reportViewer1.RefreshReport();
        }
    }
}
