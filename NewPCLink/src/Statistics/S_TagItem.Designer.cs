using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.Statistics
{
    partial class S_TagItem
    {
        private PictureBox pb_Img;

        private void InitializeComponent()
        {
            pb_Img = new PictureBox();
            ((ISupportInitialize)pb_Img).BeginInit();
            SuspendLayout();
            // 
            // pb_Img
            // 
            pb_Img.Location = new Point(15, 17);
            pb_Img.Margin = new Padding(0);
            pb_Img.Name = "pb_Img";
            pb_Img.Size = new Size(86, 50);
            pb_Img.TabIndex = 1;
            pb_Img.TabStop = false;
            pb_Img.Click += new System.EventHandler(pb_Img_Click);
            // 
            // S_TagItem
            // 
            Controls.Add(pb_Img);
            Name = "S_TagItem";
            ((ISupportInitialize)pb_Img).EndInit();
            ResumeLayout(false);
        }
    }
}
