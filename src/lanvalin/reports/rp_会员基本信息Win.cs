/*
 * Shows a member listing report. LoadReport puts a fresh DataSet_Reports into the shared
 * AppState.reportDataSet and adds one dt_会员基本信息 row per vipSelectData. It then binds the viewer to
 * that table, passes the list size as the only parameter and refreshes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using lanvalin.ui.setting;
using lanvalin.ui.login;
using lanvalin.ui.vip_Sell;
using Common;

namespace lanvalin.reports
{
    public partial class rp_会员基本信息Win : Form
    {
        public rp_会员基本信息Win()
        {
            InitializeComponent();
        }


        /// <summary>
        ///  加载基本信息方法
        /// </summary>
        internal void LoadReport(List<vipSelectData> _vipDataList)
        {

            AppState.GetInstance().reportDataSet = new DataSet_Reports();
            foreach (vipSelectData vipData in _vipDataList)
            {
                // vip_累计消费 is nullable, so a member with no recorded total throws
                // InvalidOperationException at the cast; vip_会员生日 passes as stored text while
                // vip_加入日期 is formatted as a short date.
                AppState.GetInstance().reportDataSet.dt_会员基本信息.Adddt_会员基本信息Row(vipData.vip_会员编号, vipData.vip_会员姓名, vipData.vip_会员性别, vipData.vip_会员生日, vipData.vip_加入日期.ToShortDateString(), vipData.vip_会员积分, (decimal)vipData.vip_累计消费, vipData.vip_联系电话, vipData.vip_联系地址);
            }

            this.dt_会员基本信息BindingSource.DataSource = AppState.GetInstance().reportDataSet.dt_会员基本信息;//记录集名//需要同步控件显示

            //report参数
            Microsoft.Reporting.WinForms.ReportParameter _totleVip = new Microsoft.Reporting.WinForms.ReportParameter(Common.StringDecryptor.DecodeString(1250637001), _vipDataList.Count.ToString());//会员总数
            this.reportViewer1.LocalReport.SetParameters(new[] { _totleVip });

            this.reportViewer1.RefreshReport();
        }
    }
}
