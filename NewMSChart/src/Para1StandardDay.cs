/*
 * Draws a standard day as twelve two-hour columns, each split into the share of readings below,
 * within and above range. The parameterized constructor sizes the control and builds the chart
 * area, series and axis labels. A call to showChart with a record list groups the records into
 * per-slot tallies in _showList and turns them into fractions. It then adds one point per slot to
 * each of the three series. changeFilterTag reuses the stored records, so it depends on showChart
 * having supplied them first. getImage and getChartByteArray render whatever the chart currently
 * holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NewMSChart.Define;
using NewMSChart.DataDefine;
using System.IO;
using System.Drawing.Imaging;
using System.Threading;
using System.Globalization;

namespace NewMSChart
{
    /// <summary>
    /// Tally for one two-hour slot: totalAmount counts included readings, and the three decimals
    /// first hold per-category counts, then fractions of totalAmount once convertDataToShowList has
    /// finished.
    /// </summary>
    public class SD_Show
    {
        public int totalAmount = 0;
        /// <summary>
        /// Becomes the remainder 1 - Low - High after conversion, so the three fractions of a
        /// non-empty slot always sum to exactly 1.
        /// </summary>
        public decimal inRangeAmount = 0;
        public decimal LowAmount = 0;
        public decimal HighAmount = 0;
    }
    public class Para1StandardDay : UserControl
    {
        private const int _TimeInterval = 2;
        /// <summary>
        /// Number of two-hour slots in a day; _showList always holds this many entries.
        /// </summary>
        private const int _TCount = 12;
        /// <summary>
        /// Slot index where the 12-hour labels switch from am to pm, since slot 6 starts at hour
        /// 12.
        /// </summary>
        private const int _THalfCount = 6;

        private Chart _Chart;
        private Series _InRange;
        private Series _Low;
        private Series _High;
        private ChartArea _ca;
        /// <summary>
        /// Set true before each conversion and cleared only when at least one slot has a reading,
        /// which picks the empty-chart branch in showChart.
        /// </summary>
        private bool _NoData = true;
        private int _AxisOffsetValue = 0;
        private MPSDDayApperence _chartAppr;
        private List<SD_Records> _RecList;
        private List<SD_Show> _showList;
        private HoursEnum _HourType;

        private string _sIn;
        private string _sAbouve;
        private string _sBelow;
        private Para1FilterTagClass _Para1FilterTag;
        private List<Para1TagEnum> _FilterTag;

        private IContainer components = null;

        /// <summary>
        /// Also forces the current thread's UI culture to en-US, which affects every control
        /// created on that thread afterwards.
        /// </summary>
        public Para1StandardDay()
        {
            InitializeComponent();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
        }
        /// <summary>
        /// Does not call InitializeComponent; Init sizes the control from the appearance settings
        /// and builds everything the chart needs.
        /// </summary>
        public Para1StandardDay(MPSDDayApperence mChartAppr,Para1FilterTagClass mTag, HoursEnum mHourType)
        {
            _Chart = new Chart();
            _chartAppr =mChartAppr;
            _Para1FilterTag = mTag;
            _HourType = mHourType;
            Init();
        }
        /// <summary>
        /// These texts label the tooltip lines and the custom legend items, so they must be set
        /// before data is shown or those lines start with empty names.
        /// </summary>
        public void setLegend(string sAbove, string sIn,string sBelow) 
        {
            _sIn = sIn;
            _sAbouve = sAbove;
            _sBelow = sBelow;
        }
        private void Init() 
        {
            this.Width = _chartAppr.chartWidth;
            this.Height = _chartAppr.chartHeight;

            _Chart.Width = this.Width;
            _Chart.Height = this.Height;

            // chartInit reads _chartAppr and initList creates _showList, so both must run before
            // any showChart call.
            chartInit();
            initList();
        }
        private void chartInit() 
        {
            _Chart.ChartAreas.Clear();
            _Chart.Series.Clear();
            _Chart.Titles.Clear();
            
            // Series refer to the "Para1" area by name only, so they can be added before the area
            // exists; the axis label methods need _ca and must follow setChartAreaMP_Fix.
            setSeries();
            setChartAreaMP_Fix();
            changeAxisXLabel();
            changeAxisYLabel();
            
             _Chart.Location = new Point(0, 0);
            this.Controls.Add(_Chart);
        }
        /// <summary>
        /// Points are cleared and rebuilt from the stored _RecList, so this needs an earlier
        /// showChart(List) call; otherwise _RecList is null.
        /// </summary>
        public void changeFilterTag(Para1FilterTagClass mTag) 
        {
            _Para1FilterTag = mTag;
            createFilterTagList();

            _Low.Points.Clear();
            _InRange.Points.Clear();
            _High.Points.Clear();
            convertDataToShowList();
            showChart();
        }
        private void createFilterTagList()
        {
            if (_FilterTag != null)
                _FilterTag = null;
            _FilterTag = new List<Para1TagEnum>();
          
            // Enabled tags are collected in a fixed order: Ear, GEN, Children, Surface, Room.
            if(_Para1FilterTag.bEar) _FilterTag.Add(Para1TagEnum.Ear);
            if (_Para1FilterTag.bGEN) _FilterTag.Add(Para1TagEnum.GEN);
            if (_Para1FilterTag.bChildren) _FilterTag.Add(Para1TagEnum.Children);
            if (_Para1FilterTag.bSurface) _FilterTag.Add(Para1TagEnum.Surface);
            if (_Para1FilterTag.bRoom) _FilterTag.Add(Para1TagEnum.Room);
        }
        private void setChartAreaMP_Fix() 
        {
            _ca = new ChartArea("Para1");
            _Chart.ChartAreas.Add(_ca);

            // Position values are percentages of the chart, so the plot fills 96 by 90 percent
            // with a small top margin.
            _ca.Position.X = 1;
            _ca.Position.Y = 3;
            _ca.Position.Width = 96;
            _ca.Position.Height = 90;

            _ca.BorderColor = _chartAppr.ChartBorderlineColor;
            _ca.BackColor = _chartAppr.ChartBackGroundColor;

            _ca.BorderDashStyle = ChartDashStyle.Solid;

            //AxisY
            _ca.AxisY.Minimum = 0;
            _ca.AxisY.ScrollBar.Enabled = false;
            _ca.AxisY.ScaleView.Zoomable = true;
            _ca.AxisY.ArrowStyle = AxisArrowStyle.None;
            
            _ca.AxisY.LabelStyle.Font = _chartAppr.AxisFont;
            _ca.AxisY.LabelStyle.ForeColor = _chartAppr.AxisColor;
            _ca.AxisY.LineColor = _chartAppr.ChartBorderlineColor;
            _ca.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Solid;
            _ca.AxisY.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;

            _ca.AxisY.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            // With 100-percent stacked columns the Y axis runs 0 to 100, so an interval of 50
            // gives gridlines at 0, 50 and 100.
            _ca.AxisY.Interval = 50;

            //AxisX
            _ca.AxisX.Enabled = AxisEnabled.True;
            _ca.AxisX.ScrollBar.Enabled = false;
           
            _ca.AxisX.IsStartedFromZero = false;
            _ca.AxisX.IntervalOffset = _AxisOffsetValue;
            _ca.AxisX.Minimum = 0;
            // Slot i is drawn at x = i + 1.5, so slots occupy 1 to 13; the range 0 to 14 leaves
            // one empty unit at each side.
            _ca.AxisX.Maximum = _TCount + 2;
            _ca.AxisX.ArrowStyle = AxisArrowStyle.None;

            _ca.AxisX.LabelStyle.Font = _chartAppr.AxisFont;
            _ca.AxisX.LabelStyle.ForeColor = _chartAppr.AxisColor;

            _ca.AxisX.Interval = 1;
            _ca.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Solid;
            _ca.AxisX.MajorGrid.LineColor = _chartAppr.ChartBorderlineColor;
            _ca.AxisX.MajorTickMark.TickMarkStyle = TickMarkStyle.None;
            _ca.AxisX.LineColor = _chartAppr.ChartBorderlineColor;

        }

        private void createLegend()
        {
            // Builds a row legend with custom items in the order In, Low, High, coloured to match
            // the series, and replaces any existing legend.
            Legend legend = new Legend();

            LegendItem legItemIn = new LegendItem();
            LegendItem legItemHigh = new LegendItem();
            LegendItem legItemLow = new LegendItem();

            legItemIn.BorderDashStyle = ChartDashStyle.NotSet;
            legItemIn.Color = _chartAppr.PointInRange;
            legItemIn.Name = _sIn;

            legItemHigh.BorderDashStyle = ChartDashStyle.NotSet;
            legItemHigh.Color = _chartAppr.PointHighRange;
            legItemHigh.Name = _sAbouve;

            legItemLow.BorderDashStyle = ChartDashStyle.NotSet;
            legItemLow.Color = _chartAppr.PointLowRange;
            legItemLow.Name = _sBelow;

            legend.Position.Auto = false;
            legend.Position.X = 10;
            legend.Position.Y = 92;
            legend.Position.Width = 90;
            legend.Position.Height = 6;

            legend.LegendStyle = LegendStyle.Row;
            legend.ItemColumnSpacing = 5;

            legend.Alignment = StringAlignment.Center;
            legend.DockedToChartArea = "Para1";
            legend.IsDockedInsideChartArea = false;
            legend.Name = "Legend1";
            legend.Font = _chartAppr.AxisFont;
            legend.ForeColor = _chartAppr.AxisColor;
            legend.BackColor = _chartAppr.ChartBackGroundColor;
           
            legend.CustomItems.Add(legItemIn);
            legend.CustomItems.Add(legItemLow);
            legend.CustomItems.Add(legItemHigh);

            if (_Chart.Legends.Count > 0)
               _Chart.Legends.Clear();

            _Chart.Legends.Add(legend);

        }
        private void setSeries() 
        {
            _Low = new Series("Low");
            _Low.ChartArea = "Para1";
            // Series are stacked in the order added: Low at the bottom, InRange in the middle,
            // High on top, each scaled so every column totals 100 percent.
            _Low.ChartType = SeriesChartType.StackedColumn100;
            _Low.Color = _chartAppr.PointLowRange;
            _Low.BorderWidth = 1;
            _Low.IsVisibleInLegend = false;
            _Chart.Series.Add(_Low);

            _InRange = new Series("InRange");
            _InRange.ChartArea = "Para1";
            _InRange.ChartType = SeriesChartType.StackedColumn100;
            _InRange.BorderWidth = 1;
            _InRange.Color = _chartAppr.PointInRange;
            _InRange.IsVisibleInLegend = false;
            _Chart.Series.Add(_InRange);

            _High = new Series("High");
            _High.ChartArea = "Para1";
            _High.ChartType = SeriesChartType.StackedColumn100;
            _High.BorderWidth = 1;
            _High.Color = _chartAppr.PointHighRange;
            _High.IsVisibleInLegend = false;
            _Chart.Series.Add(_High);

            // A width of 0.5 makes each column half a slot wide, leaving gaps between slots.
            _Chart.Series["Low"]["PointWidth"] = "0.5";
            _Chart.Series["InRange"]["PointWidth"] = "0.5";
            _Chart.Series["High"]["PointWidth"] = "0.5";

        }
        private void changeAxisYLabel() 
        {
            _ca.AxisY.CustomLabels.Clear();
            // Each label spans one unit just below its gridline, for example 49 to 50 is centred
            // at 49.5, next to the 50 percent line.
            _ca.AxisY.CustomLabels.Add(0, 1, "0%");
            _ca.AxisY.CustomLabels.Add(49, 50, "50%");
            _ca.AxisY.CustomLabels.Add(99, 100, "100%");

        }
        private void changeAxisXLabel() 
        {
            _ca.AxisX.CustomLabels.Clear();
            // Label i spans i + 0.5 to i + 1.5, centred at x = i + 1, which is the left edge of
            // slot i. Label 0 "00" marks the start of the day, and label 12 "24" marks the right
            // edge of the last slot at x = 13.
            if (_HourType == HoursEnum.H24)
            {
                for (int i = 0; i <= _TCount; i++)
                    _ca.AxisX.CustomLabels.Add(i + 0.5, i + 1.5, (i * 2).ToString("00"));
            }
            else 
            {
                _ca.AxisX.CustomLabels.Add(0.5, 1.5, "12am");
                // For i from 1 to 5 the label is i*2 ("02" to "10"); at 6 it is "12pm". From 7 on
                // it is (i-6)*2, so i = 7 gives "02" and i = 12 gives "12" at the end of the day.
                for (int i = 1; i <= _TCount; i++) 
                {
                    if (i == _THalfCount)
                        _ca.AxisX.CustomLabels.Add(i + 0.5, i + 1.5, "12pm");
                    else if (i < _THalfCount)
                        _ca.AxisX.CustomLabels.Add(i + 0.5, i + 1.5, (i * 2).ToString("00"));
                    else
                        _ca.AxisX.CustomLabels.Add(i + 0.5, i + 1.5, ((i - 6) * 2).ToString("00"));
                }
            }
          
        }
        public void showChart(List<SD_Records> mRecList) 
        {
            // Reset before conversion so that a list with no matching readings draws the empty
            // chart.
            _NoData = true;
           _RecList = mRecList;
           _Low.Points.Clear();
           _InRange.Points.Clear();
           _High.Points.Clear();
           createLegend();
           convertDataToShowList();
           showChart();
        }
        public MemoryStream getImage()
        {
            MemoryStream tmpStream = new MemoryStream();

            _Chart.SaveImage(tmpStream, ChartImageFormat.Png);
            tmpStream.Position = 0;

            Image img = Image.FromStream(tmpStream);

            ImageFormat iFormat = img.RawFormat;

            // The width is fixed at 800 pixels and the height keeps the aspect ratio, for example
            // 1000 by 500 becomes 800 by 400.
            float oWidth = 800.0f;
            float oHeight = (oWidth / img.Width) * img.Height;
            
            Bitmap resizeImg = new Bitmap(img, System.Convert.ToInt32(oWidth), System.Convert.ToInt32(oHeight));
            img.Dispose();
            MemoryStream retStream = new MemoryStream();
            // The returned stream's position is left after the written PNG, so a reader must seek
            // back to 0 first.
            resizeImg.Save(retStream,ImageFormat.Png);
            resizeImg.Dispose();
           
            return retStream;
        }
        public byte[] getChartByteArray()
        {
            MemoryStream tmpStream = new MemoryStream();
            // EMF keeps the chart as vector drawing commands; ToArray copies the whole buffer
            // whatever the stream position is.
            _Chart.SaveImage(tmpStream, ChartImageFormat.Emf);
            return tmpStream.ToArray();
        }
        private void initList()
        {
            _showList = new List<SD_Show>();
            resetList();
        }
        private void resetList()
        {
            // Fresh SD_Show objects each time, so tallies from a previous conversion never carry
            // over.
            _showList.Clear();
            SD_Show temp;
            for (int i = 0; i < _TCount; i++)
            {
                temp = new SD_Show();
                _showList.Add(temp);
            }
        }
        private void convertDataToShowList()
        {
            resetList();
            Int16 aryIndex;
            SD_Show item;
            bool bInclude;
            for (int i = 0; i < _RecList.Count; i++)
            {
                bInclude = false;
                // The slot is the hour from the first two characters of Time divided by 2 and
                // floored, for example "13:45" gives 6.5 and then slot 6, covering 12 to 14. Every
                // record, filtered or not, must start with an hour from 00 to 23. A shorter or
                // non-numeric prefix throws here, and "24" gives index 12, past the end of
                // _showList.
                aryIndex =System.Convert.ToInt16(Math.Floor(System.Convert.ToDecimal(_RecList[i].Time.Substring(0, 2)) / System.Convert.ToDecimal(2)));
                // A record counts only if its own tag's flag is enabled in the current filter.
                if ((_Para1FilterTag.bEar && _RecList[i].mTag == Para1TagEnum.Ear) ||
                    (_Para1FilterTag.bGEN && _RecList[i].mTag == Para1TagEnum.GEN) ||
                    (_Para1FilterTag.bChildren && _RecList[i].mTag == Para1TagEnum.Children) ||
                    (_Para1FilterTag.bSurface && _RecList[i].mTag == Para1TagEnum.Surface) ||
                    (_Para1FilterTag.bRoom && _RecList[i].mTag == Para1TagEnum.Room))
                    
                    bInclude = true;
                
                if(bInclude)
                {
                    item = _showList[aryIndex];
                    item.totalAmount++;
                    // A Status matching none of the cases still raises totalAmount, so it lowers
                    // the other shares without a category of its own.
                    switch (_RecList[i].Status)
                    {
                        case RangeEnum.InRange:
                            item.inRangeAmount++;
                            break;
                        case RangeEnum.Low:
                            item.LowAmount++;
                            break;
                        case RangeEnum.High:
                            item.HighAmount++;
                            break;
                    }
                    _showList[aryIndex] = item;
                }
             
            }
            for (int i = 0; i < _showList.Count; i++) 
            {
                item = _showList[i];
                if (item.totalAmount > 0)
                {
                    // Low and High are rounded to two places with decimal rounding, which sends
                    // midpoints to the even digit: 1 low out of 8 gives 0.125, which becomes 0.12.
                    // With 3 readings, 1 low and 0 high, the results are 0.33 low, 0 high and 0.67
                    // in range.
                    item.LowAmount = Math.Round(System.Convert.ToDecimal(item.LowAmount /item.totalAmount), 2);
                    item.HighAmount = Math.Round(System.Convert.ToDecimal(item.HighAmount / item.totalAmount), 2);
                    item.inRangeAmount = 1 - item.LowAmount - item.HighAmount;
                    _NoData = false;
                }
                _showList[i] = item;
            }
        }
        private void showChart() 
        {
            
            DataPoint dtLow;
            DataPoint dtInRange;
            DataPoint dtHigh;
            string strTool;
            string sTime;
            double x;

            // With no data, each series gets twelve zero points at x = 0, so the chart draws axes
            // and labels but no columns.
            if(_NoData)
            {
                for (int i = 0; i < _showList.Count; i++)
                {
                    _Low.Points.AddXY(0.0F,0);
                    _InRange.Points.AddXY(0.0F, 0);
                    _High.Points.AddXY(0.0F, 0);
                }
            }
            else
            {
                for (int i = 0; i < _showList.Count; i++)
                {
                    // Slot 0 is placed at x = 1.5, midway between its axis labels at 1 and 2.
                    x =System.Convert.ToDouble((i + 1.5));
                    if (_showList[i].totalAmount > 0)  
                    {
                        sTime = string.Empty;
                        if (_HourType == HoursEnum.H24)
                            sTime = (i * 2).ToString() + " ~ " +((i+1)*2).ToString();
                        else
                        {
                            // In 12-hour style slot 0 reads "0 ~ 2 am" and slot 6 reads "0 ~ 2
                            // pm", because the hours count from 0 again after noon.
                            if (i < _THalfCount)
                                sTime = (i * 2).ToString() + " ~ " + ((i + 1) * 2).ToString() + " am";
                            else
                                sTime = ((i - 6) * 2).ToString() + " ~ " + ((i - 5) * 2).ToString() + " pm";
                        }
                        
                        dtLow = new DataPoint(x,System.Convert.ToDouble(_showList[i].LowAmount));
                        dtInRange = new DataPoint(x, System.Convert.ToDouble(_showList[i].inRangeAmount));
                        dtHigh = new DataPoint(x, System.Convert.ToDouble(_showList[i].HighAmount));

                        // One tooltip, listed from high to low, is attached to all three segments
                        // so hovering anywhere on the column shows the full split; P0 shows 0.67
                        // as 67 with no decimals.
                        strTool = sTime + System.Environment.NewLine +
                                         _sAbouve + ":" + _showList[i].HighAmount.ToString("P0") + System.Environment.NewLine +
                                         _sIn + ":" + _showList[i].inRangeAmount.ToString("P0") + System.Environment.NewLine +
                                         _sBelow + ":" + _showList[i].LowAmount.ToString("P0");
                    
                        dtLow.ToolTip = strTool;
                        dtInRange.ToolTip = strTool;
                        dtHigh.ToolTip = strTool;

                        _Low.Points.Add(dtLow);
                        _InRange.Points.Add(dtInRange);
                        _High.Points.Add(dtHigh);
                    }
                    else
                    {
                        // Empty slots still get zero points at the same x in every series, which
                        // keeps the three stacked series aligned slot for slot.
                        dtLow = new DataPoint(x, 0);
                        dtInRange = new DataPoint(x, 0);
                        dtHigh = new DataPoint(x, 0);

                        _Low.Points.Add(dtLow);
                        _InRange.Points.Add(dtInRange);
                        _High.Points.Add(dtHigh);
                    }
                }
                _Chart.Invalidate();
            }
        }

        /// <summary>
        /// Releases the designer container when disposing; the chart itself is a child control, so
        /// base.Dispose disposes it through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Para1StandardDay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "Para1StandardDay";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
