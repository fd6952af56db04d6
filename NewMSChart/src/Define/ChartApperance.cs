/*
 * Abstract base holding the look of a chart: size, axis font and colour, background and border
 * colours, colours for in-range, high and low points, a target-range band colour, a date format
 * and a 12/24-hour choice. The constructor fills in every field, and each property reads or writes
 * its field with no checks, so subclasses such as BGTrendApperance start from these defaults.
 */
using System.Drawing;

namespace NewMSChart.Define
{
    public abstract class ChartApperance
    {
        int _width;
        int _height;
        /// <summary>
        /// Each instance creates its own Font in the constructor; replacing it through AxisFont
        /// only swaps the reference.
        /// </summary>
        Font _axisFont;
        Color _chartBackGroundColor;
        Color _chartBorderSkinPageColor;
        Color _chartBorderlineColor;
        Color _pointInRange;
        Color _pointHighRange;
        Color _pointLowRange;
        Color _axisColor;
        Color _TargetRangeColor;
        string _DateTimeFormat;

        HoursEnum _HourType;
        /// <summary>
        /// Defaults are a 700 by 400 size, a white background, a navy border skin, a grey axis and
        /// 24-hour time.
        /// </summary>
        public ChartApperance()
        {
            _width = 700;
            _height = 400;
            // If the named family is not installed, System.Drawing substitutes a default family
            // instead of throwing.
            _axisFont = new Font("Helvetica LT Std Light", 8.0f);
            _chartBackGroundColor = Color.White;
            _pointInRange = Color.FromArgb(0, 148, 0);
            _pointHighRange = Color.FromArgb(254, 181, 52);
            _pointLowRange = Color.FromArgb(255, 58, 0);
            _chartBorderlineColor = Color.FromArgb(231, 231, 231);
            _TargetRangeColor = Color.FromArgb(236, 236, 236);
            _chartBorderSkinPageColor = Color.Navy;
            _axisColor = Color.Gray;
            _DateTimeFormat = "MM/DD/YYYY";
            _HourType = HoursEnum.H24;
        }

        /// <summary>
        /// Defaults to H24; this class only stores the value and does nothing else with it.
        /// </summary>
        public HoursEnum HourType
        {
            get
            { return _HourType; }
            set
            {
                _HourType = value;
            }
        }
        /// <summary>
        /// DateTimeFormat and ShowDateTimeFormat both read and write _DateTimeFormat, so setting
        /// either one changes what the other returns.
        /// </summary>
        public string DateTimeFormat
        {
            get
            { return _DateTimeFormat; }
            set
            {
                _DateTimeFormat = value;
            }
        }
        /// <summary>
        /// Width and height accept any int, including 0 or negative; nothing here clamps them.
        /// </summary>
        public int chartWidth
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        public int chartHeight
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }
        public Font AxisFont
        {
            get
            {
                return _axisFont;
            }
            set
            {
                _axisFont = value;
            }
        }
        public Color AxisColor
        {
            get
            {
                return _axisColor;
            }
            set
            {
                _axisColor = value;
            }
        }
        public Color TargetRangeColor
        {
            get
            {
                return _TargetRangeColor;
            }
            set
            {
                _TargetRangeColor = value;
            }
        }
        public Color PointInRange
        {
            get
            {
                return _pointInRange;
            }
            set
            {
                _pointInRange = value;
            }
        }
        public Color PointHighRange
        {
            get
            {
                return _pointHighRange;
            }
            set
            {
                _pointHighRange = value;
            }
        }
        public Color PointLowRange
        {
            get
            {
                return _pointLowRange;
            }
            set
            {
                _pointLowRange = value;
            }
        }
        public Color ChartBackGroundColor
        {
            get
            {
                return _chartBackGroundColor;
            }
            set
            {
                _chartBackGroundColor = value;
            }
        }

        public Color ChartBorderSkinPageColor
        {
            get
            {
                return _chartBorderSkinPageColor;
            }
            set
            {
                _chartBorderSkinPageColor = value;
            }
        }

        public Color ChartBorderlineColor
        {
            get
            {
                return _chartBorderlineColor;
            }
            set
            {
                _chartBorderlineColor = value;
            }
        }
        /// <summary>
        /// Alias of DateTimeFormat over the same field; neither property validates the pattern
        /// string.
        /// </summary>
        public string ShowDateTimeFormat
        {
            get
            {
                return _DateTimeFormat;
            }
            set
            {
                _DateTimeFormat = value;
            }
        }

    }

}
