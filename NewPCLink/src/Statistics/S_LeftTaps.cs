/*
 * Builds the side bar of measurement tabs from a configured order string and shows it one page at
 * a time. initUI turns each three-character code into a tab when its measurement is enabled in
 * settings. It puts a menu tab first and, when more than seven codes are listed, adds a Down tab
 * and an UP tab that split the list into two pages, recording each page's index range. setUI then
 * lays out only the tabs of the chosen page from top to bottom and sizes the bar to fit. Tab
 * clicks are passed on through ClickTap with the tab's type.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NewPCLink.General;
using NewPCLink.Properties;
using static NewPCLink.General.SoftwareDefined;

namespace NewPCLink.Statistics
{
    /// <summary>
    /// Description of S_LeftTaps.
    /// </summary>
    public class S_LeftTaps : System.Windows.Forms.UserControl
    {
        public event DelegateChange ClickTap;
        private List<S_LeftItem> ItemsList;
        /// <summary>
        /// Measurement tabs on the first page; the menu tab makes the list one longer than this
        /// when the page fills.
        /// </summary>
        private const int MaxParasCount = 7;
        /// <summary>
        /// Inclusive index ranges into ItemsList for page 1 and page 2, set by initUI and read by
        /// setUI.
        /// </summary>
        private int _P1StartIdx = 0;
        private int _P1EndIdx = 0;
        private int _P2StartIdx = 0;
        private int _P2EndIdx = 0;
        private const int thisWidth = 109;
        private const int thisHeight = 609;
        private LeftTapEnum _FirstPara = LeftTapEnum.BG;
        private IContainer components = null;

        public delegate void DelegateChange(LeftTapEnum item);
        public S_LeftTaps()
        {
            InitializeComponent();
            ItemsList = new List<S_LeftItem>();
            initUI();
        }
        /// <summary>
        /// Returns the measurement tabs in display order across both pages, leaving out Menu, UP
        /// and Down; returns null when no tabs were built, as with an empty order string.
        /// </summary>
        internal List<LeftTapEnum> getParaOrder() {
            List<LeftTapEnum> _mLt = new List<LeftTapEnum>();
            if (ItemsList != null && ItemsList.Count > 0) {
                for (int i = 0; i < ItemsList.Count; i++) {
                    switch (ItemsList[i].ItemType) {
                        case LeftTapEnum.UP:
                        case LeftTapEnum.Down:
                        case LeftTapEnum.Menu:
                            break;
                        default:
                            _mLt.Add(ItemsList[i].ItemType);
                            break;
                    }
                   
                }
                return _mLt;
            } else return null;
        }
        internal LeftTapEnum FirstPara {
            get { return _FirstPara; }
        }
        /// <summary>
        /// Can be called again: the list is cleared and new tab objects are created, so each
        /// ClickItem handler is attached once to its own tab.
        /// </summary>
        internal void initUI() {
            string _ParasOrder = MainForm._sysDefine.ParasOrder;
            foreach (S_LeftItem _oldItem in ItemsList) _oldItem.Dispose();
            ItemsList.Clear();
            _P1StartIdx = 0;
            _P1EndIdx = 0;
            _P2StartIdx = 0;
            _P2EndIdx = 0;
            if (_ParasOrder != string.Empty) {
                string _TapName;
                S_LeftItem _tapItem = new S_LeftItem(LeftTapEnum.Menu);
                ItemsList.Add(_tapItem);
                // The order string is read in three-character codes, so its length must be a
                // multiple of three for Substring to stay inside it; unknown codes add nothing.
                for (int i = 0; i < _ParasOrder.Length; i += 3) {
                    _TapName = _ParasOrder.Substring(i, 3);
                    switch (_TapName.ToUpper().Trim()) {
                        case "A01":
                            if (Properties.Settings.Default.ActiveBG) {
                                _tapItem = new S_LeftItem(LeftTapEnum.BG);
                                ItemsList.Add(_tapItem);
                            }
                            break;
                        case "A02":
                            if (Properties.Settings.Default.ActiveKET) {
                                _tapItem = new S_LeftItem(LeftTapEnum.KET);
                                ItemsList.Add(_tapItem);
                            }
                            break;
                        case "A03":
                            if (Properties.Settings.Default.ActiveCHOL) {
                                _tapItem = new S_LeftItem(LeftTapEnum.CHOL);
                                ItemsList.Add(_tapItem);
                            }
                            break;
                        case "A04":
                            if (Properties.Settings.Default.ActiveTG) {
                                _tapItem = new S_LeftItem(LeftTapEnum.TG);
                                ItemsList.Add(_tapItem);
                            }
                            break;
                        case "A05":
                            if (Properties.Settings.Default.ActiveUA) {
                                _tapItem = new S_LeftItem(LeftTapEnum.UA);
                                ItemsList.Add(_tapItem);
                            }
                            break;
                        case "A06":
                            if (Properties.Settings.Default.ActiveLAC) {
                                _tapItem = new S_LeftItem(LeftTapEnum.LAC);
                                ItemsList.Add(_tapItem);
                            }
                            break;
                        case "A07":
                            if (Properties.Settings.Default.ActiveHb) {
                                _tapItem = new S_LeftItem(LeftTapEnum.Hb);
                                ItemsList.Add(_tapItem);
                            }
                            break;
                        case "B01":
                            if (Properties.Settings.Default.ActiveBP) {
                                _tapItem = new S_LeftItem(LeftTapEnum.BP);
                                ItemsList.Add(_tapItem);
                            }
                            break;
                        case "B02":
                            if (Properties.Settings.Default.ActiveIrt) {
                                _tapItem = new S_LeftItem(LeftTapEnum.IRT);
                                ItemsList.Add(_tapItem);
                            }
                            break;
                        case "B03":
                            if (Properties.Settings.Default.ActiveBW) {
                                _tapItem = new S_LeftItem(LeftTapEnum.BW);
                                ItemsList.Add(_tapItem);
                            }
                            break;
                        case "B04":
                            if (Properties.Settings.Default.ActiveSPO2) {
                                _tapItem = new S_LeftItem(LeftTapEnum.O2);
                                ItemsList.Add(_tapItem);
                            }
                            break;
                    }
                    // Fires once the menu tab plus seven measurement tabs exist. With more than 21
                    // characters, that is more than seven codes, Down is added at index 8 and UP
                    // at index 9. Page 1 then runs from 0 to 8 (menu, seven tabs, Down) and page 2
                    // from 9 (UP) to the last tab.
                    if (ItemsList.Count == MaxParasCount + 1) {
                        if (_ParasOrder.Length > 21) {
                            _P2EndIdx = ItemsList.Count;
                            _tapItem = new S_LeftItem(LeftTapEnum.Down);
                            ItemsList.Add(_tapItem);
                            _P2StartIdx = ItemsList.Count;
                            _tapItem = new S_LeftItem(LeftTapEnum.UP);
                            ItemsList.Add(_tapItem);
                        } 
                        _P1EndIdx = ItemsList.Count - (_ParasOrder.Length > 21 ? 2 : 1);
                    }
                }
            }
            // Page 2 always ends at the last tab. With fewer than eight entries everything fits on
            // page 1, which then ends there too.
            if (ItemsList != null) {
                _P2EndIdx = ItemsList.Count - 1;
                _FirstPara = ItemsList.Count > 1 ? ItemsList[1].ItemType : LeftTapEnum.BG;
                if(ItemsList.Count < MaxParasCount + 1) _P1EndIdx = ItemsList.Count - 1;
                for (int i = 0; i < ItemsList.Count; i++) {
                    ItemsList[i].reloadSize();
                    ItemsList[i].ClickItem += new S_LeftItem.DelegateChange(Click);
                }
            }
        }

        /// <summary>
        /// Passes a tab click on to listeners of this bar.
        /// </summary>
        void Click(LeftTapEnum tapType) {
            ClickTap(tapType);
        }
        /// <summary>
        /// Returns the character offset of code in the order string, not a tab index; for example,
        /// B01 in A01B01 gives 3. Returns -1 when the code is absent.
        /// </summary>
        private int decideOrder(string code) {
            string _ParasOrder = MainForm._sysDefine.ParasOrder;
            int _Result = -1;
            if (_ParasOrder.Contains(code))
                _Result = _ParasOrder.IndexOf(code);
            return _Result;
        }
        /// <summary>
        /// Any page number other than 1 selects page 2.
        /// </summary>
        internal void setUI(int pageNo) {
            int _loc = 6;
            int itemCounter = 0;
            Controls.Clear();
            // decide the para height/width --//
            if (ItemsList != null) {
                int _StartIdx = pageNo == 1 ? _P1StartIdx : _P2StartIdx; 
                int _EndIdx = pageNo == 1 ? _P1EndIdx : _P2EndIdx;
                for (int i = _StartIdx; i <= _EndIdx; i++) {
                    ItemsList[i].reloadSize();
                    // Each tab sits below one gap for itself and one for every tab above it, plus
                    // the heights of the tabs above. Unscaled, with a gap of 6 and a height of 51,
                    // tab 0 is at 6 and tab 1 at 63.
                    ItemsList[i].Location = new Point(0, (itemCounter + 1) * Public_Function.getReSizeLength(_loc) + itemCounter * ItemsList[0].ControlsHeight);
                    Controls.Add(ItemsList[i]);
                    itemCounter ++;
                }
            }
            // The height covers all shown tabs plus one more gap than there are tabs; nine
            // unscaled tabs give 10 × 6 + 9 × 51 = 519.
            Size = new Size(Public_Function.getReSizeLength(thisWidth), (itemCounter + 1) * Public_Function.getReSizeLength(_loc) + itemCounter * (itemCounter > 0 ? ItemsList[0].ControlsHeight : 0));
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // S_LeftTaps
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = Resources.S_Left;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.DoubleBuffered = true;
            this.Name = "S_LeftTaps";
            this.Size = new System.Drawing.Size(108, 666);
            this.ResumeLayout(false);
        }
    }
}
