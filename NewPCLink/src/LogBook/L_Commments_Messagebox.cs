/*
 * A borderless, topmost dialog for entering a comment. The constructor styles its controls, then
 * records each control's designed geometry and rescales the layout. When the dialog is shown, it
 * opens a half-transparent gray backdrop over the main window, and closing the dialog closes that
 * backdrop. OK raises Comment with the typed text and then closes; cancel only closes. A note
 * given through setNote appears in the text box only after SetValue is called.
 */
using NewPCLink.General;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NewPCLink.LogBook
{
    public partial class L_Commments_Messagebox : G_OverrideForm
    {
        /// <summary>
        /// Subscribers receive the text box contents when OK is clicked.
        /// </summary>
        internal delegate void Comment_Event(string sNote);

        internal event Comment_Event Comment;

        private L_NewLog_P_Item _NewItem;

        /// <summary>
        /// Holds the note from setNote until SetValue copies it into the text box.
        /// </summary>
        private string Note;

        /// <summary>
        /// The backdrop form is created along with the dialog, shown in OnShown and closed in
        /// FormClosing.
        /// </summary>
        private Form f = new Form();

        public L_Commments_Messagebox()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;

            _NewItem = new L_NewLog_P_Item();

            rtb_Comment.Font = SoftwareDefined.font_L_20;
            rtb_Comment.BackColor = SoftwareDefined.color_SFGray;

            l_Title.Text = MainForm.rm.GetString("ST_CommentTitle");
            l_Title.Font = SoftwareDefined.font_B_20;
            // With the title as wide as the text box and aligned to its left edge, the TopCenter
            // alignment centres the title over the box.
            l_Title.MinimumSize = new Size(rtb_Comment.Size.Width, 0);
            l_Title.Location = new Point(rtb_Comment.Location.X, 14);

            pb_cancel.Image = global::NewPCLink.Properties.Resources.H_cancel;
            pb_Ok.Image = global::NewPCLink.Properties.Resources.ST_ok_click;

            // saveUISize must run first, because reloadSize casts every control's Tag to UI_info
            // and would fail on tags that are not set.
            saveUISize();
            reloadSize();
            TopMost = true;
        }

        public void SetValue()
        {
            rtb_Comment.Text = Note;
        }

        public string  setNote
        {
            set
            {
                Note = value;
            }
        }

        /// <summary>
        /// Replaces the designer's 150-character limit.
        /// </summary>
        internal void SetTextLength(int TextLength)
        {
            rtb_Comment.MaxLength = TextLength;
        }

        private void pb_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Fills a gray rounded rectangle behind the text box; pb_back is larger than the box, so
        /// it shows as a frame. R is the arc's bounding size, so the corner radius is 15: for the
        /// 511-wide client area the top edge runs from x=15 to x=481.
        /// </summary>
        private void pb_back_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(SoftwareDefined.color_SFGray, 8);
            GraphicsPath graphicsPath = new GraphicsPath();
            var rect = pb_back.ClientRectangle;

            var R = 30;

            graphicsPath.AddLine(rect.Left + R - 15, rect.Top - 1, rect.Right - R, rect.Top - 1);
            graphicsPath.AddArc(rect.Right - R, rect.Top - 1, R, R, 270, 90);
            graphicsPath.AddLine(rect.Right, rect.Top + R, rect.Right, rect.Bottom - R);
            graphicsPath.AddArc(rect.Right - R, rect.Bottom - R, R, R, 0, 90);
            graphicsPath.AddLine(rect.Right - R, rect.Bottom, rect.Left + R, rect.Bottom);
            graphicsPath.AddArc(rect.Left - 1, rect.Bottom - R, R, R, 90, 90);
            graphicsPath.AddLine(rect.Left - 1, rect.Top + R, rect.Left - 1, rect.Bottom - R);
            graphicsPath.AddArc(rect.Left - 1, rect.Top - 1, R, R, 180, 90);
            graphicsPath.CloseAllFigures();

            using (var brush = new System.Drawing.SolidBrush(SoftwareDefined.color_SFGray))
                e.Graphics.FillPath(brush, graphicsPath);
            graphicsPath.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// Swallows Ctrl+V and Shift+Insert when the clipboard holds no text, so non-text content
        /// cannot be pasted. Only these exact modifiers match, so Ctrl+Shift+V is not caught.
        /// </summary>
        private void InputExpressionRchTxt_KeyDown(object sender, KeyEventArgs e)
        {
            bool ctrlV = e.Modifiers == Keys.Control && e.KeyCode == Keys.V;
            bool shiftInsert = e.Modifiers == Keys.Shift && e.KeyCode == Keys.Insert;

            if (ctrlV || shiftInsert)
                if (!System.Windows.Forms.Clipboard.ContainsText())
                    e.Handled = true;
        }

        private void pb_Ok_Click(object sender, EventArgs e)
        {
            Comment(this.rtb_Comment.Text);
            this.Close();
        }

        /// <summary>
        /// The dialog appears without taking focus from the active window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        private void saveUISize()
        {
            Tag = new UI_info(this);

            foreach (Control c in this.Controls)
            {
                // Stretching lets the images follow the rescaled sizes.
                if (c is PictureBox)
                {
                    (c as PictureBox).SizeMode = PictureBoxSizeMode.StretchImage;
                    (c as PictureBox).BackgroundImageLayout = ImageLayout.Stretch;
                }

                UI_info info = new UI_info(c);
                c.Tag = info;
            }
        }

        internal void reloadSize()
        {
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());

            foreach (Control c in this.Controls)
            {
                UI_info info = (UI_info)c.Tag;
                c.Location = Public_Function.getReLocation(info.getLocalPoint());
                c.Size = Public_Function.getReSize(info.getSize());
                c.Font = Public_Function.getReFont(info.getFont());
            }

            // Reapplied because rescaling changed the text box width.
            l_Title.MinimumSize = new Size(rtb_Comment.Size.Width, 0);

        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The backdrop matches the main window's position and size at 50% opacity.
            CreateForm(0.5, new Point(MainForm.Default.Location.X, MainForm.Default.Location.Y), new Size(MainForm.Default.Width, MainForm.Default.Height));
            BringToFront();// without a window manager the backdrop shown last would cover the dialog
        }

        /// <summary>
        /// Shifts all owned forms by the offset between this form's client origin and the first
        /// owned form. For example, with the origin at (100,80) and the first owned form at
        /// (60,50), every owned form moves by (40,30).
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            if (OwnedForms.Length != 0)
            {
                Point point = PointToScreen(new Point(0, 0));
                int x = point.X - this.OwnedForms[0].Location.X;
                int y = point.Y - this.OwnedForms[0].Location.Y;
                foreach (Form item in this.OwnedForms)
                    item.Location = new Point(item.Location.X + x, item.Location.Y + y);
            }
        }

        /// <summary>
        /// Manual start position makes the given location take effect; the owner is whichever form
        /// is active at that moment.
        /// </summary>
        private void CreateForm(double opacity, Point location, Size size)
        {
            f.FormBorderStyle = FormBorderStyle.None;
            f.BackColor = Color.Gray;
            f.Opacity = opacity;// 设置窗体的透明度
            f.StartPosition = FormStartPosition.Manual;//设置窗体的起始位置为手动设置  
            f.ClientSize = size;//设置窗体的大小
            f.Owner = Form.ActiveForm;

            f.ShowInTaskbar = false;
            f.Location = location;
            f.Show();
        }

        /// <summary>
        /// The backdrop would otherwise stay on screen after the dialog closes.
        /// </summary>
        private void L_Commments_Messagebox_FormClosing(object sender, FormClosingEventArgs e)
        {
            f.Close();
        }
    }
}
