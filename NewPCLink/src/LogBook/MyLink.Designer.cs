namespace NewPCLink.LogBook
{
    partial class MyLink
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
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource5 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource6 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource7 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource8 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource9 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource10 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource11 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.ds_UserProfileBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.L_DataSet = new L_DataSet();
            this.ds_LogBookBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ds_Statistics_BPBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ds_Statistics_MPBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ds_TrendBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ds_StandardDayBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ds_CustomRangeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.ds_Statistics_BGBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ds_Statistics_O2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ds_Statistics_BWBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ds_Statistics_IrtBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ds_UserProfileBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.L_DataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_LogBookBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_Statistics_BPBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_Statistics_MPBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_TrendBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_StandardDayBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_CustomRangeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_Statistics_BGBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_Statistics_O2BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_Statistics_BWBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_Statistics_IrtBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // ds_UserProfileBindingSource
            // 
            this.ds_UserProfileBindingSource.DataMember = "ds_UserProfile";
            this.ds_UserProfileBindingSource.DataSource = this.L_DataSet;
            // 
            // L_DataSet
            // 
            this.L_DataSet.DataSetName = "L_DataSet";
            this.L_DataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ds_LogBookBindingSource
            // 
            this.ds_LogBookBindingSource.DataMember = "ds_LogBook";
            this.ds_LogBookBindingSource.DataSource = this.L_DataSet;
            // 
            // ds_Statistics_BPBindingSource
            // 
            this.ds_Statistics_BPBindingSource.DataMember = "ds_Statistics_BP";
            this.ds_Statistics_BPBindingSource.DataSource = this.L_DataSet;
            // 
            // ds_Statistics_MPBindingSource
            // 
            this.ds_Statistics_MPBindingSource.DataMember = "ds_Statistics_MP";
            this.ds_Statistics_MPBindingSource.DataSource = this.L_DataSet;
            // 
            // ds_TrendBindingSource
            // 
            this.ds_TrendBindingSource.DataMember = "ds_Trend";
            this.ds_TrendBindingSource.DataSource = this.L_DataSet;
            // 
            // ds_StandardDayBindingSource
            // 
            this.ds_StandardDayBindingSource.DataMember = "ds_StandardDay";
            this.ds_StandardDayBindingSource.DataSource = this.L_DataSet;
            // 
            // ds_CustomRangeBindingSource
            // 
            this.ds_CustomRangeBindingSource.DataMember = "ds_CustomRange";
            this.ds_CustomRangeBindingSource.DataSource = this.L_DataSet;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = this.ds_UserProfileBindingSource;
            reportDataSource2.Name = "DataSet2";
            reportDataSource2.Value = this.ds_LogBookBindingSource;
            reportDataSource3.Name = "DataSet3";
            reportDataSource3.Value = this.ds_Statistics_BGBindingSource;
            reportDataSource4.Name = "DataSet4";
            reportDataSource4.Value = this.ds_Statistics_MPBindingSource;
            reportDataSource5.Name = "DataSet5";
            reportDataSource5.Value = this.ds_TrendBindingSource;
            reportDataSource6.Name = "DataSet6";
            reportDataSource6.Value = this.ds_StandardDayBindingSource;
            reportDataSource7.Name = "DataSet7";
            reportDataSource7.Value = this.ds_CustomRangeBindingSource;
            reportDataSource8.Name = "DataSet8";
            reportDataSource8.Value = this.ds_Statistics_BPBindingSource;
            reportDataSource9.Name = "DataSet9";
            reportDataSource9.Value = this.ds_Statistics_O2BindingSource;
            reportDataSource10.Name = "DataSet10";
            reportDataSource10.Value = this.ds_Statistics_BWBindingSource;
            reportDataSource11.Name = "DataSet11";
            reportDataSource11.Value = this.ds_Statistics_IrtBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource3);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource4);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource5);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource6);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource7);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource8);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource9);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource10);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource11);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "NewPCLink.LogBook.L_RV.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.PageCountMode = Microsoft.Reporting.WinForms.PageCountMode.Estimate;
            this.reportViewer1.Size = new System.Drawing.Size(1105, 563);
            this.reportViewer1.TabIndex = 0;
            // 
            // ds_Statistics_BGBindingSource
            // 
            this.ds_Statistics_BGBindingSource.DataMember = "ds_Statistics_BG";
            this.ds_Statistics_BGBindingSource.DataSource = this.L_DataSet;
            // 
            // ds_Statistics_O2BindingSource
            // 
            this.ds_Statistics_O2BindingSource.DataMember = "ds_Statistics_O2";
            this.ds_Statistics_O2BindingSource.DataSource = this.L_DataSet;
            // 
            // ds_Statistics_BWBindingSource
            // 
            this.ds_Statistics_BWBindingSource.DataMember = "ds_Statistics_BW";
            this.ds_Statistics_BWBindingSource.DataSource = this.L_DataSet;
            // 
            // ds_Statistics_IrtBindingSource
            // 
            this.ds_Statistics_IrtBindingSource.DataMember = "ds_Statistics_Irt";
            this.ds_Statistics_IrtBindingSource.DataSource = this.L_DataSet;
            // 
            // MyLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1105, 563);
            this.Controls.Add(this.reportViewer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "MyLink";
            this.Text = "L_ReportViewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MyLink_FormClosing);
            this.Load += new System.EventHandler(this.L_ReportViewer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ds_UserProfileBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.L_DataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_LogBookBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_Statistics_BPBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_Statistics_MPBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_TrendBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_StandardDayBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_CustomRangeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_Statistics_BGBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_Statistics_O2BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_Statistics_BWBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds_Statistics_IrtBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource ds_UserProfileBindingSource;
        private L_DataSet L_DataSet;
        private System.Windows.Forms.BindingSource ds_LogBookBindingSource;
        private System.Windows.Forms.BindingSource ds_Statistics_BPBindingSource;
        private System.Windows.Forms.BindingSource ds_Statistics_MPBindingSource;
        private System.Windows.Forms.BindingSource ds_TrendBindingSource;
        private System.Windows.Forms.BindingSource ds_StandardDayBindingSource;
        private System.Windows.Forms.BindingSource ds_CustomRangeBindingSource;
        private System.Windows.Forms.BindingSource ds_Statistics_BGBindingSource;
        private System.Windows.Forms.BindingSource ds_Statistics_O2BindingSource;
        private System.Windows.Forms.BindingSource ds_Statistics_BWBindingSource;
        private System.Windows.Forms.BindingSource ds_Statistics_IrtBindingSource;
    }
}
