/*
 * Shows a borderless popup that lists title and content string pairs in a two-column grid with a
 * rounded outline and custom cell lines, above a gray, half-transparent backdrop form laid over
 * the main window. The constructor styles the controls, builds the grid columns and then stores
 * every control's baseline geometry in its Tag. setData must run after that, because it first
 * rescales everything from those stored values and only then fills the rows and fits the grid
 * height to them. Showing the form creates the backdrop. A user close hides the form, cancels the
 * close and closes the backdrop, so the instance stays alive for later setData calls.
 */
using NewPCLink.General;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using NewPCLink.HOME;

namespace NewPCLink.LogBook
{
    public partial class L_Form_ReferenceValue : G_OverrideForm
    {
        /// <summary>
        /// Win32 GDI import that builds a rounded-rectangle region handle; DataGridView_Paint uses
        /// it to give the grid rounded corners.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
           int nLeftRect, // x-coordinate of upper-left corner
           int nTopRect, // y-coordinate of upper-left corner
           int nRightRect, // x-coordinate of lower-right corner
           int nBottomRect, // y-coordinate of lower-right corner
           int nWidthEllipse, // width of ellipse
           int nHeightEllipse // height of ellipse
        );
        /// <summary>
        /// Win32 GDI import that frees an object handle; it is called on the region handle once a
        /// Region has been built from it.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);
        /// <summary>
        /// The order matters: fonts, colors and grid setup come before saveUISize, so those values
        /// become the baseline that reloadSize later scales from.
        /// </summary>
        public L_Form_ReferenceValue()
        {
            InitializeComponent();
            lb_Title.Font = SoftwareDefined.font_B_18;
            label2.ForeColor = Color.FromArgb(176, 176, 176);
            label2.Font = SoftwareDefined.font_L_12;
            this.BackColor = SoftwareDefined.color_white;
            // Both handlers replace default drawing: Paint sets a rounded clip region and outline
            // for the whole grid, and CellPainting draws each cell's background and lines.
            dataGridView1.Paint += new System.Windows.Forms.PaintEventHandler(this.DataGridView_Paint);
            dataGridView1.CellPainting += dataGridView1_CellPainting;
            init();
            saveUISize();
        }
        private void init()
        {
            // With Fill sizing, FillWeights split the width in proportion: 75 against 100 gives
            // the first column 75/175, about 43 percent. setData may later raise the first weight
            // to 100.
            DataGridViewTextBoxColumn Col1 = new DataGridViewTextBoxColumn();
            Col1.HeaderText = "Column1";
            Col1.ReadOnly = true;
            Col1.FillWeight = 75;
            DataGridViewTextBoxColumn Col2 = new DataGridViewTextBoxColumn();
            Col2.HeaderText = "Column2";
            Col2.ReadOnly = true;
            Col2.FillWeight = 100;
            //
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            // One style object is assigned to the default, alternating, row, row-header and
            // column-header styles, so a change to it reaches all of them.
            dataGridViewCellStyle2.BackColor = SoftwareDefined.color_white;
            dataGridViewCellStyle2.ForeColor = SoftwareDefined.color_black;
            dataGridViewCellStyle2.Font = Public_Function.getReFont(SoftwareDefined.font_L_16);
            // The selection colors equal the normal colors, so a selected row looks the same as an
            // unselected one.
            dataGridViewCellStyle2.SelectionBackColor = SoftwareDefined.color_white;
            dataGridViewCellStyle2.SelectionForeColor = SoftwareDefined.color_black;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dataGridViewCellStyle2.Padding = new Padding(Public_Function.getReSizeLength(20), 0, Public_Function.getReSizeLength(10), 0);
            //
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeColumns = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.BackgroundColor = SoftwareDefined.color_white;
            dataGridView1.BorderStyle = BorderStyle.None;
            dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.ColumnHeadersVisible = false;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { Col1, Col2 });
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.MultiSelect = false;
            dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.RowTemplate.Height = Public_Function.getReSizeLength(40);
            // With no scrollbars, rows beyond the grid height cannot be reached; setData therefore
            // sets the grid height to the sum of its row heights.
            dataGridView1.ScrollBars = ScrollBars.None;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.ShowCellErrors = false;
            dataGridView1.ShowCellToolTips = false;
            dataGridView1.ShowEditingIcon = false;
            dataGridView1.ShowRowErrors = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.ScrollBars = ScrollBars.None;
            // With NullValue set to null, a cell with no value paints as empty.
            dataGridView1.DefaultCellStyle.NullValue = null;
        }

        //
        private int GetCellLineCount(DataGridViewCell cell)
        {
            // Estimates how many wrapped lines a cell's text needs at the column's current width.
            // Null or empty text gives 0, and a column too narrow after padding gives 1.
            if (cell.Value == null || string.IsNullOrEmpty(cell.Value.ToString()))
                return 0;

            string text = cell.Value.ToString();

            // 直接拿 cell 的字體、內距
            Font font = cell.Style.Font ?? dataGridView1.DefaultCellStyle.Font;
            // Only the cell's own style padding is counted here, not padding inherited from the
            // default style.
            int padding = cell.Style.Padding.Left + cell.Style.Padding.Right;

            // 該 cell 實際可寬度：先抓整欄寬，再扣掉 padding
            int colW = cell.OwningColumn.Width - padding - 4; // 4px fudge for borders
            // For example, a 300 px column with 20 + 10 padding leaves 266 px for measuring.
            if (colW <= 0) return 1;

            // 單行高
            var singleSize = TextRenderer.MeasureText("A", font);
            // The height of one line of "A" in the same font is the unit that the wrapped height
            // is divided by.
            int lineH = singleSize.Height;

            // 多行量測
            var size = TextRenderer.MeasureText(
                text, font,
                new Size(colW, 0),
                TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);

            // The wrapped height over the single-line height, rounded to the nearest whole number:
            // 57 px over 19 px gives 3 lines, and a small excess such as 59 px still rounds to 3.
            int lines = (int)Math.Round((double)size.Height / lineH);
            return lines;
        }
        /// <summary>
        /// Setting Handled suppresses the grid's own cell drawing, so every part the cell shows is
        /// drawn by this handler.
        /// </summary>
        private void dataGridView1_CellPainting(object sender,
                                   DataGridViewCellPaintingEventArgs e)
        {
            // 取消原本繪製
            e.Handled = true;
            // 自訂背景
            using (Brush bgBrush = new SolidBrush(
                      dataGridView1.DefaultCellStyle.BackColor))
            {
                // The fill uses the grid's DefaultCellStyle.BackColor, not the cell's own style,
                // so every cell gets the same background.
                e.Graphics.FillRectangle(bgBrush, e.CellBounds);
            }
            // 自訂邊框（例如只保留底線與右側分隔線）
            using (Pen linePen = new Pen(SoftwareDefined.color_SFGray, Public_Function.getReSizeLength(6)))
            {
                linePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                // The bottom line sits at Bottom - 1, the last pixel row inside the cell, so the
                // next row's fill does not cover it.
                e.Graphics.DrawLine(linePen,
                    new Point(e.CellBounds.X, e.CellBounds.Bottom - 1),
                    new Point(e.CellBounds.Right, e.CellBounds.Bottom - 1));
                // Only the first column draws a right edge, and that edge is the separator between
                // the two columns.
                if (e.ColumnIndex == 0)
                    e.Graphics.DrawLine(linePen,
                        new Point(e.CellBounds.Right - 1, e.CellBounds.Y),
                        new Point(e.CellBounds.Right - 1, e.CellBounds.Bottom));
            }

            // 繪製文字、圖片等其他內容
            e.PaintContent(e.ClipBounds);
        }

        /// <summary>
        /// Fills the grid with one row per _Title entry, pairing it with the _Content entry at the
        /// same index, so _Content needs at least as many entries as _Title. The popup's title,
        /// source text and first-column width come from the other arguments.
        /// </summary>
        public void setData(string sTitle, List<string> _Title, List<string> _Content, string sSource, int iParameterType)
        {
            // reloadSize runs first because it resets every control's size from the stored
            // baseline; the grid height set further down would otherwise be overwritten.
            reloadSize();
            pb_Exit.BackgroundImageLayout = ImageLayout.Stretch;
            dataGridView1.Rows.Clear();
            // The base row height, scaled from 60; long content rows get twice this value.
            int resize_Height = Public_Function.getReSizeLength(60);
            for (int i = 0; i < _Title.Count; i++)
            {
                dataGridView1.Rows.Add();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Value = _Title[i];
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[1].Value = _Content[i];
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.Font = Public_Function.getReFont (SoftwareDefined.font_L_16);
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[1].Style.Font = Public_Function.getReFont(SoftwareDefined.font_L_16); ;
                // Content of 81 or more characters gets a double-height row, while exactly 80
                // characters still gets a single one.
                if (_Content[i].Length > 80)
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Height = resize_Height * 2;
                else
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Height = resize_Height;               
            }
            // The grid height becomes the sum of all row heights; for example three rows of 60
            // plus one doubled row of 120 gives 300.
            int dataGrid_height = 0;
            foreach (DataGridViewRow item in dataGridView1.Rows)
            {
                dataGrid_height += item.Height;
            }
            dataGridView1.Size = new Size(dataGridView1.Size.Width, dataGrid_height);
            // Clears the current row selection, so no row starts out selected.
            dataGridView1.ClearSelection();
            lb_Title.Text = sTitle;
            label2.Text = sSource;
            // label2 is scaled to 740 wide and stretched down to 10 scaled pixels above the form's
            // bottom edge; for example, a form 591 high with the label at y 534 gives a height of
            // 47 when the scale is 1.
            label2.Size = new Size(Public_Function.getReSizeLength(740), Size.Height - label2.Location.Y - Public_Function.getReSizeLength(10));
            // For parameter type 0 in German or Spanish, both weights become 100, so the first
            // column takes half the width instead of 75/175.
            if (iParameterType == 0 && (MainForm.APPLang == "de" || MainForm.APPLang == "es"))
                dataGridView1.Columns[0].FillWeight = 100;
            else
                dataGridView1.Columns[0].FillWeight = 75;
        }
        /// <summary>
        /// Stores a UI_info for the form and for each direct child in its Tag; reloadSize casts
        /// these Tags back, so this must run before any reloadSize call.
        /// </summary>
        private void saveUISize()
        {
            Tag = new UI_info(this);
            foreach (Control item in this.Controls)
            {
                UI_info uI_Info;
                uI_Info = new UI_info(item);
                item.Tag = uI_Info;
            }
        }
        /// <summary>
        /// Rescales the form and every child from the baseline UI_info in its Tag, then places the
        /// exit button, grid and title relative to the new size.
        /// </summary>
        private void reloadSize()
        {
            Size = Public_Function.getReSize(((UI_info)Tag).getSize());
            // Pins the exit button to the top-right corner, inset by a scaled 20 px from the top
            // and from the right edge.
            pb_Exit.Location = new Point(Size.Width - pb_Exit.Size.Width - Public_Function.getReSizeLength(20), Public_Function.getReSizeLength(20));
            this.BackgroundImageLayout = ImageLayout.Stretch;
            foreach (Control item in this.Controls)
            {
                if (item is PictureBox)
                {
                    ((PictureBox)item).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)item).BackgroundImageLayout = ImageLayout.Stretch;
                }
                UI_info uI_Info;
                uI_Info = (UI_info)item.Tag;
                item.Location = Public_Function.getReLocation(uI_Info.getLocalPoint());
                item.Size = Public_Function.getReSize(uI_Info.getSize());
                item.Font = Public_Function.getReFont(uI_Info.getFont());
            }
            // Centers the grid horizontally and places it at a scaled 110 px from the top; the
            // title is then placed relative to the grid, so the grid must be placed first.
            dataGridView1.Location = new Point(getCenter_X(Size.Width, dataGridView1.Width), Public_Function.getReSizeLength(110));
            // The title sits a scaled 18 px right of the grid's left edge and a scaled 50 px above
            // it.
            lb_Title.Location = new Point(dataGridView1.Location.X + Public_Function.getReSizeLength(18), dataGridView1.Location.Y - Public_Function.getReSizeLength(50));
            label2.BackColor = Color.Red;
        }
        /// <summary>
        /// Gives the left offset that centers an inner width in an outer width, truncating odd
        /// remainders: (912 - 777) / 2 = 67.
        /// </summary>
        private int getCenter_X(int size1_Width, int size2_Width)
        {
            int x;
            x = (size1_Width - size2_Width) / 2;
            return x;
        }
        /// <summary>
        /// On every paint, replaces the grid's Region with a rounded rectangle of its current size,
        /// so the region follows height changes made by setData. It then draws a gray rounded
        /// border along that edge.
        /// </summary>
        private void DataGridView_Paint(object sender, PaintEventArgs e)
        {
            IntPtr hRgn = CreateRoundRectRgn(0, 0,
            dataGridView1.Size.Width,
            dataGridView1.Size.Height,
            Public_Function.getReSizeLength(20), Public_Function.getReSizeLength(20));
            // The previous Region is kept until the new one is assigned and is then disposed, so
            // one Region per paint does not pile up.
            Region oldRegion = dataGridView1.Region;
            dataGridView1.Region = Region.FromHrgn(hRgn);
            DeleteObject(hRgn);
            if (oldRegion != null) oldRegion.Dispose();
            // The pen width and corner size are scaled, but the path used for clipping gets an
            // unscaled corner value of 20.
            using (Pen p = new Pen(SoftwareDefined.color_SFGray, Public_Function.getReSizeLength(6)))
            using (GraphicsPath gp = H_dataGridView.Create(0, 0, dataGridView1.Size.Width, dataGridView1.Size.Height, 20))
            using (GraphicsPath rp = CreateRoundedRectangle(new Rectangle(1, 1, dataGridView1.Size.Width - 1, dataGridView1.Size.Height - 1), Public_Function.getReSizeLength(20)))
            {
                e.Graphics.DrawPath(p, rp);
                e.Graphics.SetClip(gp);
                e.Graphics.ResetClip();
            }
        }
        /// <summary>
        /// Builds a rounded-rectangle outline in which r is the width and height of each corner
        /// arc's ellipse, so d is half of r. With r = 20, each straight edge stops 10 px short of a
        /// corner.
        /// </summary>
        private GraphicsPath CreateRoundedRectangle(Rectangle b1, int r)
        {
            GraphicsPath gp = new GraphicsPath();
            var d = r / 2; // Radius
            var d2 = 0; // Extra diameter
                        // Reduce boundary so that it works nicely with Pan.
            Rectangle b = b1;
            // The shift and shrink turn the caller's Rectangle(1, 1, w - 1, h - 1) into (0, 0, w -
            // 2, h - 2); for a 777 by 212 grid that is 775 by 210.
            b.Location = new Point(b.X - 1, b.Y - 1);
            b.Size = new Size(b.Width - 1, b.Height - 1);
            // The arcs go top-left, top-right, bottom-right and bottom-left, each sweeping 90
            // degrees, and the lines join them clockwise around the rectangle.
            gp.AddArc(b.Left, b.Top, r, r, 180, 90); // Top Left
            gp.AddLine(b.Left + d, b.Top, b.Right - d - d2, b.Top); // Top
            gp.AddArc(b.Right - r - d2, b.Top, r, r, 270, 90); // Top Right
            gp.AddLine(b.Right, b.Top + d, b.Right, b.Bottom - d); // Right
            gp.AddArc(b.Right - r - d2, b.Bottom - r - d2, r, r, 0, 90); // Bottom Right
            gp.AddLine(b.Right - d, b.Bottom, b.Left + d, b.Bottom); // Bottom
            gp.AddArc(b.Left, b.Bottom - r - d2, r, r, 90, 90); // Bottom Left
            gp.AddLine(b.Left, b.Bottom - d, b.Left, b.Top + d); // Left
            return gp;
        }

        /// <summary>
        /// Wired to pb_Exit's Click; the close goes through L_Form_ReferenceValue_FormClosing,
        /// which hides the form instead of letting a user close destroy it.
        /// </summary>
        private void pb_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returning true lets the popup appear without taking activation from the window that was
        /// active.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// After the first show, lays the backdrop exactly over the main form, using its location
        /// and size, at 50 percent opacity.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            CreateForm(0.5, new Point(MainForm.Default.Location.X, MainForm.Default.Location.Y), new Size(MainForm.Default.Width, MainForm.Default.Height));
        }

        /// <summary>
        /// Moves all owned forms by the offset between this form's client origin on screen and the
        /// first owned form's location. For example, a client origin at (100, 50) and a first owned
        /// form at (80, 40) shift every owned form by (20, 10), which aligns the first one with the
        /// client origin.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            if (OwnedForms.Length != 0)
            {
                Point pp = this.PointToScreen(new Point(0,0));
                int x = pp.X - OwnedForms[0].Location.X;
                int y = pp.Y - OwnedForms[0].Location.Y;
                foreach (Form item in OwnedForms)
                    item.Location = new Point(item.Location.X + x, item.Location.Y + y);
            }
        }

        /// <summary>
        /// Backdrop form, created with the popup; CreateForm shows it and FormClosing closes it.
        /// </summary>
        Form f = new Form();
        /// <summary>
        /// Sets the backdrop up as a borderless gray window owned by the main form and kept out of
        /// the taskbar. It raises this popup above it and sends clicks or activation on the
        /// backdrop back to the popup.
        /// </summary>
        void CreateForm(double opacity, Point location, Size size)
        {
            f.FormBorderStyle = FormBorderStyle.None;
            f.BackColor = System.Drawing.Color.Gray;
            f.Opacity = opacity;
            f.StartPosition = FormStartPosition.Manual;
            f.ClientSize = size;
            f.Owner = MainForm.Default.FindForm();
            f.ShowInTaskbar = false;
            f.Location = location;
            f.Show();
            f.MouseDown += F_MouseDown;
            // Switching TopMost on and then off raises the popup above the newly shown backdrop
            // without leaving it permanently topmost.
            this.TopMost = true;
            this.TopMost = false;
            BringToFront();// without a window manager TopMost does not restack: raise the dialog above the backdrop
            f.Activated += Form1_Activated;
        }

        /// <summary>
        /// Runs when the backdrop is activated and moves focus back to the popup, so the backdrop
        /// never keeps focus.
        /// </summary>
        private void Form1_Activated(object sender, EventArgs e)
        {
            this.Focus();
        }

        /// <summary>
        /// A mouse press on the backdrop also returns focus to the popup.
        /// </summary>
        private void F_MouseDown(object sender, MouseEventArgs e)
        {
            this.Focus();
        }

        /// <summary>
        /// The form is always hidden and the backdrop always closed. Only a user-initiated close is
        /// cancelled; other close reasons still close the form.
        /// </summary>
        private void L_Form_ReferenceValue_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            if (e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
            f.Close();
        }
        /// <summary>
        /// Matches the grid background to the parent's color, so any part of the grid not covered
        /// by rows blends with the form.
        /// </summary>
        private void L_Form_ReferenceValue_Load(object sender, EventArgs e)
        {
            dataGridView1.BackgroundColor = dataGridView1.Parent.BackColor;
        }
    }
}
