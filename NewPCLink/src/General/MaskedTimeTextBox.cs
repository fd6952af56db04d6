/*
 * Turns a masked text box into a two-field time entry laid out as "00:00", where typing, deleting
 * and backspacing jump over the colon and select one field at a time. The constructor builds
 * posToMaskIndex, a table that marks each text position as either an editable mask slot or a
 * literal, and every caret movement in the key handlers reads that table. OnKeyPress relies on the
 * MaskInputRejected handler setting badMaskChar while the base key press runs. IsValidDate and
 * DateValue read and write the text in 24-hour or 12-hour form, chosen by the TimeFormat setting
 * being "0" or not.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

#region MaskedTimeTextBox
namespace NewPCLink.General
{
    public class MaskedTimeTextBox : MaskedTextBox
    {
        public MaskedTimeTextBox() : this(true) { }
        /// <summary>
        /// Two-digit hour, colon, two-digit minute; RecalcPositionToMaskIndices reads this constant
        /// rather than the Mask property.
        /// </summary>
        const string DEFAULT_MASK = "00:00";
        const char DEFAULT_PROMPT = '_';
        public bool _RequireValidEntry = true;
        /// <summary>
        /// Set by OnMaskInputRejected during base.OnKeyPress and cleared just before that call, so
        /// it reports only the current key.
        /// </summary>
        protected bool badMaskChar;
        /// <summary>
        /// Mask characters that accept user input; RecalcPositionToMaskIndices maps these to
        /// themselves.
        /// </summary>
        protected string inputMaskChars = "09#L?&CAa";
        /// <summary>
        /// Mask modifiers that take no text position of their own and are skipped.
        /// </summary>
        protected string nonDelimeterChars = "<>|";
        /// <summary>
        /// When true, focus and auto-advance select the whole field at the caret instead of leaving
        /// a bare caret.
        /// </summary>
        protected bool selectGroup = true;
        protected bool autoAdvance = true;
        /// <summary>
        /// One entry per text position: the mask index for an editable slot, or -(mask index + 1)
        /// for a literal, so a negative value always means literal and the mask index can be
        /// recovered as -value - 1.
        /// </summary>
        protected int[] posToMaskIndex = new int[0];

        public MaskedTimeTextBox(bool RequireValidEntry = true)
        {
            this.Mask = DEFAULT_MASK;
            this.PromptChar = DEFAULT_PROMPT;
            this.InsertKeyMode = InsertKeyMode.Overwrite;
            this.ValidatingType = typeof(DateTime);
            this.BorderStyle = BorderStyle.None;
            this.TextAlign = HorizontalAlignment.Center;
            // Fixes the culture so mask formatting does not follow the machine locale.
            this.Culture = new System.Globalization.CultureInfo("en", true);

            this.Enter += new EventHandler(MaskedDateTextBox_SelectAllOnEnter);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(MaskedDateBox_PreviewKeyDown);
            this.TextChanged += new EventHandler(MaskedDateBox_TextChanged);
            this.MaskInputRejected += new MaskInputRejectedEventHandler(OnMaskInputRejected);
            // With SkipLiterals off, typing ':' is rejected by the base control and OnKeyPress
            // handles the jump past the colon itself.
            this.SkipLiterals = false;
            this.TextMaskFormat = MaskFormat.IncludeLiterals;
            // Must run before any key handling, because the handlers index posToMaskIndex by caret
            // position.
            this.RecalcPositionToMaskIndices();
        }

        /// <summary>
        /// Normalises typed separators and pads each part to two digits, e.g. "7 :5" splits into
        /// "7" and "5" and is rewritten as "07:05".
        /// </summary>
        private void CorrectDateText(MaskedTextBox dateTextBox)
        {
            // Backslash, hyphen and period are all turned into ':' so a single Split finds the two
            // parts.
            System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(@"(\\|-|\.)");
            string tmpDate = rgx.Replace(dateTextBox.Text, ":");
            string[] dateParts = tmpDate.Split(new Char[] { ':' });
            string dayText = dateParts[0].Trim();
            string monthText = dateParts[1].Trim();
            if (dayText.Length == 1) dayText = "0" + dayText;
            if (monthText.Length == 1) monthText = "0" + monthText;
            dateTextBox.Text = dayText + ":" + monthText;
        }

        /// <summary>
        /// Runs the separator correction before the key reaches the mask, for the listed separator
        /// keys and key values.
        /// </summary>
        protected virtual void MaskedDateBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            MaskedTextBox maskedDateBox = (MaskedTextBox)sender;

            if (e.KeyCode == Keys.Divide || e.KeyCode == Keys.OemPipe || e.KeyCode == Keys.OemQuestion
                || e.KeyCode == Keys.OemPeriod || e.KeyValue == 190 || e.KeyValue == 110 || e.KeyValue == 13)
                CorrectDateText(maskedDateBox);
        }

        protected virtual void MaskedDateBox_TextChanged(object sender, EventArgs e)
        {
            if (this.Text.Length == DEFAULT_MASK.Length)
            {
            }
        }

        /// <summary>
        /// Starts the caret in the hour field: SelectFrom(0) selects positions 0 to 2.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (this.selectGroup)
            {
                this.SelectionStart = 0;
                this.SelectFrom(0);
            }
        }
        protected enum SkipMode { NonLiteral, Literal }

        /// <summary>
        /// Selects the editable group that starts at pos, after stepping over any literals. With
        /// the table [0,1,-3,3,4], SelectFrom(2) moves to 3 and selects 3 to 5, the minutes.
        /// </summary>
        protected void SelectFrom(int pos)
        {
            pos = this.Skip(pos, SkipMode.Literal);
            int end = this.Skip(pos, SkipMode.NonLiteral);
            this.SelectionStart = pos;
            this.SelectionLength = end - pos;
        }
        /// <summary>
        /// Returns the first position at or after pos that is not of the kind being skipped,
        /// stopping at the end of the table; e.g. Skip(0, NonLiteral) gives 2 and Skip(2, Literal)
        /// gives 3.
        /// </summary>
        protected int Skip(int pos, SkipMode mode)
        {
            int count = 0;
            int ptr = pos;
            if (mode == SkipMode.Literal)
            {
                while (ptr < this.posToMaskIndex.Length &&
                      this.posToMaskIndex[ptr] < 0)
                {
                    count++;
                    ptr++;
                }
            }
            else
            {
                while (ptr < this.posToMaskIndex.Length &&
                      this.posToMaskIndex[ptr] >= 0)
                {
                    count++;
                    ptr++;
                }
            }
            return pos + count;
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // In overwrite mode Delete blanks the character under the caret, or the selection,
            // instead of shifting later characters left.
            if (e.KeyCode == Keys.Delete && this.IsOverwriteMode)
            {
                if (this.SelectionLength == 0)
                {
                    this.SelectionLength = 1;
                }
                ClearSelection();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Back)
            {
                if (this.SelectionLength > 0)
                {
                    ClearSelection();
                    e.Handled = true;
                }
                else if (this.SelectionStart > 0)
                {
                    // Steps back over the colon first, so backspace from the start of the minutes
                    // (caret 3) blanks hour digit 1 rather than the literal.
                    if (this.IsOverwriteMode)
                    {
                        // Skip back over mask literals
                        while (this.SelectionStart > 0 &&
                              this.posToMaskIndex[this.SelectionStart - 1] < 0)
                        {
                            this.SelectionStart--;
                        }
                        if (this.SelectionStart > 0)
                        {
                            // Select the previous character and clear it
                            this.SelectionStart = this.SelectionStart - 1;
                            this.SelectionLength = 1;
                            ClearSelection();
                            e.Handled = true;
                        }
                    }
                }
                if (!e.Handled)
                {
                    base.OnKeyDown(e);
                }
                // Moves the caret back while the character before it is a literal, so it rests at
                // the start of a field instead of just after the colon.
                if (this.autoAdvance)
                {
                    // We want to stick on the first character
                    // of the field
                    while (this.SelectionStart - 1 >= 0 &&
                          this.posToMaskIndex[this.SelectionStart - 1] < 0)
                    {
                        this.SelectionStart = this.SelectionStart - 1;
                    }
                }
            }
            else
            {
                base.OnKeyDown(e);
            }
        }
        /// <summary>
        /// Removes every space and keeps all other characters in order.
        /// </summary>
        protected string StripSpaces(string text)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] != ' ')
                {
                    sb.Append(text[i]);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Blanks only the editable slots in the selection by writing PromptChar, leaving literals
        /// in place, then puts back the caret at the selection start with nothing selected.
        /// </summary>
        protected void ClearSelection()
        {
            // Save the current mask format
            MaskFormat tmpMaskFormat = this.TextMaskFormat;
            // Switching to prompts and literals makes base.Text line up one-to-one with
            // posToMaskIndex positions, which the loop below relies on.
            this.TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
            char[] txt = base.Text.ToCharArray();
            int tmp = this.SelectionStart;
            for (int i = this.SelectionStart; i < this.SelectionStart + this.SelectionLength; i++)
            {
                if (this.posToMaskIndex[i] >= 0)
                {
                    txt[i] = this.PromptChar;
                }
            }
            // The strip the spaces out of the text
            // to pick up the mask literals (and
            // any inappropriate prompt chars).
            this.Text = this.StripSpaces(new String(txt));

            // Restore the mask format and selection
            this.TextMaskFormat = tmpMaskFormat;
            this.SelectionStart = tmp;
            this.SelectionLength = 0;
        }
        protected void OnMaskInputRejected(Object sender, MaskInputRejectedEventArgs e)
        {
            this.badMaskChar = true;
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (this.SelectionLength > 0 && this.IsOverwriteMode)
            {
                ClearSelection();
            }
            this.badMaskChar = false;
            base.OnKeyPress(e);
            // Treats the key as a skip request only if it was rejected and is not the literal just
            // before the caret. The literal is recovered from the table, e.g. entry -3 gives
            // Mask[2], ':'.
            if (this.badMaskChar && !(this.SelectionStart > 0 && this.posToMaskIndex[this.SelectionStart - 1] < 0 && this.Mask[(-this.posToMaskIndex[this.SelectionStart - 1]) - 1] == e.KeyChar))
            {
                // See if we are skipping past a literal
                int tmp = this.SelectionStart;
                // Scans forward to the next literal; if the typed key equals it, the caret jumps
                // past it. Typing ':' at caret 1 finds ':' at 2 and moves to 3, the minutes.
                while (tmp < this.posToMaskIndex.Length)
                {
                    if (this.posToMaskIndex[tmp] < 0)
                    {
                        // We have skipped a mask literal,
                        // see if this was the key pressed and
                        // if so then advance once.
                        if (this.Mask[(-this.posToMaskIndex[tmp]) - 1] == e.KeyChar)
                        {
                            this.SelectionStart = this.Skip(tmp + 1, SkipMode.Literal);
                            if (this.selectGroup)
                            {
                                this.SelectFrom(this.SelectionStart);
                            }
                        }
                        break;
                    }
                    tmp++;
                }
            }
            else
            {
                // Check to see that we are not on a mask literal after
                // an insertion/update. If we are then advance
                // to the next non-literal, if any.
                if (this.SelectionStart < this.Mask.Length)
                {
                    // Character code 8 is backspace, which must not trigger auto-advance.
                    if (e.KeyChar != 8)
                    {
                        // After a digit is accepted into the last hour slot the caret lands on the
                        // colon (position 2), so it is moved on to 3 and, with selectGroup, the
                        // minutes are selected.
                        if (this.posToMaskIndex[this.SelectionStart] < 0)
                        {
                            if (this.autoAdvance)
                            {
                                this.SelectionStart = this.Skip(this.SelectionStart + 1, SkipMode.Literal);
                            }
                            if (this.selectGroup)
                            {
                                this.SelectFrom(this.SelectionStart);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For "00:00" this produces [0,1,-3,3,4]. Every slot is first set to its literal value,
        /// and an input character then overwrites it with its mask index.
        /// </summary>
        protected void RecalcPositionToMaskIndices()
        {
            int ctr = 0;
            int ptr = 0;
            //Initialize a lookup array that holds the positions of chars that
            //are valid user input characters in the mask string. This is 
            //used by the code that does the custom mask string overwritting.
            posToMaskIndex = new int[DEFAULT_MASK.Length];
            while (ctr < DEFAULT_MASK.Length)
            {
                // Assume for a moment we will map this element to itself
                // but here we will set it to point to the corresponding
                // position in the mask.
                // This is used for skipping over mask literals.
                char c = DEFAULT_MASK[ctr];
                bool isInputMaskChar = inputMaskChars.IndexOf(c) == -1 ? false : true;
                bool isNonDelimMaskChar = nonDelimeterChars.IndexOf(c) == -1 ? false : true;

                posToMaskIndex[ptr] = -(ctr + 1);


                if (isInputMaskChar)
                {
                    // Map this array position to the mask position
                    posToMaskIndex[ptr++] = ctr++;
                }
                else if (isNonDelimMaskChar)
                {
                    // Ignore this mask element, continue
                    ctr++;
                }
                else
                {
                    // This is a mask literal element
                    ptr++;
                    ctr++;
                }
            }
        }

        /// <summary>
        /// Returns true for a blank box. Otherwise the first part must not exceed 24 (TimeFormat
        /// "0") or 12 (otherwise) and the second must not exceed 60. Both must then be two
        /// characters and DateTime.TryParse must accept "hh:mm"; e.g. "25:00" under "0" fails on
        /// the hour check.
        /// </summary>
        public bool IsValidDate(MaskedTextBox dateTextBox)
        {
            string tmpDate = dateTextBox.Text;
            // Removing separators and spaces shows whether anything at all was typed.
            tmpDate = tmpDate.Replace(":", "").Trim();
            tmpDate = tmpDate.Replace(".", "").Trim();
            if (!string.IsNullOrEmpty(tmpDate) && tmpDate.Trim() != "" && tmpDate.Trim() != string.Empty && tmpDate.Trim() != null)
            {
                string[] dateParts = dateTextBox.Text.Split(new Char[] { ':', '.' });
                string dayText = dateParts[0].Trim();
                string monthText = dateParts[1].Trim();
                if (!string.IsNullOrEmpty(dayText) && !string.IsNullOrEmpty(monthText) && dayText != "" && monthText != "")
                {
                    if (Properties.Settings.Default.TimeFormat == "0" && Convert.ToInt32(dayText) > 24)
                    {
                        return false;
                    }
                    else if (Properties.Settings.Default.TimeFormat == "0" && Convert.ToInt32(monthText) > 60)
                    {
                        return false;
                    }
                    else if (Properties.Settings.Default.TimeFormat == "1" && Convert.ToInt32(dayText) > 12)
                    {
                        return false;
                    }
                    else if (Properties.Settings.Default.TimeFormat == "1" && Convert.ToInt32(monthText) > 60)
                    {
                        return false;
                    }
                    else
                    {
                        string timeFormat = dayText + ":" + monthText;
                        if (dayText.Length == 2 && monthText.Length == 2)
                        {
                            DateTime parsedTime;
                            if (DateTime.TryParse(timeFormat, out parsedTime) == false)
                            {
                                return false;
                            }
                            else
                                return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                    return false;
            }
            else
                return true;
        }

        private void MaskedDateTextBox_SelectAllOnEnter(object sender, EventArgs e)
        {
            MaskedTextBox maskedTB = (MaskedTextBox)sender;

            // Queued with BeginInvoke so it runs after the current focus processing and its
            // selection is the one left in place.
            this.BeginInvoke((MethodInvoker)(() => maskedTB.SelectAll()));
        }

        /// <summary>
        /// Returns null when the text does not match exactly "HH:mm" (TimeFormat "0") or "hh:mm"
        /// (otherwise), including when it is partly empty.
        /// </summary>
        public DateTime? DateValue
        {
            get
            {
                var txtTime = Text;
                DateTime? time = null;
                DateTime parsed;
                if (Properties.Settings.Default.TimeFormat == "0")
                {
                    if (DateTime.TryParseExact(txtTime, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                        time = parsed;
                }
                else
                {
                    if (DateTime.TryParseExact(txtTime, "hh:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                        time = parsed;
                }
                return time;
            }
            // Writes the time in the active format, e.g. 14:30 becomes "14:30" or "02:30", with no
            // AM/PM marker. A null value clears the text and gives the box focus.
            set
            {
                var txtTime = "";
                if (value != null)
                {
                    if (Properties.Settings.Default.TimeFormat == "0")
                    {
                        txtTime = value.Value.ToString("HH:mm");
                    }
                    else
                    {
                        txtTime = value.Value.ToString("hh:mm");
                    }
                }
                else
                {
                    this.Focus();
                }
                Text = txtTime;
            }
        }
    }
}
#endregion
