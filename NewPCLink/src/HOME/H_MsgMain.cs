/*
 * Lists the current user's message records in a grid, newest first, with unread rows in bold, and
 * handles clicks on them. loadControls rebuilds every row from the database and stores each
 * record's AutoID in the row Tag. The cell-click handler reads that Tag to delete the record, or
 * to mark it read and show it in a dialog; it then rebuilds the grid and raises LoadUnRead.
 * saveUISize stores design sizes in the control Tags at construction, so reloadSize can rescale
 * from them later.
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
    /// 訊息頁：列出目前使用者的訊息(未讀為粗體)，點一下讀取並標為已讀，點最右欄刪除
    /// </summary>
    public partial class H_MsgMain : UserControl
    {
        /// <summary>
        /// Raised at the end of every click on a data row, after the grid has been rebuilt from the
        /// database.
        /// </summary>
        internal delegate void LoadUnRead_Event();
        internal event LoadUnRead_Event LoadUnRead;

        public H_MsgMain()
        {
            InitializeComponent();
            dgv_Msg.DefaultCellStyle.Font = SoftwareDefined.font_L_18;
            dgv_Msg.DefaultCellStyle.ForeColor = SoftwareDefined.color_black;
            dgv_Msg.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgv_Msg.ColumnHeadersDefaultCellStyle.Font = SoftwareDefined.font_B_18;
            dgv_Msg.ColumnHeadersDefaultCellStyle.BackColor = SoftwareDefined.color_SFGray;
            // Must run after InitializeComponent so that each Tag records the designer location
            // and size.
            saveUISize();
        }

        internal void loadControls()
        {
            col_Date.HeaderText = MainForm.rm.GetString("H_Date");
            // Clearing first means each call shows only the current database state, with no
            // leftover or duplicate rows.
            dgv_Msg.Rows.Clear();
            List<DataBase.MsgRecord> msgRecords = MainForm._DBObj.getAllMsg(Settings.Default.UserNo);
            msgRecords.Reverse();// 新的在上
            // Row height is the design value 80 passed through getReSizeLength, and one delete
            // bitmap at that width and half that height is shared by all rows; at a scale of 1
            // that is an 80x40 icon.
            int iRowHeight = Public_Function.getReSizeLength(80);
            Bitmap delete = H_MsgModified.Bitmap_Resize(Resources.H_cancel, iRowHeight, iRowHeight / 2);
            foreach (DataBase.MsgRecord msg in msgRecords)
            {
                int i = dgv_Msg.Rows.Add(msg.CreateDate + " " + msg.CreateTime, getMsgText(msg), delete);
                // The AutoID goes in the Tag because dgv_Msg_CellClick unboxes it as an int to
                // find the record.
                dgv_Msg.Rows[i].Tag = msg.AutoID;
                dgv_Msg.Rows[i].Height = iRowHeight;
                // Only unread rows get their own font; read rows fall back to the grid's
                // DefaultCellStyle.
                if (!msg.IsRead)
                    dgv_Msg.Rows[i].DefaultCellStyle.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
            }
        }

        /// <summary>
        /// 訊息內容(MsgDefine)加上筆數與期間
        /// </summary>
        private string getMsgText(DataBase.MsgRecord msg)
        {
            DataBase.MsgDefine define = MainForm._DBObj.getMsg_Define(msg.MsgNo);
            return (define == null ? string.Empty : define.Msg) + Environment.NewLine
                + MainForm.rm.GetString("S_Count") + ": " + msg.Amount + "  (" + msg.StartDate + " " + MainForm.rm.GetString("H_To") + " " + msg.EndDate + ")";
        }

        private void dgv_Msg_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click has RowIndex -1 and is ignored.
            if (e.RowIndex < 0) return;
            int iUserNo = Settings.Default.UserNo;
            int iAutoID = (int)dgv_Msg.Rows[e.RowIndex].Tag;
            if (e.ColumnIndex == col_Delete.Index)
            {
                MainForm._DBObj.Delete_Msg(iUserNo, iAutoID);
            }
            else
            {
                DataBase.MsgRecord msg = MainForm._DBObj.getMsgRecords(iUserNo, iAutoID);
                if (msg == null) return;
                // The record is marked read before the dialog opens, and the dialog text is built
                // from the freshly read record.
                if (!msg.IsRead) MainForm._DBObj.Modify_Msg(iUserNo, iAutoID, 1);
                new G_Tick_MessageBox(getMsgText(msg), false, 2, false).ShowDialog();
            }
            // Rebuilding after either branch drops the deleted row or clears the bold font of the
            // row just read.
            loadControls();
            LoadUnRead();
        }

        #region UI自適應
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            foreach (Control c in this.Controls)
                c.Tag = new UI_info(c);
        }

        /// <summary>
        /// Scales from the stored design values rather than the current ones, so repeated calls do
        /// not compound the scaling.
        /// </summary>
        internal void reloadSize()
        {
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            foreach (Control c in this.Controls)
            {
                UI_info info = (UI_info)c.Tag;
                c.Location = Public_Function.getReLocation(info.getLocalPoint());
                c.Size = Public_Function.getReSize(info.getSize());
            }
            dgv_Msg.DefaultCellStyle.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
            dgv_Msg.ColumnHeadersDefaultCellStyle.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
            // Column header height follows the same scaling, from a design height of 50.
            dgv_Msg.ColumnHeadersHeight = Public_Function.getReSizeLength(50);
        }
        #endregion
    }
}
