/*
 * Shows a ranking of member payments in a window holding a ReportViewer that renders an embedded
 * local report. SetupUI builds the form once and binds the report's data source to a BindingSource
 * over a DataSet_Reports. Show会员交费排行 then fills a fresh DataSet_Reports kept in AppState with one
 * row per item and points the BindingSource at that table. It also passes the item count and a
 * title as report parameters and refreshes the viewer. It runs after construction and can be
 * called again to show new data.
 */
using Microsoft.Reporting.WinForms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace lanvalin.reports
{
    public class rp_会员交费排行Win : Form
    {
        /// <summary>
        /// Owns the BindingSource, so Dispose releases it along with the form.
        /// </summary>
        private IContainer components = null;
        private ReportViewer reportViewer1;
        private BindingSource dt_会员交费排行BindingSource;
        private DataSet_Reports dataSet_Reports;

        public rp_会员交费排行Win()
        {
            this.SetupUI();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetupUI()
        {
            this.components = new Container();
            ReportDataSource reportDataSource1 = new ReportDataSource();
            this.dt_会员交费排行BindingSource = new BindingSource(this.components);
            this.dataSet_Reports = new DataSet_Reports();
            this.reportViewer1 = new ReportViewer();
            ((ISupportInitialize)this.dt_会员交费排行BindingSource).BeginInit();
            ((ISupportInitialize)this.dataSet_Reports).BeginInit();
            this.SuspendLayout();
            // 
            // dt_会员交费排行BindingSource
            // 
            this.dt_会员交费排行BindingSource.DataMember = lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636977);
            this.dt_会员交费排行BindingSource.DataSource = this.dataSet_Reports;
            // 
            // dataSet_Reports
            // 
            this.dataSet_Reports.DataSetName = lanvalin.ui.vip_Sell.SellStrings.Decode(1250637014);
            this.dataSet_Reports.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = DockStyle.Fill;
            reportDataSource1.Name = lanvalin.ui.setting.StringDecoder.Decode(1250637015);
            // The viewer reads report data through this BindingSource, so replacing its DataSource
            // later changes what the report shows without touching the viewer's data sources.
            reportDataSource1.Value = this.dt_会员交费排行BindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = StringDecoder.DecryptString(1250636937);
            this.reportViewer1.Location = new Point(0, 0);
            this.reportViewer1.Name = StringDecoder.DecryptString(1250637015);
            this.reportViewer1.Size = new Size(761, 630);
            this.reportViewer1.TabIndex = 0;
            // 
            // rp_会员交费排行Win
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(761, 630);
            this.Controls.Add(this.reportViewer1);
            this.Name = lanvalin.ui.setting.StringDecoder.Decode(1250636939);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringDecryptor.DecodeString(1250636941);
            ((ISupportInitialize)this.dt_会员交费排行BindingSource).EndInit();
            ((ISupportInitialize)this.dataSet_Reports).EndInit();
            this.ResumeLayout(false);
        }

        internal void Show会员交费排行(List<rechargeTable_交费排行> lst, string title)
        {
            // A new data set is created on each call, so earlier rows are discarded instead of
            // piling up. It is kept in the shared AppState, not in the form.
            AppState.GetInstance().reportDataSet = new DataSet_Reports();
            foreach (var q in lst)
            {
                // The rc_ amount fields are nullable and read with .Value, so each item must have
                // them set, or the call throws InvalidOperationException before the report is
                // shown.
                AppState.GetInstance().reportDataSet.dt_会员交费排行.Adddt_会员交费排行Row(q.vip_会员编号, q.vip_姓名, q.p_等级名称, q.rc_交费金额.Value, q.rc_现金支付.Value, q.rc_信用卡支付.Value, q.rc_代金券支付.Value, q.rc_赠送金额.Value, q.rc_实存金额.Value, q.rc_充值次数);
            }
            this.dt_会员交费排行BindingSource.DataSource = AppState.GetInstance().reportDataSet.dt_会员交费排行;

            // 合计 carries the number of items, not a sum of amounts: five items give "5".
            var paraHJ = new ReportParameter("合计", lst.Count.ToString());
            var paraTitle = new ReportParameter(lanvalin.ui.login.StringDecoder.DecodeString(1250637019), title);

            // Both parameters are set before RefreshReport, so the redrawn report uses the new
            // count and title.
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { paraHJ, paraTitle });
            this.reportViewer1.RefreshReport();
        }

    }
}
