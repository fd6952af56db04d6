/*
 * Provides a masked text box for a date entered as two digits, slash, two digits, slash, four
 * digits, with caret handling that treats each digit run as a group. RecalcPositionToMaskIndices
 * fills posToMaskIndex, which marks every text position as an input slot or a literal. Skip,
 * SelectFrom, OnKeyDown and OnKeyPress use that table to select whole groups, jump over slashes
 * and let a typed separator move to the next group. CorrectDateText pads the fields and widens the
 * year. It runs on separator keys, on lost focus when Lost_Focus has a subscriber, and inside
 * IsValidDate. DateValue and IsValidDate take the field order from the DateFormat setting.
 */
using System;
using System.Text;
using System.Globalization;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Linq;

namespace NewPCLink.General
{
    public class MaskedDateTextBox : MaskedTextBox
    {
        private const string DEFAULT_MASK = "00/00/0000";
        private const char DEFAULT_PROMPT = '_';

        /// <summary>
        /// Tells Skip whether to move over a run of input positions or a run of literal positions.
        /// </summary>
        protected enum SkipMode { NonLiteral, Literal };
        /// <summary>
        /// Set by OnMaskInputRejected while base.OnKeyPress runs, so OnKeyPress can tell afterwards
        /// whether the typed character was refused.
        /// </summary>
        protected bool badMaskChar = false;

        public MaskedDateTextBox() : this(true)
        {

        }

        internal delegate void Lost_Focus_Event();

        internal event Lost_Focus_Event Lost_Focus;

        public bool _RequireValidEntry = true;
        /// <summary>
        /// Mask characters that accept input; any other mask character that is not in
        /// nonDelimeterChars is a literal.
        /// </summary>
        protected string inputMaskChars = "09#L?&CAa";
        protected string nonDelimeterChars = "<>|";
        protected bool selectGroup = true;
        protected bool autoAdvance = true;
        /// <summary>
        /// Holds one entry per text position: the mask index for an input slot, or minus (mask
        /// index + 1) for a literal. A slash at mask index 2 is stored as -3 and read back as
        /// Mask[-(-3) - 1].
        /// </summary>
        protected int[] posToMaskIndex = new int[0];

        public MaskedDateTextBox(bool RequireValidEntry = true)
            : base()
        {
            Mask = DEFAULT_MASK;
            PromptChar = DEFAULT_PROMPT;
            InsertKeyMode = InsertKeyMode.Overwrite;
            Culture = new CultureInfo("en", true);
            ValidatingType = typeof(DateTime);
            this.BorderStyle = BorderStyle.None;
            this.TextAlign = HorizontalAlignment.Center;
            this.Enter += MaskedDateTextBox_SelectAllOnEnter;

            this.PreviewKeyDown += MaskedDateBox_PreviewKeyDown;
            this.LostFocus += MaskedDateBox_LostFocus;
            this.TextChanged += MaskedDateBox_TextChanged;
            this.MaskInputRejected += OnMaskInputRejected;
            // With SkipLiterals off, moving the caret past slashes is done by OnKeyPress through
            // posToMaskIndex.
            SkipLiterals = false;
            TextMaskFormat = MaskFormat.IncludeLiterals;
            // Fills posToMaskIndex, which the focus and key handlers index by caret position.
            RecalcPositionToMaskIndices();
        }

        /// <summary>
        /// Turns backslash, hyphen and period into '/', splits the text into three fields,
        /// left-pads the first two to two characters and prefixes "20" to a two-character year, so
        /// a field of 5 becomes 05 and a year of 31 becomes 2031. Text with fewer than three fields
        /// makes the index reads throw.
        /// </summary>
        private void CorrectDateText(MaskedTextBox dateTextBox)
        {
            //將\或.或-轉換成/

            Regex RegTranMark = new Regex(@"(\\|-|\.)");
            string comp = RegTranMark.Replace(dateTextBox.Text, "/");


            string[] DateText = comp.Split('/', '.');

            var dateday = DateText[0].Trim();
            var datemonth = DateText[1].Trim();
            var dateyear = DateText[2].Trim();
            if (dateday.Length == 1)
            {
                dateday = "0" + dateday;
            }
            if (datemonth.Length == 1)
            {
                datemonth = "0" + datemonth;
            }
            if (dateyear.Length == 2)
            {
                dateyear = "20" + dateyear;
            }
            dateTextBox.Text = dateday + @"/" + datemonth + @"/" + dateyear;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            if (selectGroup)
            {
                // SelectFrom(0) selects positions 0–1, the first digit group, because position 2
                // is a literal.
                this.SelectionStart = 0;
                SelectFrom(0);
            }
        }

        /// <summary>
        /// Moves pos past any literals, then selects up to the next literal; from 3 nothing is
        /// skipped and positions 3–4 are selected, ending before the slash at 5.
        /// </summary>
        protected void SelectFrom(int pos)
        {
            pos = this.Skip(pos, SkipMode.Literal);

            int newPos = Skip(pos, SkipMode.NonLiteral);
            SelectionStart = pos;
            SelectionLength = newPos - pos;
        }

        /// <summary>
        /// Returns the first position at or after pos that is not of the given kind, or the table
        /// length if the run reaches the end; for example, Skip(2, Literal) gives 3 and Skip(6,
        /// NonLiteral) gives 10.
        /// </summary>
        protected int Skip(int pos, SkipMode mode)
        {
            int movepos = pos;
            int count = 0;
            if (mode == SkipMode.Literal)
            {
                while (movepos < posToMaskIndex.Length && posToMaskIndex[movepos] < 0)
                {
                    count++;
                    movepos++;
                }
            }
            else
            {
                while (movepos < posToMaskIndex.Length && posToMaskIndex[movepos] >= 0)
                {
                    count++;
                    movepos++;
                }
            }
            return pos + count;
        }

        #region MaskedTextBox Lost_Focus_Event

        protected virtual void MaskedDateBox_LostFocus(object sender, EventArgs e)
        {
            // The text is corrected only when there is a listener, and before it is called, so the
            // listener sees the corrected text.
            if (Lost_Focus != null)
            {
                this.CorrectDateText(this);
                Lost_Focus();
            }

        }

        #endregion

        #region MaskedTextBox TextChanged_Event

        protected virtual void MaskedDateBox_TextChanged(object sender, EventArgs e)
        {
            if (this.Text.Length == 10)
            {

            }
        }
        #endregion

        #region MaskedTextBox PreviewKeyDown_Event

        protected virtual void MaskedDateBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            MaskedTextBox dateTextBox = (MaskedTextBox)sender;
            // Any of these keys runs CorrectDateText before the key itself is processed.
            if (e.KeyCode == Keys.Divide ||
                e.KeyCode == Keys.OemPipe ||
                e.KeyCode == Keys.OemQuestion ||
                e.KeyCode == Keys.OemPeriod ||
                e.KeyValue == 190 ||
                e.KeyValue == 110 ||
                e.KeyValue == 13
                )
            {
                CorrectDateText(dateTextBox);
            }
        }

        #endregion

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // In overwrite mode, Delete blanks the character at the caret, or the whole selection,
            // to the prompt character.
            if (e.KeyCode == Keys.Delete && IsOverwriteMode)
            {
                if (this.SelectionLength == 0)
                {
                    this.SelectionLength = 1;
                }
                this.ClearSelection();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Back)
            {
                if (this.SelectionLength > 0)
                {
                    this.ClearSelection();
                    e.Handled = true;
                }
                else if (this.SelectionStart > 0)
                {
                    // Steps back over slashes, then blanks the digit before them. From position 3
                    // the caret moves to 2, position 1 is blanked, and the caret is left at 1.
                    if (IsOverwriteMode)
                    {
                        while (SelectionStart > 0 && posToMaskIndex[SelectionStart - 1] < 0)
                        {
                            --SelectionStart;
                        }
                        if (SelectionStart > 0)
                        {
                            SelectionStart = --SelectionStart;
                            SelectionLength = 1;
                            ClearSelection();
                            e.Handled = true;
                        }
                    }
                }
                // Only backspaces not handled above reach the base behavior.
                if (!e.Handled)
                {
                    base.OnKeyDown(e);
                }
                // Afterwards the caret is pulled back over any slashes directly before it, so from
                // 3 it settles at 2, just after the previous digit.
                if (autoAdvance)
                {
                    while ((SelectionStart - 1 >= 0) && posToMaskIndex[SelectionStart - 1] < 0)
                    {
                        --SelectionStart;
                    }
                }
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Removes every space in the string, including those between characters, not only at the
        /// ends.
        /// </summary>
        protected string StripSpaces(string text)
        {
            StringBuilder output = new StringBuilder();
            for (int n = 0; n < text.Length; n++)
            {
                if (!(text[n] == ' '))
                {
                    output.Append(text[n]);
                }
            }
            return output.ToString();
        }

        /// <summary>
        /// Switches temporarily to include prompts, so Text has one character per mask position and
        /// lines up with posToMaskIndex. Only input slots inside the selection become PromptChar;
        /// slashes stay.
        /// </summary>
        protected void ClearSelection()
        {
            MaskFormat mf = this.TextMaskFormat;
            this.TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
            char[] ch = this.Text.ToCharArray();
            int oldpos = this.SelectionStart;
            for (int pos = SelectionStart; pos < SelectionStart + SelectionLength; pos++)
            {
                if (posToMaskIndex[pos] >= 0)
                {
                    ch[pos] = PromptChar;
                }
            }
            // Spaces are stripped before the text is written back; the original format, the caret
            // position and an empty selection are then restored.
            Text = StripSpaces(new string(ch));
            TextMaskFormat = mf;
            SelectionStart = oldpos;
            this.SelectionLength = 0;
        }

        protected void OnMaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {
            badMaskChar = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // In overwrite mode a selection is blanked first, so the typed character lands at its
            // start.
            if (this.SelectionLength > 0 && IsOverwriteMode)
            {
                this.ClearSelection();
            }
            this.badMaskChar = false;
            base.OnKeyPress(e);
            // Runs when the character was refused, unless the caret sits just after a literal
            // equal to it, such as a second '/' typed right after the slash. In that case no
            // search for a matching literal is made.
            if (badMaskChar && !(SelectionStart > 0 && posToMaskIndex[SelectionStart - 1] < 0 && Mask[-posToMaskIndex[SelectionStart - 1] - 1] == e.KeyChar))
            {
                // Scans forward to the first literal. If it equals the typed character, for
                // example '/' typed at position 1, the caret jumps to 3 and the group 3–4 is
                // selected. A literal that does not match ends the scan without moving the caret.
                int movepos = this.SelectionStart;
                while (movepos < posToMaskIndex.Length)
                {
                    if (posToMaskIndex[movepos] < 0)
                    {
                        if (Mask[-posToMaskIndex[movepos] - 1] == e.KeyChar)
                        {
                            this.SelectionStart = Skip(movepos + 1, SkipMode.Literal);
                            if (selectGroup)
                            {
                                SelectFrom(this.SelectionStart);
                            }
                        }
                        break;
                    }
                    movepos++;
                }
            }
            else
            {
                // When an accepted character leaves the caret on a literal, for example at 2 after
                // the second digit, the caret advances to 3 and the next group is selected.
                if (this.SelectionStart < this.Mask.Length && e.KeyChar != (char)Keys.Back)
                {
                    if (posToMaskIndex[this.SelectionStart] < 0)
                    {
                        if (autoAdvance)
                        {
                            this.SelectionStart = Skip(this.SelectionStart + 1, SkipMode.Literal);
                        }
                        if (selectGroup)
                        {
                            SelectFrom(this.SelectionStart);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the table from DEFAULT_MASK. Each '0' maps to its own index and each '/' to minus
        /// its index plus one, giving 0, 1, -3, 3, 4, -6, 6, 7, 8, 9.
        /// </summary>
        protected void RecalcPositionToMaskIndices()
        {
            int inpos = 0, outpos = 0;
            posToMaskIndex = new int[DEFAULT_MASK.Length];
            while (inpos < DEFAULT_MASK.Length)
            {
                char thechar = DEFAULT_MASK[inpos];
                bool isInputMaskChar = (inputMaskChars.IndexOf(thechar) != -1);
                bool isDelimiterChar = (nonDelimeterChars.IndexOf(thechar) != -1);
                // The negative literal value is written first. It is overwritten just below when
                // the character is an input slot. For a nonDelimeterChars character, outpos does
                // not advance, so the next character overwrites it.
                posToMaskIndex[outpos] = -(inpos + 1);
                if (isInputMaskChar)
                {
                    posToMaskIndex[outpos++] = inpos++;
                }
                else
                {
                    if (isDelimiterChar)
                    {
                        inpos++;
                    }
                    else
                    {
                        outpos++;
                        inpos++;
                    }
                }
            }
        }

        /// <summary>
        /// 檢查日期是否正確之公開函數
        /// </summary>
        /// <param name="dateTextBox">日期 TexBox 。例如：this.txt_begin</param>
        public bool IsValidDate(MaskedTextBox dateTextBox)
        {
            // Text made only of separators and spaces counts as valid, so an empty box returns
            // true.
            string ckStr = dateTextBox.Text.Replace(@"/", "").Trim();
            ckStr = ckStr.Replace(@".", "").Trim();
            ckStr = ckStr.Replace(@"-", "").Trim();
            if (!string.IsNullOrEmpty(ckStr) && ckStr != "")
            {

                // This rewrites the passed box's text as a side effect, before the fields are
                // checked.
                CorrectDateText(dateTextBox);


                string[] DateText = dateTextBox.Text.Split('/', '.', ',', '-');

                var dateday = DateText[0].Trim();
                var datemonth = DateText[1].Trim();
                var dateyear = DateText[2].Trim();

                if (!string.IsNullOrEmpty(dateday) && !string.IsNullOrEmpty(datemonth) && !string.IsNullOrEmpty(dateyear) && dateday != "" && datemonth != "" && dateyear != "")
                {
                    string s;
                    // Setting "0" keeps the first field in the month slot, and any other value
                    // swaps the first two fields; in both cases s is then parsed as MM/dd/yyyy.
                    if (NewPCLink.Properties.Settings.Default.DateFormat == "0")
                    {
                        s = dateday + @"/" + datemonth + @"/" + dateyear;
                    }
                    else
                    {
                        s = datemonth + @"/" + dateday + @"/" + dateyear;
                    }
                    // After CorrectDateText, fields must be exactly 2, 2 and 4 characters long, so
                    // a three-character year is rejected before parsing.
                    if (dateday.Length == 2 && datemonth.Length == 2 && dateyear.Length == 4)
                    {
                        DateTime temp;

                        if (!DateTime.TryParseExact(s, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out temp))
                            return false;
                        else
                            return true;

                    }
                    else
                    {
                        return false;
                    }
                }
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// SelectAll is queued with BeginInvoke, so it runs after the current focus handling has
        /// completed rather than inside it.
        /// </summary>
        private void MaskedDateTextBox_SelectAllOnEnter(object sender, EventArgs e)
        {
            MaskedTextBox dateTextBox = (MaskedTextBox)sender;
            this.BeginInvoke(new MethodInvoker(() =>
            {
                dateTextBox.SelectAll();
            }));
        }

        /// <summary>
        /// 獲得或指定日期
        /// </summary>
        public DateTime? DateValue
        {
            get
            {
                DateTime dt;
                DateTime? returnDate = null;

                // Splits on the three separators and rebuilds the text with '/', so hyphen- or
                // period-separated text parses the same way as slashes. Setting "0" reads the
                // first field as month, and any other value reads it as day.
                var dtas = Text.Split('.', '/', '-');
                var dt2 = dtas[0] + "/" + dtas[1] + "/" + dtas[2];

                bool flag = false;
                if (NewPCLink.Properties.Settings.Default.DateFormat == "0")
                    flag = DateTime.TryParseExact(dt2, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
                else
                    flag = DateTime.TryParseExact(dt2, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);

                if (!flag)
                {
                    return null;
                }
                else
                {
                    returnDate = dt;
                    return returnDate;
                }

            }

            set
            {
                // A null value focuses the box and clears its text. Otherwise the output follows
                // the getter's order, so month 3 and day 5 produce 03/05/ followed by the year
                // under setting "0", and 05/03/ followed by the year under any other setting.
                string dt = "";
                if (value.HasValue)
                {
                    if (NewPCLink.Properties.Settings.Default.DateFormat == "0")
                    {
                        dt = value.Value.Month.ToString().PadLeft(2, '0') + @"/" + value.Value.Day.ToString().PadLeft(2, '0') + @"/" + value.Value.Year.ToString();
                    }
                    else
                        dt = value.Value.Day.ToString().PadLeft(2, '0') + @"/" + value.Value.Month.ToString().PadLeft(2, '0') + @"/" + value.Value.Year.ToString();
                }
                else
                {
                    this.Focus();

                }

                this.Text = dt;

            }
        }

    }
}
