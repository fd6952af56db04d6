/*
 * Wraps a borderless TransparentRtb in a user control that filters typed and pasted characters by
 * an input mode, shows an error tooltip and can be rescaled. Key presses, mouse clicks and focus
 * loss on the inner box are passed on as the parameterless Keyin, mouse_Click and Lost_Focus
 * events. setType picks the filter that MultipleTextbox_KeyPress applies, and the paste check in
 * the KeyDown handler runs that same filter over each clipboard character. The constructor stores
 * the designed geometry in Tag objects through saveUISize, and reloadSize reads this control's Tag
 * to resize the box, reapply the stored font and scale the padding kept by SetPadding.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace NewPCLink.General
{
    public partial class UC_MultipleTexbox : UserControl
    {
        #region EventDelegate
        /// <summary>
        /// Keyin is raised on every key press before filtering, so it also fires for characters
        /// that are then rejected, and once for each clipboard character checked during a paste.
        /// </summary>
        internal delegate void Keyin_Event();
        internal event Keyin_Event Keyin;
        internal delegate void MouseClick_Event();
        internal event MouseClick_Event mouse_Click;
        /// <summary>
        /// Lost_Focus is raised both when the inner box loses focus and when Backspace is typed.
        /// </summary>
        internal delegate void Lost_Focus_Event();
        internal event Lost_Focus_Event Lost_Focus;
        #endregion
        #region Define
        /// <summary>
        /// All accepts every character. DisableKeyin rejects everything except Backspace, which
        /// MultipleTextbox_KeyPress handles before it looks at the mode.
        /// </summary>
        internal enum eImputType
        {
            All,
            NumericalAnddecimal,
            NumericalAndSlash,
            NumDecSpace,
            DisableKeyin
        }
        #endregion
        #region PrivateValue
        /// <summary>
        /// This unscaled font is the base that setValue and reloadSize pass to getReFont, so
        /// scaling always starts from this font and not from an already scaled one.
        /// </summary>
        private Font Font_font = new Font("Arial", 12, FontStyle.Underline);
        /// <summary>
        /// l, t, r and b hold the unscaled inner margins from SetPadding, so reloadSize can scale
        /// them again on each call.
        /// </summary>
        private int l = 0;
        private int r = 0;
        private int t = 0;
        private int b = 0;
        private eImputType _imputType = eImputType.All;
        #endregion
        #region Public Function
        public UC_MultipleTexbox()
        {
            // saveUISize runs last so the Tag objects record the layout after the designer code
            // and the border change.
            InitializeComponent();
            transparentRtb1.BorderStyle = BorderStyle.None;
            transparentRtb1.LostFocus += new EventHandler(MultipleTexbox_LostFocus);
            transparentRtb1.SelectionAlignment = HorizontalAlignment.Center;
            saveUISize();
        }
        void MultipleTexbox_LostFocus(object sender, EventArgs e)
        {
            if (Lost_Focus != null) Lost_Focus();
        }
        /// <summary>
        /// A lone "," or "." is the only text that reads as empty. Any other text, including a
        /// partial number such as "1.", is returned unchanged.
        /// </summary>
        internal string getValue()
        {
            string temp = transparentRtb1.Text;
            if (temp == "," || temp == ".")
                return "";
            else
                return temp;
        }
        /// <summary>
        /// Only true triggers button1, the 1x1 designer button. False does nothing.
        /// </summary>
        internal void setClick(bool bClick)
        {
            if (bClick)
            {
                button1.PerformClick();
            }
        }
        /// <summary>
        /// The text is cleared and the font set before the new text is assigned, so the text shows
        /// in the scaled form of Font_font.
        /// </summary>
        internal void setValue(string p)
        {
            transparentRtb1.Clear();
            transparentRtb1.Font = Font_font;
            transparentRtb1.Font = Public_Function.getReFont(Font_font);
            transparentRtb1.Text = p;
        }
        internal void setForeColor(Color c)
        {
            transparentRtb1.ForeColor = c;
        }
        /// <summary>
        /// Word wrap is turned on and alignment set to left whatever bMulti is, which replaces the
        /// centre alignment set in the constructor.
        /// </summary>
        internal void setMultiLine(bool bMulti)
        {
            transparentRtb1.Multiline = bMulti;
            transparentRtb1.WordWrap = true;
            transparentRtb1.SelectionAlignment = HorizontalAlignment.Left;
        }
        /// <summary>
        /// Replacing Font_font means later setValue and reloadSize calls scale from this font. The
        /// user control's own Font changes as well.
        /// </summary>
        internal void SetFont(Font _font, Color _font_color)
        {
            Font_font = _font;
            this.Font = transparentRtb1.Font = Font_font;
            transparentRtb1.ForeColor = _font_color;
        }
        internal string getFont()
        {
           return transparentRtb1.Font.ToString();
        }
        /// <summary>
        /// The margins apply at once without scaling, and the raw values are kept so reloadSize can
        /// apply scaled ones later.
        /// </summary>
        internal void SetPadding(int left, int top, int right, int bottom)
        {
            l = left; t = top;
            r = right; b = bottom;
            transparentRtb1.SetInnerMargins(left, top, right, bottom);
        }
        internal void SetMaxLength(int _Length)
        {
            transparentRtb1.MaxLength = _Length;
        }
        /// <summary>
        /// BackImage is cleared so the plain colour is what shows. SetImage sets an image and
        /// leaves the colour unchanged.
        /// </summary>
        internal void SetBackColor(Color _backColor)
        {
            transparentRtb1.BackImage = null;
            transparentRtb1.BackColor = _backColor;
        }
        internal void SetImage(Image _image)
        {
            transparentRtb1.BackImage = _image;
        }
        /// <summary>
        /// When bError is true the message appears as a tooltip on the box and stays up for 5000
        /// ms. When it is false the tooltip is only deactivated, so its old text remains set.
        /// </summary>
        internal void SetError(
            bool bError,string _errormessage)
        {
            transparentRtb1.ErrorEnable = bError;
            if (bError)
            {
                toolTip1.Active = true;
                toolTip1.SetToolTip(transparentRtb1, _errormessage);
                toolTip1.AutoPopDelay = 5000;
            }
            else
            {
                toolTip1.Active = false;
            }
        }
        internal void SetReadOnly(bool bReadOnly)
        {
            transparentRtb1.ReadOnly = bReadOnly;
        }
        #endregion
        #region Method
        private void UC_MultipleTexbox_Load(object sender, EventArgs e)
        {
            reload();
        }
        /// <summary>
        /// On Load the box is stretched to fill the whole control from (0,0), which replaces the
        /// designer's (18,3) position and 398x76 size.
        /// </summary>
        private void reload()
        {
            transparentRtb1.Size = new Size(this.Size.Width, this.Size.Height);
            transparentRtb1.Location = new Point(0, 0);
        }
        /// <summary>
        /// Setting e.Handled to true drops the character. Backspace (KeyChar 8) is never filtered.
        /// </summary>
        private void MultipleTextbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Keyin != null) Keyin();
            if (e.KeyChar == 8)
            {
                if (Lost_Focus != null) Lost_Focus();
            }
            else
            {
                switch (_imputType)
                {
                    case eImputType.All:
                        break;
                    case eImputType.NumDecSpace:
                        // True when LangNo is CH_S, DE_DE, IT_IT, ES, FR_FR, PT, NL, PL, CA_CA or
                        // AR. Those languages accept ',' as the decimal mark and every other
                        // language accepts '.'. Digits and space pass in both branches.
                        if (!(Properties.Settings.Default.LangNo != (int)Public_Function.eLang.CH_S &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.DE_DE &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.IT_IT &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.ES &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.FR_FR &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.PT &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.NL &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.PL &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.CA_CA) || 
                            Properties.Settings.Default.LangNo == (int)Public_Function.eLang.AR)
                        {
                            // The non-short-circuit & and | give the same result as && and ||
                            // here. For example, 'a' is outside '0'-'9', is not a space and is not
                            // a comma, so it is dropped.
                            if ((e.KeyChar < '0' | e.KeyChar > '9') &
                        (e.KeyChar != ' ') &
                        (e.KeyChar != ',')
                        )
                            {
                                e.Handled = true;
                            }
                        }
                        else
                        {
                            if ((e.KeyChar < '0' | e.KeyChar > '9') &
                                (e.KeyChar != '.') &
                                (e.KeyChar != ' ')
                                )
                            {
                                e.Handled = true;
                            }
                        }
                        break;
                    // Uses the same language split as NumDecSpace, but a space is not allowed.
                    case eImputType.NumericalAnddecimal:
                        if (!(Properties.Settings.Default.LangNo != (int)Public_Function.eLang.CH_S &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.DE_DE &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.IT_IT &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.ES &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.FR_FR &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.PT &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.NL &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.PL &&
                            Properties.Settings.Default.LangNo != (int)Public_Function.eLang.CA_CA) ||
                            Properties.Settings.Default.LangNo == (int)Public_Function.eLang.AR)
                        {
                            if ((e.KeyChar < '0' | e.KeyChar > '9') & (e.KeyChar != ','))
                            {
                                e.Handled = true;
                            }
                        }
                        else {
                            if ((e.KeyChar < '0' | e.KeyChar > '9') & (e.KeyChar != '.'))
                            {
                                e.Handled = true;
                            }
                        }
                        break;
                    case eImputType.NumericalAndSlash:
                        // Digits and '/' pass, but only while the current text holds fewer than
                        // two slashes. For example, "12/05/" already has two, so a third '/' is
                        // dropped.
                        if ((e.KeyChar < '0' | e.KeyChar > '9') & (e.KeyChar != '/'))
                        {
                            e.Handled = true;
                        }
                        else
                        {
                            if (e.KeyChar == '/')
                            {
                                int i = 0;
                                foreach (System.Text.RegularExpressions.Match match in System.Text.RegularExpressions.Regex.Matches(transparentRtb1.Text, "/"))
                                {
                                    i++;
                                }
                                if (i >= 2)
                                    e.Handled = true;
                            }
                        }
                        break;
                    case eImputType.DisableKeyin:
                        e.Handled = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Modifiers must match exactly, so only plain Ctrl+V and Shift+Insert count as a paste.
        /// With no text on the clipboard the paste is cancelled. In every mode but All, the first
        /// clipboard character the KeyPress filter rejects cancels the whole paste, so pasting
        /// "12a" into a NumericalAnddecimal box inserts nothing.
        /// </summary>
        private void InputExpressionRchTxt_KeyDown(object sender, KeyEventArgs e)
        {
            Boolean ctrlV = (e.Modifiers == Keys.Control && e.KeyCode == Keys.V),
                    SHIFTInsert = (e.Modifiers == Keys.Shift && e.KeyCode == Keys.Insert);

            if (ctrlV | SHIFTInsert)
            {
                if (!Clipboard.ContainsText()) e.Handled = true;
                else if (_imputType != eImputType.All)
                    foreach (char ch in Clipboard.GetText())
                    {
                        KeyPressEventArgs k = new KeyPressEventArgs(ch);
                        MultipleTextbox_KeyPress(sender, k);
                        if (k.Handled) { e.Handled = true; break; }
                    }
            }
        }
        private void MultipleTextbox_MouseClick(object sender, MouseEventArgs e)
        {
            if (mouse_Click != null) mouse_Click();
        }
        internal void setType(eImputType Type)
        {
            // The new mode applies from the next key press. Text already in the box is not checked
            // again.
            _imputType = Type;
        }
        #endregion
        #region Window UI
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Without this flag, painting of this control would exclude the areas covered by
                // its child controls.
                cp.Style &= ~0x02000000; // Turn off WS_CLIPCHILDREN 
                return cp;
            }
        }
        /// <summary>
        /// This must run before reloadSize, which casts this.Tag to UI_info. It records the
        /// designed state of this control and of each child.
        /// </summary>
        private void saveUISize()
        {
            this.Tag = new UI_info(this);
            transparentRtb1.Tag = new UI_info(transparentRtb1);
            foreach (Control c in this.Controls)
            {
                // 設定背景顯示的模式
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                //加入並儲存該表單主要物件的屬性
                UI_info ui_temp = new UI_info(c);
                c.Tag = ui_temp;
            }
        }
        /// <summary>
        /// Both the control and the box take their size from this control's saved size, not from
        /// the box's own Tag. The margins are scaled from l, t, r and b, so values set by
        /// SetPadding survive rescaling.
        /// </summary>
        internal void reloadSize()
        {
            //字型設定
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            transparentRtb1.Font = Public_Function.getReFont(Font_font);
            transparentRtb1.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            transparentRtb1.SetInnerMargins(Public_Function.getReSizeLength(l),
                Public_Function.getReSizeLength(t), Public_Function.getReSizeLength(r), Public_Function.getReSizeLength(b));
        }
        #endregion
    }
}
