using System.Drawing;
using System.Windows.Forms;
namespace NewPCLink.General
{
    partial class UC_MultipleTexbox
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
            this.toolTip1 = new ToolTip(this.components);
            this.transparentRtb1 = new TransparentRtb();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // transparentRtb1
            // 
            this.transparentRtb1.BackImage = null;
            this.transparentRtb1.DetectUrls = false;
            this.transparentRtb1.DisableBackColor = Color.Empty;
            this.transparentRtb1.DisableForeColor = SystemColors.WindowText;
            this.transparentRtb1.ErrorEnable = false;
            this.transparentRtb1.ImeMode = ImeMode.Disable;
            this.transparentRtb1.Location = new Point(18, 3);
            this.transparentRtb1.Margin = new Padding(0);
            this.transparentRtb1.Multiline = false;
            this.transparentRtb1.Name = "transparentRtb1";
            this.transparentRtb1.ScrollBars = RichTextBoxScrollBars.None;
            this.transparentRtb1.Size = new Size(398, 76);
            this.transparentRtb1.TabIndex = 0;
            this.transparentRtb1.Text = "";
            this.transparentRtb1.WordWrap = false;
            this.transparentRtb1.MouseClick += new MouseEventHandler(this.MultipleTextbox_MouseClick);
            this.transparentRtb1.KeyDown += new KeyEventHandler(this.InputExpressionRchTxt_KeyDown);
            this.transparentRtb1.KeyPress += new KeyPressEventHandler(this.MultipleTextbox_KeyPress);
            // 
            // button1
            // 
            this.button1.BackgroundImageLayout = ImageLayout.None;
            this.button1.Location = new Point(398, 20);
            this.button1.Name = "button1";
            this.button1.Size = new Size(1, 1);
            this.button1.TabIndex = 1;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // UC_MultipleTexbox
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.transparentRtb1);
            this.Margin = new Padding(0);
            this.Name = "UC_MultipleTexbox";
            this.Size = new Size(421, 91);
            this.Load += new System.EventHandler(this.UC_MultipleTexbox_Load);
            this.ResumeLayout(false);
        }

        private TransparentRtb transparentRtb1;
        private ToolTip toolTip1;
        private Button button1;
    }
}
