namespace lanvalin.reports
{
    partial class rp_会员基本信息Win
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.dt_会员基本信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet_Reports = new lanvalin.reports.DataSet_Reports();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.dt_会员基本信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Reports)).BeginInit();
            this.SuspendLayout();
            // 
            // dt_会员基本信息BindingSource
            // 
            this.dt_会员基本信息BindingSource.DataMember = "dt_会员基本信息";
            this.dt_会员基本信息BindingSource.DataSource = this.dataSet_Reports;
            // 
            // dataSet_Reports
            // 
            this.dataSet_Reports.DataSetName = "DataSet_Reports";
            this.dataSet_Reports.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = this.dt_会员基本信息BindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "lanvalin.Reports.rp_会员基本信息.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(728, 639);
            this.reportViewer1.TabIndex = 0;
            // 
            // rp_会员基本信息Win
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(728, 639);
            this.Controls.Add(this.reportViewer1);
            this.Name = "rp_会员基本信息Win";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "东雅会员管理系统_会员基本信息";
            ((System.ComponentModel.ISupportInitialize)(this.dt_会员基本信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Reports)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource dt_会员基本信息BindingSource;
        private DataSet_Reports dataSet_Reports;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;

    }
}
