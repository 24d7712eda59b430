/*
 * Shows a member payment report in a WinForms ReportViewer. InitializeComponent binds the viewer's
 * local report, which is loaded from an embedded RDLC resource, to a BindingSource under the data
 * source name the report expects. LoadReport then fills a new report dataset from recharge
 * records, points the BindingSource at its table, sets the date-range and count parameters and
 * refreshes the viewer. LoadReport relies on the binding made in the constructor, so it must run
 * after construction.
 */
namespace lanvalin.reports
{
    using Microsoft.Reporting.WinForms;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using lanvalin.ui.login;
    using lanvalin.ui.setting;
    using lanvalin.ui.vip_Sell;
    using lanvalin.ui.vip_Mg;
    using lanvalin.ui.vip_recharge;
    
    public class rp_会员交费Win : Form
    {
        private ReportViewer reportViewer;
        private BindingSource bindingSource;
        private DataSet_Reports dataSetReports;
        private IContainer components = null;

        public rp_会员交费Win() => InitializeComponent();

		internal void LoadReport(List<rechargeTable> recharges, string starttime, string endtime)
		{
			// The dataset lives on the shared AppState instance and is replaced on every call, so
			// rows from an earlier load are dropped rather than appended.
			global::Common.AppState.GetInstance().reportDataSet = new DataSet_Reports();
			foreach (var r in recharges)
			{
				// The .Value reads on the nullable amount and count fields throw when any of them
				// is null, which ends the load before the viewer is refreshed.
				global::Common.AppState.GetInstance().reportDataSet.dt_会员交费.Adddt_会员交费Row(r.rc_充值日期, r.rc_充值类型, r.rc_充值金额.Value, r.rc_赠送金额.Value, r.rc_实存金额.Value, r.rc_充值次数.Value, r.operatorTable.ot_用户名, r.rc_备注);
			}
			bindingSource.DataSource = global::Common.AppState.GetInstance().reportDataSet.dt_会员交费;

			var reportparam1 = new ReportParameter("Star_Time", starttime);
			var reportparam2 = new ReportParameter("End_Time", endtime);
			// Count_C is the number of records passed in, so 12 recharges give the text "12".
			var reportparam3 = new ReportParameter("Count_C", recharges.Count.ToString());
			//添加到报表参数数组中
			this.reportViewer.LocalReport.SetParameters(new ReportParameter[] { reportparam1, reportparam2, reportparam3 });
			// The new rows and parameters are rendered only after this refresh.
			this.reportViewer.RefreshReport();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            var reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            components = new System.ComponentModel.Container();
            bindingSource = new System.Windows.Forms.BindingSource(components);
            dataSetReports = new DataSet_Reports();
            reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataSetReports)).BeginInit();
            this.SuspendLayout();
            bindingSource.DataMember = global::Common.StringDecryptor.DecodeString(1250636977);
            bindingSource.DataSource = dataSetReports;
            dataSetReports.DataSetName = lanvalin.ui.setting.StringDecoder.Decode(1250637005);
            dataSetReports.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "DataSet_Reports_dt_会员交费";
            reportDataSource1.Value = this.bindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "lanvalin.reports.rp_会员交费.rdlc";
            reportViewer.Location = new System.Drawing.Point(0, 0);
            reportViewer.Name = "ReportViewer";
            reportViewer.Size = new System.Drawing.Size(716, 701);
            reportViewer.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(716, 701);
            this.Controls.Add(reportViewer);
            this.Name = "rp_会员交费Win";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = global::Lookup.StringResolver.GetString(1250636934);
            ((System.ComponentModel.ISupportInitialize)(bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataSetReports)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
