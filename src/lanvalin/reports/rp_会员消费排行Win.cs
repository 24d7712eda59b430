/*
 * Shows a member spending ranking as a local RDLC report, in a viewer docked to fill the form.
 * InitializeComponent connects the viewer's DataSet1 source to a binding source over the dt_会员消费排行
 * table and loads the embedded report definition. ShowSellRanking rebuilds the dataset held by the
 * AppState singleton and copies each ranking entry into it. It then rebinds the binding source to
 * that table, passes the entry count and user name as report parameters and refreshes the viewer.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace lanvalin.reports
{
    public partial class rp_会员消费排行Win : Form
    {
        /// <summary>
        /// Disposes the designer container, which owns the binding source created in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and EndInit keep the binding source and dataset in initialization mode while
        /// their properties are set. Dock.Fill makes the viewer follow the form's size rather than
        /// its fixed size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource5 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.dt_会员消费排行BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet_Reports = new lanvalin.reports.DataSet_Reports();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.dt_会员消费排行BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Reports)).BeginInit();
            this.SuspendLayout();
            // 
            // dt_会员消费排行BindingSource
            // 
            this.dt_会员消费排行BindingSource.DataMember = "dt_会员消费排行";
            this.dt_会员消费排行BindingSource.DataSource = this.dataSet_Reports;

            this.dataSet_Reports.DataSetName = "DataSet_Reports";
            this.dataSet_Reports.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource5.Name = "DataSet1";
            reportDataSource5.Value = this.dt_会员消费排行BindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource5);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "lanvalin.reports.rp_会员消费排行.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(784, 646);
            this.reportViewer1.TabIndex = 0;
            // 
            // rp_会员消费排行Win
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 646);
            this.Controls.Add(this.reportViewer1);
            this.Name = "rp_会员消费排行Win";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "会员消费排行";
            ((System.ComponentModel.ISupportInitialize)(this.dt_会员消费排行BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Reports)).EndInit();
            this.ResumeLayout(false);
        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        /// <summary>
        /// The viewer reads its data through this binding source, and ShowSellRanking reassigns its
        /// DataSource on each call.
        /// </summary>
        private System.Windows.Forms.BindingSource dt_会员消费排行BindingSource;
        private DataSet_Reports dataSet_Reports;
        private System.ComponentModel.IContainer components = null;
        public rp_会员消费排行Win()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the ranking table from sales and shows it; an empty list still renders the report
        /// with a count of zero.
        /// </summary>
        internal void ShowSellRanking(List<sellTable_消费排行> sales, string userName)
        {



            // A fresh shared dataset replaces any earlier one, so rows never pile up across calls.
            Common.AppState.GetInstance().reportDataSet = new DataSet_Reports();


            // Entries are copied in list order with no sorting here, so any ranking order must
            // already be present in sales.
            foreach (sellTable_消费排行 sell in sales)
            {
                // The five amounts are unwrapped with .Value, so each must be present. sl_计次消费小计
                // and vip_消费频率 are passed as they are.
                Common.AppState.GetInstance().reportDataSet.dt_会员消费排行.Adddt_会员消费排行Row(
                    sell.vip_会员编号,
                    sell.vip_姓名,
                    sell.p_等级名称,
                    sell.sl_消费金额.Value,
                    sell.sl_现金支付.Value,
                    sell.sl_储值卡支付.Value,
                    sell.sl_信用卡支付.Value,
                    sell.sl_代金券支付.Value,
                    sell.sl_计次消费小计,
                    sell.vip_消费频率
                   );



            }

            // Rebinding to the shared table replaces the designer's empty dataset as the report
            // source.
            dt_会员消费排行BindingSource.DataSource = Common.AppState.GetInstance().reportDataSet.dt_会员消费排行;


            // Parameter names must match those declared in the rdlc, or SetParameters throws.
            Microsoft.Reporting.WinForms.ReportParameter reportParameter = new Microsoft.Reporting.WinForms.ReportParameter(Lookup.StringResolver.GetString(1250637015), sales.Count.ToString());
            // For example, a list of 12 entries sends the string "12" as the first parameter and
            // passes userName unchanged as the second.
            Microsoft.Reporting.WinForms.ReportParameter reportParameter2 = new Microsoft.Reporting.WinForms.ReportParameter(lanvalin.ui.login.StringDecoder.DecodeString(1250637019), userName);
            // Both parameters are set in one call, before the refresh below.
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter[]{
                reportParameter,
                reportParameter2

            });


            // Needed after changing data and parameters; without it the viewer keeps the old
            // render.
            this.reportViewer1.RefreshReport();
        }
    }
}
