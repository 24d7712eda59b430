/*
 * Shows a points report for members in a WinForms dialog, with a ReportViewer filling the whole
 * window. InitializeComponent binds a BindingSource over a typed report data set into the viewer's
 * local report as its data source. FillReport must run after construction: it builds a fresh data
 * set from pointsTable records, rebinds the source, sets two parameters and refreshes the viewer.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Common;
using lanvalin.ui.setting;
using lanvalin.ui.vip_recharge;
using lanvalin.ui.login;
using lanvalin.ui;

namespace lanvalin.reports
{
    public class rp_会员积分兑换Win : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ReportViewer reportViewer1;
        private BindingSource dt_会员积分兑换BindingSource;
        private DataSet_Reports dataSet_Reports;

        public rp_会员积分兑换Win()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the BindingSource created with it, so disposing the container
            // also releases that binding.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BeginInit/EndInit and SuspendLayout/ResumeLayout pairs hold back binding and layout
        /// work until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ReportDataSource reportDataSource1 = new ReportDataSource();
            this.dt_会员积分兑换BindingSource = new BindingSource(this.components);
            this.dataSet_Reports = new DataSet_Reports();
            this.reportViewer1 = new ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.dt_会员积分兑换BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Reports)).BeginInit();
            this.SuspendLayout();
            // 
            // dt_会员积分兑换BindingSource
            // 
            this.dt_会员积分兑换BindingSource.DataMember = lanvalin.ui.vip_recharge.StringDecoder.Decode(1250636935);
            this.dt_会员积分兑换BindingSource.DataSource = this.dataSet_Reports;
            // 
            // dataSet_Reports
            // 
            this.dataSet_Reports.DataSetName = lanvalin.ui.vip_Sell.SellStrings.GetString(1250637014);
            this.dataSet_Reports.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = DockStyle.Fill;
            reportDataSource1.Name = lanvalin.ui.setting.StringDecoder.DecodeString(1250637015);
            reportDataSource1.Value = this.dt_会员积分兑换BindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = StringDecoder.DecryptString(1250636930);
            this.reportViewer1.Location = new Point(0, 0);
            this.reportViewer1.Name = StringDecoder.DecryptString(1250637015);
            this.reportViewer1.Size = new Size(651, 624);
            this.reportViewer1.TabIndex = 0;
            // 
            // rp_会员积分兑换Win
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(651, 624);
            this.Controls.Add(this.reportViewer1);
            this.Name = lanvalin.ui.setting.StringDecoder.DecodeString(1250636929);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringDecryptor.DecodeString(1250636933);
            ((System.ComponentModel.ISupportInitialize)(this.dt_会员积分兑换BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Reports)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each call replaces the shared report data set, so rows never pile up across calls; empty
        /// data gives a report with a count of zero.
        /// </summary>
        internal void FillReport(List<pointsTable>data,string type)
        {
            AppState.GetInstance().reportDataSet = new DataSet_Reports();
            // A record without a linked user, plan or operator throws here, before the viewer is
            // rebound. Dates are formatted with the current culture's short pattern.
            foreach (pointsTable rt in data)
              AppState.GetInstance().reportDataSet.dt_会员积分兑换.Adddt_会员积分兑换Row(rt.vip_UserTable.vip_会员编号,rt.vip_UserTable.vip_姓名,rt.vip_UserTable.vip_planTable.p_等级名称,
                   rt.pt_兑换时间.ToShortDateString(),rt.pt_积分减少.Value,rt.pt_剩余积分,rt.operatorTable.ot_用户名,rt.pt_备注);
             // Rebinding to the new table is needed because the designer binding still points at
             // the old data set.
             dt_会员积分兑换BindingSource.DataSource = AppState.GetInstance().reportDataSet.dt_会员积分兑换;
            
            // Parameter names must match those declared in the embedded report, or SetParameters
            // throws.
            ReportParameter rpt = new ReportParameter("Parameter3",data.Count.ToString());
            // Parameter3 carries the record count, so three records give "3". The type string is
            // passed on unchanged.
            ReportParameter rpt1 = new ReportParameter("Parameter1", type);
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { rpt,rpt1 });
            // Without this refresh the viewer keeps showing the earlier rows and parameters.
            this.reportViewer1.RefreshReport();
           
        }
    }
}
