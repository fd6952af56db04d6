/*
 * Extends the shared chart look with colours for carbs, exercise and injection marks, a Y-axis
 * maximum and interval, and a TrendCharsStructure of layer flags. Each of these is a plain get/set
 * property over its own field.
 */
using System.Drawing;

namespace NewMSChart.Define
{
    public class BGTrendApperance : ChartApperance
    {
        Color _carbs;
        Color _exercise;
        Color _injection;
        float _AxisY_maxValue;
        float _AxisY_Interval;
        TrendCharsStructure _showChartType;

        /// <summary>
        /// All three extra colours start as the same RGB value, so the layers look alike until a
        /// caller sets them. The Y-axis fields stay 0 and every ShowChartsType flag stays false
        /// until they are assigned.
        /// </summary>
        public BGTrendApperance():base()
        {
            _carbs=Color.FromArgb(199,156,110);
            _exercise=Color.FromArgb(199,156,110);
            _injection=Color.FromArgb(199,156,110);
        }

        public Color CarbsColor
        {
            get
            {
                return _carbs;
            }
            set
            {
                _carbs = value;
            }
        }

        public Color ExerciseColor
        {
            get
            {
                return _exercise;
            }
            set
            {
                _exercise = value;
            }
        }
        public Color InjectionColor
        {
            get
            {
                return _injection;
            }
            set
            {
                _injection = value;
            }
        }

        /// <summary>
        /// No check ties this value to AxisY_Interval; a 0 or negative value is stored as given.
        /// </summary>
        public float AxisY_maxValue
        {
            get
            {
                return _AxisY_maxValue;
            }
            set
            {
                _AxisY_maxValue = value;
            }
        }
        public float AxisY_Interval
        {
            get
            {
                return _AxisY_Interval;
            }
            set
            {
                _AxisY_Interval = value;
            }
        }

        public TrendCharsStructure ShowChartsType
        {
            get
            {
                return _showChartType;
            }
            set
            {
                _showChartType = value;
            }
        }


    }
}
