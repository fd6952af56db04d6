/*
 * A user control for editing or deleting one manually entered log record. setValue stores the
 * record and loads the item panel that matches its daily type. reloadSize rescales the controls
 * and then fills the item panel and note editor from that record, so it reads the state setValue
 * left behind. Save writes the edited note back through Update_DailyRecord, and delete removes the
 * record by RecNo. Each successful save or delete shows a dialog and then raises
 * change2DataDisplay so the host can switch back to the data view.
 */
using NewPCLink.General;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.LogBook
{
    /// <summary>
    /// 編輯或刪除手動加入的記錄 (DailyRecords)
    /// </summary>
    public class L_Edit_Diary : UserControl
    {
        internal delegate void changePage_Event();
        /// <summary>
        /// Raised without a subscriber check, so the host must subscribe before the back, save or
        /// delete buttons can be clicked.
        /// </summary>
        internal event changePage_Event change2DataDisplay;

        /// <summary>
        /// The record being edited; it is set by setValue and read by save, delete and reloadSize.
        /// </summary>
        private L_Logbook.Log_Records edit_data;

        private Label label1;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pb_Delete;
        private L_NewLog_P_Item uC_Item;
        private L_Edit_Group2 uC_Edit_Group21;
        private IContainer components = null;

        public L_Edit_Diary()
        {
            InitializeComponent();
            label1.Text = MainForm.rm.GetString("L_EditLog");
            uC_Item.load(L_NewLog_P_Item.ItemEnum.HbA1cItem);// set up before its handles exist, as L_NewLog_P does; else Mono stacks the date/time boxes under the combo images on first show
            // Snapshots the design-time bounds and fonts into each control's Tag; reloadSize
            // rescales from these saved values.
            saveUISize();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            change2DataDisplay();
        }

        internal void setValue(L_Logbook.Log_Records _edit_data)
        {
            edit_data = _edit_data;
            // dailyType is cast through byte to ItemEnum, so its numeric value picks which item
            // editor the panel shows.
            uC_Item.load((L_NewLog_P_Item.ItemEnum)(byte)edit_data.dailyType);
        }

        /// <summary>儲存</summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            // Both checks must pass before saving; if either fails, control falls through to the
            // failure dialog below.
            if (uC_Item.mtbcheck() && uC_Item.getValue() != null)
            {
                // Only the note text is copied from the note editor into edit_data here, before
                // the record goes to the database.
                edit_data.sNote = uC_Edit_Group21.getValue();
                if (MainForm._DBObj.Update_DailyRecord(edit_data))
                {
                    G_Tick_MessageBox dlg = new G_Tick_MessageBox(MainForm.rm.GetString("ST_Success"), true, 1, false);
                    dlg.ShowDialog();
                    change2DataDisplay();
                    // Returning here keeps the failure dialog from showing after a successful
                    // update.
                    return;
                }
            }
            G_Tick_MessageBox fail = new G_Tick_MessageBox(MainForm.rm.GetString("H_setup_Fail"), false, 1, false);
            fail.ShowDialog();
        }

        /// <summary>刪除</summary>
        private void pb_Delete_Click(object sender, EventArgs e)
        {
            if (MainForm._DBObj.Deletediary(edit_data.RecNo))
            {
                G_Tick_MessageBox dlg = new G_Tick_MessageBox(MainForm.rm.GetString("G_DeleteSuccess"), true);
                dlg.ShowDialog();
                change2DataDisplay();
            }
            else
            {
                G_Tick_MessageBox dlg = new G_Tick_MessageBox(MainForm.rm.GetString("G_DeleteFail"), true);
                dlg.ShowDialog();
            }
        }

        #region >>> SizeUtili <<<
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            // Only direct children are tagged; nested controls such as the item panel's own
            // children are left to that panel.
            foreach (Control c in this.Controls)
            {
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                c.Tag = new UI_info(c);
            }
        }

        internal void reloadSize()
        {
            label1.Text = MainForm.rm.GetString("L_EditLog");
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            foreach (Control c in this.Controls)
            {
                // The item panel rescales its own children before its outer bounds are set from
                // its saved Tag.
                if (c is L_NewLog_P_Item)
                    ((L_NewLog_P_Item)c).reloadSize();
                // Every direct child must have been tagged in saveUISize, or this cast yields no
                // saved layout to read.
                UI_info ss = (UI_info)c.Tag;
                c.Location = Public_Function.getReLocation(ss.getLocalPoint());
                c.Size = Public_Function.getReSize(ss.getSize());
                c.Font = Public_Function.getReFont(ss.getFont());
            }
            // After rescaling, the fields are refilled from edit_data, the record stored by
            // setValue.
            uC_Item.setValue(edit_data);
            uC_Edit_Group21.setValue(edit_data.sNote);
        }
        #endregion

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
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.pb_Delete = new PictureBox();
            this.uC_Item = new L_NewLog_P_Item();
            this.uC_Edit_Group21 = new L_Edit_Group2(L_Edit_Group2.whoUse.Diary);
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pb_Delete)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new Font("Helvetica LT Std", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.AutoSize = false;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(1887, 77);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = ContentAlignment.BottomCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.BackgroundImage = Properties.Resources.L_Previous;
            this.pictureBox1.Location = new Point(33, 33);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(34, 54);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            // 
            // pb_Delete
            // 
            this.pb_Delete.BackgroundImage = Properties.Resources.U_delete;
            this.pb_Delete.Location = new Point(710, 615);
            this.pb_Delete.Name = "pb_Delete";
            this.pb_Delete.Size = new Size(221, 91);
            this.pb_Delete.TabIndex = 2;
            this.pb_Delete.TabStop = false;
            this.pb_Delete.Click += new EventHandler(this.pb_Delete_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = Properties.Resources.H_ok_click;
            this.pictureBox2.Location = new Point(956, 615);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(221, 91);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new EventHandler(this.pictureBox2_Click);
            // 
            // uC_Item
            // 
            this.uC_Item.Location = new Point(394, 169);
            this.uC_Item.Name = "uC_Item";
            this.uC_Item.Size = new Size(352, 389);
            this.uC_Item.TabIndex = 4;
            // 
            // uC_Edit_Group21
            // 
            this.uC_Edit_Group21.Location = new Point(794, 169);
            this.uC_Edit_Group21.Name = "uC_Edit_Group21";
            this.uC_Edit_Group21.Size = new Size(703, 388);
            this.uC_Edit_Group21.TabIndex = 5;
            // 
            // L_Edit_Diary
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this.uC_Edit_Group21);
            this.Controls.Add(this.uC_Item);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pb_Delete);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Font = new Font("Helvetica LT Std", 8.999999F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "L_Edit_Diary";
            this.Size = new Size(1890, 729);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pb_Delete)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
