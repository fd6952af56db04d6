/*
 * Holds shared display settings and code enums as static members of one struct that has no
 * instance data: version numbers, chart and padding sizes, wait times, fonts, colors, and
 * byte-backed enums for filters, tabs, query direction, record tags and page states. The font
 * fields are built from MainForm._FontFamily and MainForm._FontLight when the struct's static
 * fields are initialized, so those families must already be set before any static field here is
 * first read. The Font and Color fields are public, static and not readonly, so a reassignment
 * anywhere is seen by every later reader.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data.SQLite;
using System.Resources;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace NewPCLink.General
{
    /// <summary>
    /// Callers never need an instance; the struct has no instance fields and every member is
    /// reached through the type name.
    /// </summary>
    public struct SoftwareDefined
    {
        #region App version information

        /// <summary>
        /// Consts are copied into each calling assembly at build time, so a change here takes
        /// effect in other assemblies only after they are rebuilt.
        /// </summary>
        public const int IosVersion = 149;

        public const int AndroidVersion = 129;

        #endregion

        #region Variable

        /// <summary>
        /// At a value of 1, multiplying a size by this ratio leaves it unchanged.
        /// </summary>
        public const float ScalingRatio = 1;
        /** Charts Width **/
        public const int ChartWidth = 1500;
        /** Charts Height **/
        public const int ChartHeight = 450;
        /// <summary>
        /// The _MP variant is 30 taller than ChartHeight (480 versus 450).
        /// </summary>
        public const int ChartHeight_MP = 480;
        /** Standard-day chart height **/
        public const int MSChartHeight = 290;
        public const int ChartPading = 10;
        /// <summary>
        /// ChartTitleHeight_MP is 20 less than this value (40 versus 60).
        /// </summary>
        public const int ChartTitleHeight = 60;
        public const int ChartTitleHeight_MP = 40;
        /// <summary>
        /// The value used for false is twice the value used for true (3000 versus 1500).
        /// </summary>
        public const int MessageBox_waitingTime_false = 3000;
        public const int MessageBox_waitingTime_true = 1500;

        public const int DownLoad_Progress_waitingTime = 500;
        public const int ScrollBar_Padding = 5;

        #endregion
        /// <summary>
        /// Internal width and height pair, visible only inside this assembly.
        /// </summary>
        internal const int BaseX = 1920;
        internal const int BaseY = 1080;

        public const String def_DateFormat = "1"; //1:mm/dd/yyyy, 2:dd/mm/yyyy
        public const String def_TimeFormat = "1"; //1:HH:nn, 2:hh:nn
        /// <summary>
        /// Same RGB as color_SFGray, but a separate field, so reassigning one leaves the other as
        /// it was.
        /// </summary>
        public static Color S_lineColor = Color.FromArgb(231, 231, 231);
        internal readonly static decimal SecondSize = 0.7M;

        public static Color U_Add_new_User_radioButton_1_Color = Color.FromArgb(204, 204, 204);

        /// <summary>
        /// Each font here is created once, on the first static read, and shared by all users, so
        /// disposing it through one caller breaks every other caller.
        /// </summary>
        public static Font
            font_R_10 = new Font(MainForm._FontFamily, 10),
            font_R_12 = new Font(MainForm._FontFamily, 12),
            font_R_14 = new Font(MainForm._FontFamily, 14),
            font_R_16 = new Font(MainForm._FontFamily, 16),
            font_R_18 = new Font(MainForm._FontFamily, 18),
            font_R_20 = new Font(MainForm._FontFamily, 20),
            font_R_22 = new Font(MainForm._FontFamily, 22),
            font_R_28 = new Font(MainForm._FontFamily, 28),
            font_R_30 = new Font(MainForm._FontFamily, 30),
            font_R_32 = new Font(MainForm._FontFamily, 32)
            ;

        public static Font
            font_B_10 = new Font(MainForm._FontFamily, 10, FontStyle.Bold),
            font_B_13 = new Font(MainForm._FontFamily, 13, FontStyle.Bold),
            font_B_14 = new Font(MainForm._FontFamily, 14, FontStyle.Bold),
            font_B_16 = new Font(MainForm._FontFamily, 16, FontStyle.Bold),
            font_B_18 = new Font(MainForm._FontFamily, 18, FontStyle.Bold),
            font_B_20 = new Font(MainForm._FontFamily, 20, FontStyle.Bold),
            font_B_21 = new Font(MainForm._FontFamily, 21, FontStyle.Bold),
            font_B_22 = new Font(MainForm._FontFamily, 22, FontStyle.Bold),
            font_B_24 = new Font(MainForm._FontFamily, 24, FontStyle.Bold),
            font_B_28 = new Font(MainForm._FontFamily, 28, FontStyle.Bold),
            font_B_30 = new Font(MainForm._FontFamily, 30, FontStyle.Bold),
            font_B_32 = new Font(MainForm._FontFamily, 32, FontStyle.Bold),
            font_B_36 = new Font(MainForm._FontFamily, 36, FontStyle.Bold),

            font_B_48 = new Font(MainForm._FontFamily, 48, FontStyle.Bold)
            ;

        /// <summary>
        /// These use the light family and include fractional sizes such as 9.5 and 9.7.
        /// </summary>
        public static Font
            font_L_9_7 = new Font(MainForm._FontLight, 9.7f, FontStyle.Regular),
            font_L_9_5 = new Font(MainForm._FontLight, 9.5f, FontStyle.Regular),
            font_L_10 = new Font(MainForm._FontLight, 10, FontStyle.Regular),
            font_L_12 = new Font(MainForm._FontLight, 12f, FontStyle.Regular),
            font_L_14 = new Font(MainForm._FontLight, 14f, FontStyle.Regular),
            font_L_14_5 = new Font(MainForm._FontLight, 14.5f, FontStyle.Regular),
            font_L_16 = new Font(MainForm._FontLight, 16f, FontStyle.Regular),
            font_L_18 = new Font(MainForm._FontLight, 18, FontStyle.Regular),
            font_L_20 = new Font(MainForm._FontLight, 20, FontStyle.Regular),
            font_L_21 = new Font(MainForm._FontLight, 21, FontStyle.Regular),
            font_L_22 = new Font(MainForm._FontLight, 22, FontStyle.Regular),
            font_L_24 = new Font(MainForm._FontLight, 24, FontStyle.Regular),
            font_L_28 = new Font(MainForm._FontLight, 28, FontStyle.Regular),
            font_L_30 = new Font(MainForm._FontLight, 30, FontStyle.Regular),
            font_L_32 = new Font(MainForm._FontLight, 32, FontStyle.Regular),
            font_L_36 = new Font(MainForm._FontLight, 36, FontStyle.Regular),

            font_L_48 = new Font(MainForm._FontLight, 48, FontStyle.Regular)
            ;

        /// <summary>
        /// This and U_basic_User_Title_Font give an explicit point unit and a GDI character set
        /// byte, unlike the other font fields.
        /// </summary>
        public static Font F_User_Combobox_Font = new Font(MainForm._FontFamily, 20, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));

        public static Color
            color_Blue = Color.FromArgb(0, 122, 255),
            color_SFGray = Color.FromArgb(231, 231, 231),
            color_white = Color.White,
            color_black = Color.Black,
            color_transparent = Color.Transparent,
            color_red = Color.Red,

            color_Copyright = Color.FromArgb(119, 119, 119),
            color_ScrollBar = Color.FromArgb(51, 51, 51),
            color_SysBlack = Color.FromArgb(51, 51, 51),

            color_Marker_BackColor_odd = Color.FromArgb(190, 156, 110),
            color_Marker_BackColor_even = Color.FromArgb(143, 117, 82),

            color_Lo = Color.FromArgb(255, 58, 0),
            color_Hi = Color.FromArgb(254, 181, 52),

            color_UserComboBox = Color.FromArgb(208, 208, 208)
            ;

        public static Font U_basic_User_Title_Font = new Font(MainForm._FontFamily, 18, FontStyle.Bold, GraphicsUnit.Point, ((byte)(136)));

        /// <summary>
        /// Codes 0x00 to 0x05 are consecutive, then the sequence jumps to 0x0A for Carbs through
        /// Injection, so 0x06 to 0x09 are not named.
        /// </summary>
        public enum LeftFilterEnum : byte
        {
            BG = 0x00,
            CHOL = 0x01,
            TG = 0x02,
            KET = 0x03,
            UA = 0x04,
            LAC = 0x05,
            Carbs = 0x0A,
            Exercise = 0x0B,
            Medication = 0x0C,
            Injection = 0x0D,
        }

        /// <summary>
        /// Non is 0 for no selection; values from 1 to 7 and from 21 to 24 are consecutive runs,
        /// and the navigation entries sit high at 0xF1, 0xF2 and 0xFF.
        /// </summary>
        public enum LeftTapEnum : byte
        {
            Non = 0,
            BG = 1,
            CHOL = 2,
            TG = 3,
            KET = 4,
            UA = 5,
            LAC = 6,
            Hb = 7,
            BP = 21,
            IRT = 22,
            BW = 23,
            O2 = 24,
            /// <summary>
            /// Menu is 0xFF, the largest byte value, so no other entry can follow it.
            /// </summary>
            Menu = 0xFF,
            UP = 0xF1,
            Down = 0xF2,
        }

        /// <summary>
        /// Only two directions exist; a cast from any other byte gives an unnamed value.
        /// </summary>
        public enum QueryActionEnum : byte
        {
            Previous = 0x00,
            Next = 0x01,
        }

        /// <summary>
        /// Values run contiguously from 0x00 to 0x0C with no gaps.
        /// </summary>
        public enum TagItemEnum : byte
        {
            Gen = 0x00,
            AC = 0x01,
            PC = 0x02,
            Exercise = 0x03,
            BedTime = 0x04,
            Fasting = 0x05,
            Carbs = 0x06,
            Insulin = 0x07,
            IrtEar = 0x08,
            IrtGEN = 0x09,
            IrtChildren = 0x0A,
            IrtSurface = 0x0B,
            IrtRoom = 0x0C
        }
        /// <summary>
        /// Without a base type this enum is int-backed; after Home = 1 the rest number implicitly,
        /// so LogBook is 2 and SettingBolus is 8, and putting a new member in the middle shifts
        /// every later value.
        /// </summary>
        public enum UI_Page_Status
        {
            Main = 0,
            Home = 1,
            LogBook,
            Statistics,
            Setting,
            AddNewUser,
            ModifyUser,
            MessageList,
            SettingBolus,
        }
    }
}
