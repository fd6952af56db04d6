using System.Drawing;
using System.Windows.Forms;
namespace NewPCLink.General
{
    partial class uc_QueryDateCustom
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
            this.pb_img = new PictureBox();
            this.pb_calendar = new PictureBox();
            this.l_Dash = new Label();
            this.mtb_EndDate = new Label();
            this.mtb_FromDate = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pb_img)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_calendar)).BeginInit();
            this.SuspendLayout();
            // 
            // pb_img
            // 
            this.pb_img.Location = new Point(0, 0);
            this.pb_img.Margin = new Padding(0);
            this.pb_img.Name = "pb_img";
            this.pb_img.Size = new Size(344, 49);
            this.pb_img.TabIndex = 0;
            this.pb_img.TabStop = false;
            // 
            // pb_calendar
            // 
            this.pb_calendar.Location = new Point(20, 3);
            this.pb_calendar.Name = "pb_calendar";
            this.pb_calendar.Size = new Size(41, 37);
            this.pb_calendar.TabIndex = 1;
            this.pb_calendar.TabStop = false;
            this.pb_calendar.Click += new System.EventHandler(this.pb_calendar_Click);
            // 
            // l_Dash
            // 
            this.l_Dash.AutoSize = true;
            this.l_Dash.Location = new Point(170, 18);
            this.l_Dash.Name = "l_Dash";
            this.l_Dash.Size = new Size(33, 12);
            this.l_Dash.TabIndex = 4;
            this.l_Dash.Text = "label1";
            // 
            // mtb_EndDate
            // 
            this.mtb_EndDate.Location = new Point(209, 15);
            this.mtb_EndDate.Name = "mtb_EndDate";
            this.mtb_EndDate.Size = new Size(100, 15);
            this.mtb_EndDate.TabIndex = 3;
            // 
            // mtb_FromDate
            // 
            this.mtb_FromDate.BorderStyle = BorderStyle.None;
            this.mtb_FromDate.Location = new Point(67, 15);
            this.mtb_FromDate.Name = "mtb_FromDate";
            this.mtb_FromDate.Size = new Size(100, 15);
            this.mtb_FromDate.TabIndex = 2;
            // 
            // uc_QueryDateCustom
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.l_Dash);
            this.Controls.Add(this.mtb_EndDate);
            this.Controls.Add(this.mtb_FromDate);
            this.Controls.Add(this.pb_calendar);
            this.Controls.Add(this.pb_img);
            this.Name = "uc_QueryDateCustom";
            this.Size = new Size(344, 49);
            ((System.ComponentModel.ISupportInitialize)(this.pb_img)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_calendar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private PictureBox pb_img;
        private PictureBox pb_calendar;
        private Label mtb_FromDate;
        private Label mtb_EndDate;
        private Label l_Dash;
    }
}
