using System.Drawing;
using System.Windows.Forms;
namespace NewPCLink.General
{
    partial class uc_QueryDate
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
            this.l_Date = new Label();
            this.pb_Next = new PictureBox();
            this.pb_Pervious = new PictureBox();
            this.pb_img = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Next)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Pervious)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_img)).BeginInit();
            this.SuspendLayout();
            // 
            // l_Date
            // 
            this.l_Date.BackColor = Color.Transparent;
            this.l_Date.Font = new Font("Helvetica LT Std Light", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.l_Date.Location = new Point(77, 7);
            this.l_Date.Name = "l_Date";
            this.l_Date.Size = new Size(77, 29);
            this.l_Date.TabIndex = 1;
            this.l_Date.Text = "label1";
            // 
            // pb_Next
            // 
            this.pb_Next.BackColor = Color.Transparent;
            this.pb_Next.Image = NewPCLink.Properties.Resources.S_Next;
            this.pb_Next.Location = new Point(265, 7);
            this.pb_Next.Name = "pb_Next";
            this.pb_Next.Size = new Size(25, 25);
            this.pb_Next.TabIndex = 3;
            this.pb_Next.TabStop = false;
            this.pb_Next.Click += new System.EventHandler(this.pb_Next_Click);
            // 
            // pb_Pervious
            // 
            this.pb_Pervious.BackColor = Color.Transparent;
            this.pb_Pervious.Location = new Point(46, 7);
            this.pb_Pervious.Name = "pb_Pervious";
            this.pb_Pervious.Size = new Size(25, 25);
            this.pb_Pervious.TabIndex = 2;
            this.pb_Pervious.TabStop = false;
            this.pb_Pervious.Click += new System.EventHandler(this.pb_Pervious_Click);
            // 
            // pb_img
            // 
            this.pb_img.BackColor = Color.Black;
            this.pb_img.Location = new Point(0, 0);
            this.pb_img.Name = "pb_img";
            this.pb_img.Size = new Size(344, 49);
            this.pb_img.TabIndex = 0;
            this.pb_img.TabStop = false;
            // 
            // uc_QueryDate
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.pb_Next);
            this.Controls.Add(this.pb_Pervious);
            this.Controls.Add(this.l_Date);
            this.Controls.Add(this.pb_img);
            this.Margin = new Padding(0);
            this.Name = "uc_QueryDate";
            this.Size = new Size(344, 49);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Next)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Pervious)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_img)).EndInit();
            this.ResumeLayout(false);
        }

        private PictureBox pb_img;
        private Label l_Date;
        private PictureBox pb_Pervious;
        private PictureBox pb_Next;
    }
}
