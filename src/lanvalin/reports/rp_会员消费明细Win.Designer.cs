using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Lookup;

namespace lanvalin.reports
{
    partial class rp_会员消费明细Win
    {
        private IContainer components = null;
        private BindingSource bindingSource;
        private ReportViewer reportViewer;
        private DataSet_Reports dataSetReports;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ReportDataSource reportDataSource1 = new ReportDataSource();
            bindingSource = new BindingSource(this.components);
            dataSetReports = new DataSet_Reports();
            reportViewer = new ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataSetReports)).BeginInit();
            this.SuspendLayout();
        
            bindingSource.DataMember = "dt_会员消费明细";
            bindingSource.DataSource = dataSetReports;
            // 
            // DataSet_Reports
            // 
            dataSetReports.DataSetName = "DataSet_Reports";
            dataSetReports.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = lanvalin.ui.login.StringDecoder.DecodeString(1250637001);
            reportDataSource1.Value = this.bindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "lanvalin.reports.rp_会员消费明细.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(0, 0);
            this.reportViewer.Name = lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637044);
            this.reportViewer.Size = new System.Drawing.Size(754, 615);
            this.reportViewer.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 615);
            this.Controls.Add(this.reportViewer);
            this.Name = lanvalin.ui.login.StringDecoder.DecodeString(1250637002);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringResolver.GetString(1250636999);
            ((System.ComponentModel.ISupportInitialize)(bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataSetReports)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
