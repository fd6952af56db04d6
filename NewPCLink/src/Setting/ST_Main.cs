/*
 * Hosts the settings screen: a column of tab items on the left with a bar behind them, and a
 * panel, p_Result, that shows one settings page at a time. The constructor wires child page
 * events, builds the tabs, then stores each control's layout in its Tag, which reloadSize reads
 * back through Public_Function to resize and reposition everything. Tab clicks arrive through the
 * TabChange handlers, which swap the page inside p_Result, set the other tabs inactive and resize,
 * while changePage clears and rebuilds the whole control set. The settings flags ActiveBolus,
 * ActiveImport and ActiveCloud decide which optional tabs are created in the layout and added to
 * the screen.
 */
using NewPCLink.General;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OptionsTypeEnum = NewPCLink.Setting.ST_TabItems.Tabtarget;

namespace NewPCLink.Setting
{
    /// <summary >
    /// 設定頁面(包含目標範圍設定、顯示設定、計算器設定、關於我們設定)
    /// </ summary>
    public partial class ST_Main : UserControl
    {
        /// <summary>
        /// Raised when the manual-entry page asks to return home, carrying its records and user
        /// number; ST_Main only relays it from _Manual.GoHome.
        /// </summary>
        internal event Go2Home_Event Go2HomePage;
        internal delegate void Go2Home_Event(List<stMRecords> ManualData, int UserNo);

        /// <summary>
        /// Targets handled by changePage's switch; a value with no case there, such as ToBolus,
        /// reaches default and leaves the control cleared with nothing added back.
        /// </summary>
        private enum Page
        {
            MainBolus = 0,
            LogBolus,
            ToTargetRange,
            ToBolus,
            ToDisplay,
            ToTeleHealth,
        }

        /// <summary>
        /// Remembers the last activated tab; it starts at TargetRange, so initControls creates that
        /// tab in the active state and the others inactive.
        /// </summary>
        private OptionsTypeEnum _OptionsType = OptionsTypeEnum.TargetRange;
        /// <summary>
        /// Each page is created once; switching tabs removes the same instance from p_Result and
        /// adds it back later rather than creating a new one.
        /// </summary>
        private ST_TargetRange _TargetRange = new ST_TargetRange();
        private ST_Display _Display = new ST_Display();
        private ST_Bolus _Bolus = new ST_Bolus();
        private ST_Manual _Manual = new ST_Manual();
        private ST_About _About = new ST_About();
        private ST_TeleHealth _TeleHealth = new ST_TeleHealth();
        private ST_Log_Bolus _Log_Bolus = new ST_Log_Bolus();
        private ST_Bar _Left_Bar = new ST_Bar();
        /// <summary>
        /// The tab items are created in initControls, since each needs its kind and its initial
        /// active flag.
        /// </summary>
        private ST_TabItems _TabTarget;
        private ST_TabItems _TabDisplay;
        private ST_TabItems _TabBolus;
        private ST_TabItems _TabManual;
        private ST_TabItems _TabAbout;
        private ST_TabItems _TabTeleHealth;
        private string ST_Success = string.Empty;

        /// <summary >
        /// モジュール格納変数
        /// </ summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters: init wires the child events, initControls builds and positions the tabs,
        /// and saveUISize runs last so the stored layouts record those final positions and sizes.
        /// </summary>
        public ST_Main()
        {
            InitializeComponent();
            init();
            initControls();
            saveUISize();
        }

        /// <summary >
        /// 儲存當前尺寸
        /// </ summary>
        private void saveUISize()
        {
            // Each UI_info stores the control's current layout in its Tag; reloadSize casts every
            // child's Tag back to UI_info and reads from it, so any control placed in Controls
            // later must already carry one.
            this.Tag = new UI_info(this);
            // Tabs, bar and capture are tagged by name because controls not present in Controls at
            // this point would be missed by the loop below.
            _TabTarget.Tag = new UI_info(_TabTarget);
            _TabDisplay.Tag = new UI_info(_TabDisplay);
            _TabBolus.Tag = new UI_info(_TabBolus);
            _TabManual.Tag = new UI_info(_TabManual);
            _TabAbout.Tag = new UI_info(_TabAbout);
            _TabTeleHealth.Tag = new UI_info(_TabTeleHealth);
            _Left_Bar.Tag = new UI_info(_Left_Bar);
            g_Capture1.Tag = new UI_info(g_Capture1);
            // Covers children already in Controls, such as the designer's p_Result; a PictureBox
            // is switched to stretch so its image follows the rescaled size.
            foreach (Control c in this.Controls)
            {
                if (c is PictureBox)
                {
                    ((PictureBox)c).SizeMode = PictureBoxSizeMode.StretchImage;
                    ((PictureBox)c).BackgroundImageLayout = ImageLayout.Stretch;
                }
                UI_info u = new UI_info(c);
                c.Tag = u;
            }
        }

        /// <summary >
        /// 傳入新的字型與長寬後進行調整
        /// </ summary>
        internal void reloadSize()
        {
            // p_Result is hidden while its pages and siblings are resized and shown again at the
            // end, so the half-done layout is not drawn.
            p_Result.Visible = false;
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            // Collects the tab items in Controls order; both the bar's size and the restacking
            // after the loop depend on this list.
            List<ST_TabItems> listT = new List<ST_TabItems>();
            foreach (Control c in Controls)
            {
                UI_info u = (UI_info)c.Tag;
                #region [f1]
                // For a Panel such as p_Result, each settings page inside it is asked to resize
                // itself, while the panel's own bounds are set from its stored layout further
                // down.
                if (c is Panel)
                {
                    foreach (object c1 in ((Panel)c).Controls)
                    {
                        if (c1 is ST_TargetRange)
                            ((ST_TargetRange)c1).reloadSize();
                        else if (c1 is ST_About)
                            ((ST_About)c1).reloadSize();
                        else if (c1 is ST_Display)
                            ((ST_Display)c1).reloadSize();
                        else if (c1 is ST_Bolus)
                            ((ST_Bolus)c1).reloadSize();
                        else if (c1 is ST_Manual)
                            ((ST_Manual)c1).reloadSize();
                        else if (c1 is ST_TeleHealth)
                            ((ST_TeleHealth)c1).reloadSize();
                    }
                }
                else if (c is ST_Log_Bolus)
                {
                    ((ST_Log_Bolus)c).reloadSize();
                }
                else if (c is ST_TabItems)
                {
                    ((ST_TabItems)c).reloadSize();
                    listT.Add((ST_TabItems)c);
                }
                else if (c is G_Capture)
                {
                    ((G_Capture)c).reloadSize();
                }
                else if (c is ST_Bar)
                {
                    ((ST_Bar)c).reloadSize();
                }

                // The bar's size comes from _Left_Bar.getSize for the number of tabs seen so far,
                // so it relies on loadLeft adding every tab before the bar; if no tab has been
                // seen, the size set by the bar's own reloadSize is kept.
                if (c is ST_Bar)
                {
                    if (listT != null && listT.Count > 0)
                        c.Size = Public_Function.getReSize(_Left_Bar.getSize((ST_Bar.eBarItemCount)listT.Count));
                    c.Location = Public_Function.getReLocation(u.getLocalPoint());
                    c.Font = Public_Function.getReFont(u.getFont());
                }
                else
                {
                    c.Location = Public_Function.getReLocation(u.getLocalPoint());
                    c.Size = Public_Function.getReSize(u.getSize());
                    c.Font = Public_Function.getReFont(u.getFont());
                }
                #endregion
            }
            //先定位置
            if (listT != null && listT.Count > 0)
            {
                #region[f 左邊位置調整]
                // After each tab is rescaled on its own, the tabs are restacked from the first
                // tab's position with a rescaled 6-pixel gap; for example, a first tab at y 91
                // with height 40 and a gap of 6 puts the next two at 137 and 183.
                int x = listT[0].Location.X;
                int y = listT[0].Location.Y;
                int height = listT[0].Size.Height;
                int Space = Public_Function.getReSizeLength(6);

                for (int i = 0; i < listT.Count; i++)
                {
                    listT[i].Location = new Point(x, y + ((height + Space) * i));
                }
                #endregion
            }
            p_Result.Visible = true;
        }

        /// <summary>
        /// Child pages navigate through ST_Main: the log page returns to the bolus page, the bolus
        /// page opens its log, and the manual page asks to go home.
        /// </summary>
        private void init()
        {
            _Log_Bolus.ToBolus += ToBolus;
            _Bolus.ToLogBolus += ToLogBolus;
            _Manual.GoHome += goHome;
        }

        private void initControls()
        {
            loadLeft();
            // Each tab is created active only when its kind equals _OptionsType.
            _TabTarget = new ST_TabItems(ST_TabItems.Tabtarget.TargetRange, _OptionsType == OptionsTypeEnum.TargetRange ? true : false);
            _TabDisplay = new ST_TabItems(ST_TabItems.Tabtarget.Display, _OptionsType == OptionsTypeEnum.Display ? true : false);
            _TabBolus = new ST_TabItems(ST_TabItems.Tabtarget.Bolus, _OptionsType == OptionsTypeEnum.Bolus ? true : false);
            _TabManual = new ST_TabItems(ST_TabItems.Tabtarget.Manual, _OptionsType == OptionsTypeEnum.Manual ? true : false);
            _TabAbout = new ST_TabItems(ST_TabItems.Tabtarget.About, _OptionsType == OptionsTypeEnum.About ? true : false);
            _TabTeleHealth = new ST_TabItems(ST_TabItems.Tabtarget.TeleHealth, _OptionsType == OptionsTypeEnum.TeleHealth ? true : false);
            _TabTarget.TabChange += _TabTarget_TabChange;
            _TabDisplay.TabChange += _TabDisplay_TabChange;
            _TabBolus.TabChange += _TabBolus_TabChange;
            _TabManual.TabChange += _TabManual_TabChange;
            _TabAbout.TabChange += _TabAbout_TabChange;
            _TabTeleHealth.TabChange += _TabTeleHealth_TabChange;

            // Enabled tabs start at y 91 and step by _TabTarget's height plus 6; with a 40-pixel
            // tab they land at 91, 137 and 183, and tabs left out by the settings leave no gap.
            int x = 0;
            int y = 91;
            int YY = 0;
            int GetHeight = _TabTarget.Size.Height + 6;

            List<Control> tabControls = new List<Control>();
            tabControls.Add(_TabTarget);
            tabControls.Add(_TabDisplay);
            if (Properties.Settings.Default.ActiveBolus) tabControls.Add(_TabBolus);
            if (Properties.Settings.Default.ActiveImport) tabControls.Add(_TabManual);
            if (Properties.Settings.Default.ActiveCloud) tabControls.Add(_TabTeleHealth);
            tabControls.Add(_TabAbout);

            var arrayControls = tabControls.ToArray();
            for (int i = 0; i < arrayControls.Length; i++)
            {
                arrayControls[i].Location = new Point(x, y + YY);
                YY += GetHeight;
            }

            // The bar sits 9 pixels above the first tab, and every tab is brought in front of it
            // in z-order.
            _Left_Bar.Location = new Point(0, _TabTarget.Location.Y - 9);
            _TabTarget.BringToFront();
            _TabDisplay.BringToFront();
            _TabBolus.BringToFront();
            _TabManual.BringToFront();
            _TabAbout.BringToFront();
            _TabTeleHealth.BringToFront();
        }

        /// <summary>
        /// Forwards to the bolus page's LeaveCheck, the same check the tab handlers run before
        /// moving off a page.
        /// </summary>
        internal void LeaveCheck()
        {
            _Bolus.LeaveCheck();
        }

        /// <summary >
        /// 檢查項目條件變更是否能被存取
        /// </ summary>
        /// <param name= "isActive" > </ param >
        private void _TabTarget_TabChange(bool isActive)
        {
            // The range page is hidden while it is loaded, added back and resized, and shown only
            // once reloadSize has placed it.
            _TargetRange.Visible = false;
            // Every handler except the bolus one runs the bolus page's LeaveCheck before clearing
            // p_Result.
            _Bolus.LeaveCheck();
            this.p_Result.Controls.Clear();
            // Only the other five tabs are set inactive here; _OptionsType changes only when
            // isActive is true, but the page is swapped either way.
            if (isActive) _OptionsType = OptionsTypeEnum.TargetRange;
            _TabDisplay.SetUnActivate();
            _TabBolus.SetUnActivate();
            _TabManual.SetUnActivate();
            _TabAbout.SetUnActivate();
            _TabTeleHealth.SetUnActivate();
            _TargetRange.load();
            this.p_Result.Controls.Add(_TargetRange);
            reloadSize();
            _TargetRange.Visible = true;
        }

        /// <summary >
        /// 檢查項目條件顯示是否能被存取
        /// </ summary>
        /// <param name= "isActive" > </ param >
        private void _TabDisplay_TabChange(bool isActive)
        {
            _Bolus.LeaveCheck();
            this.p_Result.Controls.Clear();
            if (isActive) _OptionsType = OptionsTypeEnum.Display;
            _TabTarget.SetUnActivate();
            _TabBolus.SetUnActivate();
            _TabManual.SetUnActivate();
            _TabAbout.SetUnActivate();
            _TabTeleHealth.SetUnActivate();
            _Display.load();
            this.p_Result.Controls.Add(_Display);
            reloadSize();

        }

        /// <summary >
        /// 檢查項目條件計算機是否能被存取
        /// </ summary>
        /// <param name= "isActive" > </ param >
        private void _TabBolus_TabChange(bool isActive)
        {
            // Unlike the other handlers, this one runs no LeaveCheck and goes through changePage,
            // which clears and rebuilds the whole control set around the bolus page.
            this.p_Result.Controls.Clear();
            if (isActive) _OptionsType = OptionsTypeEnum.Bolus;
            _TabTarget.SetUnActivate();
            _TabDisplay.SetUnActivate();
            _TabManual.SetUnActivate();
            _TabAbout.SetUnActivate();
            _TabTeleHealth.SetUnActivate();
            _Bolus.unit_change();
            changePage(Page.MainBolus);

        }

        /// <summary >
        /// 檢查項目條件手動輸入是否能被存取
        /// </ summary>
        /// <param name= "isActive" > </ param >
        private void _TabManual_TabChange(bool isActive)
        {
            _Bolus.LeaveCheck();
            this.p_Result.Controls.Clear();
            if (isActive) _OptionsType = OptionsTypeEnum.Manual;
            _TabTarget.SetUnActivate();
            _TabDisplay.SetUnActivate();
            _TabBolus.SetUnActivate();
            _TabAbout.SetUnActivate();
            _TabTeleHealth.SetUnActivate();
            // The manual page is added without a load call, so it shows whatever state its
            // instance already holds.
            this.p_Result.Controls.Add(_Manual);
            reloadSize();
        }

        /// <summary >
        /// 檢查項目條件關於是否能被存取
        /// </ summary>
        /// <param name= "isActive" > </ param >
        private void _TabAbout_TabChange(bool isActive)
        {
            _Bolus.LeaveCheck();
            this.p_Result.Controls.Clear();
            if (isActive) _OptionsType = OptionsTypeEnum.About;
            _TabTarget.SetUnActivate();
            _TabDisplay.SetUnActivate();
            _TabBolus.SetUnActivate();
            _TabManual.SetUnActivate();
            _TabTeleHealth.SetUnActivate();
            this.p_Result.Controls.Add(_About);
            reloadSize();

        }

        /// <summary >
        /// 檢查項目條件Cloud是否能被存取
        /// </ summary>
        /// <param name= "isActive" > </ param >
        private void _TabTeleHealth_TabChange(bool isActive)
        {
            _Bolus.LeaveCheck();
            this.p_Result.Controls.Clear();
            if (isActive) _OptionsType = OptionsTypeEnum.TeleHealth;
            _TabTarget.SetUnActivate();
            _TabDisplay.SetUnActivate();
            _TabBolus.SetUnActivate();
            _TabManual.SetUnActivate();
            _TabAbout.SetUnActivate();
            // Here the page is added to p_Result before load runs, the reverse of the target-range
            // and display handlers.
            this.p_Result.Controls.Add(_TeleHealth);
            _TeleHealth.load();
            reloadSize();
        }

        /// <summary >
        /// 載入該頁面
        /// </ summary>
        internal void loadControls()
        {
            // Opens the screen on the target-range page; reloadSize is called here because
            // changePage's target-range case does not resize, then the target tab is marked active
            // and the rest inactive.
            changePage(Page.ToTargetRange);
            reloadSize();
            _TabTarget.SetActivate();
            _TabDisplay.SetUnActivate();
            _TabBolus.SetUnActivate();
            _TabManual.SetUnActivate();
            _TabAbout.SetUnActivate();
            _TabTeleHealth.SetUnActivate();
        }

        /// <summary >
        /// 轉換至藥物注射管理
        /// </ summary>
        private void ToBolus()
        {
            changePage(Page.MainBolus);
        }

        private void ToLogBolus()
        {
            changePage(Page.LogBolus);
        }

        /// <summary>
        /// Passes _Manual's GoHome arguments unchanged to the subscribers of Go2HomePage.
        /// </summary>
        private void goHome(List<stMRecords> ManualRecord, int iUserNo)
        {
            Go2HomePage(ManualRecord, iUserNo);
        }

        /// <summary >
        /// 轉換到目標範圍頁面
        /// </ summary>
        private void ToTargetRange()
        {
            changePage(Page.ToTargetRange);
        }

        /// <summary >
        /// 轉換到顯示頁面
        /// </ summary>
        private void ToDisplay()
        {
            changePage(Page.ToDisplay);
        }

        private void ToTeleHealth()
        {
            changePage(Page.ToTeleHealth);
        }

        /// <summary>
        /// Adds the tabs in top-to-bottom order, then the bar and the capture control; reloadSize
        /// counts tabs only up to the bar, so the tabs must come first, and the optional tabs
        /// follow the same settings flags as initControls.
        /// </summary>
        internal void loadLeft()
        {
            this.Controls.Add(_TabTarget);
            this.Controls.Add(_TabDisplay);
            if (Properties.Settings.Default.ActiveBolus) this.Controls.Add(_TabBolus);
            if (Properties.Settings.Default.ActiveImport) this.Controls.Add(_TabManual);
            if (Properties.Settings.Default.ActiveCloud) this.Controls.Add(_TabTeleHealth);
            this.Controls.Add(_TabAbout);
            _Left_Bar.changeImage();
            this.Controls.Add(_Left_Bar);
            this.Controls.Add(g_Capture1);
        }

        /// <summary >
        /// changelocation
        /// </ summary>
        private void changelocation()
        {
            if (Properties.Settings.Default.ActiveImport && !Properties.Settings.Default.ActiveBolus)
            {
                _TabBolus.Visible = false;
                _TabManual.Location = new Point(_TabDisplay.Location.X, _TabDisplay.Location.Y + _TabDisplay.Size.Height + 6);
                _TabAbout.Location = new Point(_TabBolus.Location.X, _TabBolus.Location.Y + _TabBolus.Size.Height + 6);
            }


            else if (Properties.Settings.Default.ActiveBolus && !Properties.Settings.Default.ActiveImport)
            {
                _TabManual.Visible = false;
                _TabAbout.Location = new Point(_TabBolus.Location.X, _TabBolus.Location.Y + _TabBolus.Size.Height + 6);

            }
            else if (!Properties.Settings.Default.ActiveBolus && !Properties.Settings.Default.ActiveImport)
            {
                _TabBolus.Visible = false;
                _TabManual.Visible = false;
                _TabAbout.Location = new Point(_TabDisplay.Location.X, _TabDisplay.Location.Y + _TabDisplay.Size.Height + 6);
            }
            else
            {
                _TabBolus.Visible = true;
                _TabManual.Visible = true;
                _TabAbout.Location = new Point(_TabManual.Location.X, _TabManual.Location.Y + _TabManual.Size.Height + 6);
            }
        }

        /// <summary >
        /// 切換所需的頁面
        /// </ summary>
        /// <param name= "_Page" > </ param >
        private void changePage(Page _Page)
        {
            // The whole control set is cleared and rebuilt for each page; Controls.Clear removes
            // controls without disposing them, so the same instances can be added again.
            p_Result.Visible = false;
            this.Controls.Clear();
            this.p_Result.Controls.Clear();
            _Bolus.unit_change();
            switch (_Page)
            {
                case Page.MainBolus:
                    loadLeft();
                    this.Controls.Add(p_Result);
                    p_Result.Controls.Add(_Bolus);
                    reloadSize();
                    break;
                // The log page takes the whole screen: neither the tabs, the bar nor p_Result are
                // added back.
                case Page.LogBolus:
                    _Log_Bolus.loadcheck();
                    this.Controls.Add(_Log_Bolus);
                    reloadSize();
                    break;
                // This case and the two below do not call reloadSize; loadControls resizes after
                // its ToTargetRange call.
                case Page.ToTargetRange:
                    loadLeft();
                    this.Controls.Add(p_Result);
                    _TargetRange.load();
                    this.p_Result.Controls.Add(_TargetRange);
                    break;
                case Page.ToDisplay:
                    loadLeft();
                    this.Controls.Add(p_Result);
                    _Display.load();
                    this.p_Result.Controls.Add(_Display);
                    break;
                case Page.ToTeleHealth:
                    loadLeft();
                    this.Controls.Add(p_Result);
                    this.p_Result.Controls.Add(_TeleHealth);
                    break;
                default:
                    break;
            }
            p_Result.Visible = true;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // WS_EX_COMPOSITED makes Windows paint this control and its children bottom-to-top
                // with double buffering, which cuts flicker from the repeated clearing, adding and
                // resizing in changePage and reloadSize.
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000; //WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// The handler sets only the other tabs inactive, so SetActivate is called afterwards to
        /// mark the bolus tab itself active.
        /// </summary>
        internal void go2SetBolus()
        {
            _TabBolus_TabChange(true);
            _TabBolus.SetActivate();
        }

        /// <summary >
        /// 使用過的任何資源清除。
        /// </ summary>
        /// <param name= "disposing" > 如果應該處置受控資源則為 true，否則為 false。</ param >
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when managed resources are being released and it was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
