/*
 * A modal chooser that lists strings in a CheckedListBox, allowing either a single choice or
 * several. The constructor fills and pre-checks the list, scales the fonts, and then rescales the
 * form and each direct child from their designer sizes. In single mode, the ItemCheck handler
 * unchecks every other item whenever one becomes checked. Callers read SelectedIndexes after
 * ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NewPCLink.General;
using NewPCLink.Properties;

namespace NewPCLink.HOME
{
    /// <summary>
    /// 下載時的選擇框：選要連線的藍牙機器(單選)或要匯入的機器使用者(多選)，OK 回 DialogResult.OK
    /// </summary>
    public class H_Form_Choose : G_OverrideForm
    {
        private bool _bMulti;

        public H_Form_Choose(string sTitle, List<string> items, List<int> checkedItems, bool bMulti)
        {
            InitializeComponent();
            _BoderColor = SoftwareDefined.color_SFGray;
            // Set before pre-checking, because SetItemChecked below already goes through the
            // single-mode ItemCheck rule.
            _bMulti = bMulti;
            lb_Title.Text = sTitle;
            lb_Title.Font = Public_Function.getReFont(SoftwareDefined.font_L_20);
            clb_Items.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
            foreach (string item in items)
                clb_Items.Items.Add(item);
            foreach (int i in checkedItems)
                if (i >= 0 && i < items.Count) clb_Items.SetItemChecked(i, true);
            pb_OK.Image = Resources.ST_ok_click;
            pb_Cancel.Image = Resources.H_cancel;
            Size = Public_Function.getReSize(Size);
            // Only direct children are moved and resized; the fonts were scaled separately above.
            foreach (Control c in Controls)
            {
                c.Location = Public_Function.getReLocation(c.Location);
                c.Size = Public_Function.getReSize(c.Size);
            }
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        /// <summary>
        /// Builds a fresh list on each read, in ascending index order; it is empty when nothing is
        /// checked.
        /// </summary>
        internal List<int> SelectedIndexes
        {
            get
            {
                List<int> ret = new List<int>();
                foreach (int i in clb_Items.CheckedIndices) ret.Add(i);
                return ret;
            }
        }

        private void clb_Items_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the new state is applied, so CheckedIndices does not yet
            // contain e.Index. Unchecking the others re-enters this handler with Unchecked, which
            // returns at once.
            if (_bMulti || e.NewValue != CheckState.Checked) return;
            foreach (int i in SelectedIndexes)
                if (i != e.Index) clb_Items.SetItemChecked(i, false);
        }

        private void pb_OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void pb_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private Label lb_Title;
        private CheckedListBox clb_Items;
        private PictureBox pb_OK;
        private PictureBox pb_Cancel;

        private void InitializeComponent()
        {
            this.lb_Title = new System.Windows.Forms.Label();
            this.clb_Items = new System.Windows.Forms.CheckedListBox();
            this.pb_OK = new System.Windows.Forms.PictureBox();
            this.pb_Cancel = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_OK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Cancel)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_Title
            // 
            this.lb_Title.Location = new System.Drawing.Point(30, 25);
            this.lb_Title.Name = "lb_Title";
            this.lb_Title.Size = new System.Drawing.Size(460, 40);
            this.lb_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // clb_Items
            // 
            this.clb_Items.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.clb_Items.CheckOnClick = true;
            this.clb_Items.Location = new System.Drawing.Point(60, 80);
            this.clb_Items.Name = "clb_Items";
            this.clb_Items.Size = new System.Drawing.Size(400, 200);
            this.clb_Items.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clb_Items_ItemCheck);
            // 
            // pb_Cancel
            // 
            this.pb_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_Cancel.Location = new System.Drawing.Point(70, 300);
            this.pb_Cancel.Name = "pb_Cancel";
            this.pb_Cancel.Size = new System.Drawing.Size(180, 60);
            this.pb_Cancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_Cancel.Click += new System.EventHandler(this.pb_Cancel_Click);
            // 
            // pb_OK
            // 
            this.pb_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_OK.Location = new System.Drawing.Point(270, 300);
            this.pb_OK.Name = "pb_OK";
            this.pb_OK.Size = new System.Drawing.Size(180, 60);
            this.pb_OK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_OK.Click += new System.EventHandler(this.pb_OK_Click);
            // 
            // H_Form_Choose
            // 
            this.ClientSize = new System.Drawing.Size(520, 385);
            this.Controls.Add(this.lb_Title);
            this.Controls.Add(this.clb_Items);
            this.Controls.Add(this.pb_Cancel);
            this.Controls.Add(this.pb_OK);
            this.Name = "H_Form_Choose";
            ((System.ComponentModel.ISupportInitialize)(this.pb_OK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Cancel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
