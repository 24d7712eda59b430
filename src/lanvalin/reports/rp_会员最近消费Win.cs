/*
 * Shows members with their last purchase date as a local RDLC report, in a viewer that fills the
 * form. InitializeComponent binds the viewer's DataSet1 source to a binding source and loads the
 * embedded report definition. After construction, ShowRecentSales rebuilds the dataset held by the
 * AppState singleton and fills its dt_会员最近消费 table. It then points the binding source at that
 * table, sets two report parameters and refreshes the viewer.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace lanvalin.reports
{
    public partial class rp_会员最近消费Win : Form
    {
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
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.dt_会员最近消费BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet_Reports = new lanvalin.reports.DataSet_Reports();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.dt_会员最近消费BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Reports)).BeginInit();
            this.SuspendLayout();
            // 
            // dt_会员最近消费BindingSource
            // 
            this.dt_会员最近消费BindingSource.DataMember = "dt_会员最近消费";
            this.dt_会员最近消费BindingSource.DataSource = this.dataSet_Reports;
            // 
            // dataSet_Reports
            // 
            this.dataSet_Reports.DataSetName = "DataSet_Reports";
            this.dataSet_Reports.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource4.Name = "DataSet1";
            reportDataSource4.Value = this.dt_会员最近消费BindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource4);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "lanvalin.reports.rp_会员最近消费.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(776, 654);
            this.reportViewer1.TabIndex = 0;
            // 
            // rp_会员最近消费Win
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 654);
            this.Controls.Add(this.reportViewer1);
            this.Name = "rp_会员最近消费Win";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "会员最近消费";
            ((System.ComponentModel.ISupportInitialize)(this.dt_会员最近消费BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Reports)).EndInit();
            this.ResumeLayout(false);
        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource dt_会员最近消费BindingSource;
        private DataSet_Reports dataSet_Reports;
        private System.ComponentModel.IContainer components = null;
        public rp_会员最近消费Win()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists members by last purchase; each member must have a plan and a last purchase time.
        /// </summary>
        internal void ShowRecentSales(List<vip_UserTable> vips, string userName)
        {



            // Replacing the shared dataset drops rows left by any earlier report.
            Common.AppState.GetInstance().reportDataSet = new DataSet_Reports();


            // Members are copied in list order and are not sorted here. An empty list leaves the
            // table empty and sends a count of zero.
            foreach (vip_UserTable vip in vips)
            {
                // The last purchase time is unwrapped with .Value and formatted with the current
                // culture's short date pattern, so its time of day is dropped.
                Common.AppState.GetInstance().reportDataSet.dt_会员最近消费.Adddt_会员最近消费Row(
                    vip.vip_会员编号,
                    vip.vip_姓名,
                    vip.vip_planTable.p_等级名称,
                    vip.vip_联系电话,
                    vip.vip_消费累计,
                   vip.vip_最后消费时间.Value.ToShortDateString(),
                    vip.vip_联系地址
                   );



            }

            // Rebinding to the shared table replaces the designer's empty dataset, so the report
            // reads the rows just added.
            dt_会员最近消费BindingSource.DataSource = Common.AppState.GetInstance().reportDataSet.dt_会员最近消费;


            // The first parameter carries the row count, the second the operator name printed on
            // the report.
            Microsoft.Reporting.WinForms.ReportParameter reportParameter = new Microsoft.Reporting.WinForms.ReportParameter(lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637000), vips.Count.ToString());
            Microsoft.Reporting.WinForms.ReportParameter reportParameter2 = new Microsoft.Reporting.WinForms.ReportParameter(lanvalin.ui.vip_Mg.StringDecoder.Decode(1250637009), userName);
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[]{
                reportParameter,
                reportParameter2

            });

            // Renders the report again with the new rows and parameters.
            this.reportViewer1.RefreshReport();
        }
    }
}
