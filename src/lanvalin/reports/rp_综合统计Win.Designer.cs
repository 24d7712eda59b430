namespace lanvalin.reports
{
    partial class rp_综合统计Win
    {
        private System.ComponentModel.IContainer components = null;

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
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer.LocalReport.ReportEmbeddedResource = lanvalin.reports.StringDecoder.DecryptString(1250637014);
            this.reportViewer.Location = new System.Drawing.Point(0, 0);
            this.reportViewer.Name = lanvalin.reports.StringDecoder.DecryptString(1250637015);
            this.reportViewer.Size = new System.Drawing.Size(653, 627);
            this.reportViewer.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 627);
            this.Controls.Add(this.reportViewer);
            this.Name = lanvalin.ui.setting.StringDecoder.DecodeString(1250637013);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Common.StringDecryptor.DecodeString(1250637012);
            this.ResumeLayout(false);
        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
    }
}
