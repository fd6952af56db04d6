/*
 * Shows logbook records as a fixed-height grid of dated readings with ten visible rows and a
 * separate custom scroll bar, and raises events when the user asks to filter or edit. ShowData
 * sorts the incoming records newest first and turns each kept record into one row of text and
 * scaled images. It attaches the record to the hidden last cell, pads the grid to ten rows and
 * sizes the scroll bar from the number of extra rows. The scroll bar's ValueChanged handler maps
 * its value through the shared proportion field to the first displayed row. saveUISize stores each
 * direct child's starting layout in its Tag when the control is built, and reloadSize later reads
 * those Tags to rescale the grid, fonts, row heights and images.
 */
using static NewPCLink.Meter_Connect;
using NewMSChart.DataDefine;
using NewPCLink.General;
using NewPCLink.HOME;
using NewPCLink.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.LogBook
{
	/// <summary>
	/// User control that owns the grid and its scroll bar; a parent subscribes to editLog and
	/// Filter and calls ShowData and reloadSize.
	/// </summary>
	public class L_LogList : UserControl
	{
		/// <summary>
		/// Number of data rows visible at once. The grid height is split into this many rows plus
		/// one slot for the header. It is also the count below which the grid is padded with empty
		/// rows and the scroll bar is hidden.
		/// </summary>
		private int iDG_show_max = 10;

		/// <summary>
		/// Factor from scroll bar value to first displayed row: the number of rows beyond
		/// iDG_show_max divided by 100, or 1 when everything fits. With 25 rows it is 0.15, so a
		/// value of 60 puts row 9 at the top.
		/// </summary>
		private decimal proportion;

		/// <summary>
		/// Holds the last list passed to ShowData, in the order left by its sort.
		/// </summary>
		private List<L_Logbook.Log_Records> _tmp;

		private H_dataGridView uC_dataGridView1;

		private H_ScrollBar uC_ScrollBar1;

		/// <summary>
		/// Shared 1×1 placeholder for image cells that have nothing to show; ShowData compares
		/// against this exact instance to tell whether a real image was chosen.
		/// </summary>
		private Bitmap no_Image = new Bitmap(1, 1);

		/// <summary>
		/// Header text for column 7. ShowData switches it between the value and pulse strings, and
		/// setColumn reapplies it so a later reload keeps that choice.
		/// </summary>
		private string sNowParameterstring2 = MainForm.rm.GetString("H_Value");

		private IContainer components = null;

		/// <summary>
		/// Raised with the row's record when a data row is double-clicked.
		/// </summary>
		internal event EditPage_Event editLog;

		/// <summary>
		/// Raised when the header of the category column is clicked.
		/// </summary>
		internal event Filter_Event Filter;

		public L_LogList()
		{
			this.InitializeComponent();
			this.init();
			// saveUISize stores each child's layout in its Tag and reloadSize casts those Tags
			// back, so this must run before any resize.
			this.saveUISize();
		}

		/// <summary>
		/// Refreshes the localized header texts by column index; the indexes must stay in step with
		/// the column order built in init. Column 1 keeps the same six-space padding used in init,
		/// and column 7 takes sNowParameterstring2 so it keeps the value or pulse choice made in
		/// ShowData.
		/// </summary>
		private void setColumn()
		{
			this.uC_dataGridView1.dataGridView1.Columns[1].HeaderText = "      " + MainForm.rm.GetString("H_Date");
			this.uC_dataGridView1.dataGridView1.Columns[2].HeaderText = MainForm.rm.GetString("H_Time");
			this.uC_dataGridView1.dataGridView1.Columns[3].HeaderText = MainForm.rm.GetString("H_Category");
			this.uC_dataGridView1.dataGridView1.Columns[5].HeaderText = MainForm.rm.GetString("H_Value");
			this.uC_dataGridView1.dataGridView1.Columns[6].HeaderText = MainForm.rm.GetString("ST_Unit");
			this.uC_dataGridView1.dataGridView1.Columns[7].HeaderText = this.sNowParameterstring2;
			this.uC_dataGridView1.dataGridView1.Columns[8].HeaderText = MainForm.rm.GetString("ST_Unit");
			this.uC_dataGridView1.dataGridView1.Columns[9].HeaderText = MainForm.rm.GetString("L_Marker");
		}

		/// <summary>
		/// Builds the grid from scratch: it removes any earlier columns and rows, creates eleven
		/// columns, applies shared cell styles and wires the mouse and painting handlers. The
		/// column order is what every other method indexes by: 0 note icon, 1 date, 2 time, 3
		/// category with the filter icon, 4 user or warning icon, 5 value, 6 unit, 7 second value,
		/// 8 second unit, 9 marker icon, 10 hidden record holder.
		/// </summary>
		private void init()
		{
			this.uC_dataGridView1.setBackgroundImage(Resources.dgv_L_Loglist);
			this.uC_dataGridView1.dataGridView1.CellMouseDown += this.DataGridView1_CellMouseDown;
			this.uC_dataGridView1.dataGridView1.CellMouseEnter += this.DataGridView1_CellMouseEnter;
			this.uC_dataGridView1.dataGridView1.CellMouseLeave += this.DataGridView1_CellMouseLeave;
			this.uC_dataGridView1.dataGridView1.MouseWheel += this.dataGridView1_MouseWheel;
			// Clearing first lets the eleven columns added below start at index 0, so the fixed
			// indexes used elsewhere hold.
			this.uC_dataGridView1.dataGridView1.Columns.Clear();
			this.uC_dataGridView1.dataGridView1.Rows.Clear();
			dataGridView_teldalor dataGridView_teldalor = new dataGridView_teldalor();
			dataGridView_teldalor.HeaderText = "";
			dataGridView_teldalor.ReadOnly = true;
			dataGridView_teldalor.SortMode = DataGridViewColumnSortMode.NotSortable;
			DataGridViewTextBoxColumn dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn.HeaderText = "      " + MainForm.rm.GetString("H_Date");
			dataGridViewTextBoxColumn.ReadOnly = true;
			dataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			DataGridViewTextBoxColumn dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn2.HeaderText = MainForm.rm.GetString("H_Time");
			dataGridViewTextBoxColumn2.ReadOnly = true;
			dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
			DataGridViewTextBoxColumn dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn3.HeaderText = MainForm.rm.GetString("H_Category");
			dataGridViewTextBoxColumn3.ReadOnly = true;
			dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridView_teldalor dataGridView_teldalor2 = new dataGridView_teldalor();
			dataGridView_teldalor2.HeaderText = string.Empty;
			dataGridView_teldalor2.ReadOnly = true;
			dataGridView_teldalor2.SortMode = DataGridViewColumnSortMode.NotSortable;
			DataGridViewTextBoxColumn dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn4.HeaderText = MainForm.rm.GetString("H_Value");
			dataGridViewTextBoxColumn4.ReadOnly = true;
			dataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
			DataGridViewTextBoxColumn dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn5.HeaderText = MainForm.rm.GetString("ST_Unit");
			dataGridViewTextBoxColumn5.ReadOnly = true;
			dataGridViewTextBoxColumn5.SortMode = DataGridViewColumnSortMode.NotSortable;
			DataGridViewTextBoxColumn dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn6.HeaderText = MainForm.rm.GetString("H_Value");
			dataGridViewTextBoxColumn6.ReadOnly = true;
			dataGridViewTextBoxColumn6.SortMode = DataGridViewColumnSortMode.NotSortable;
			DataGridViewTextBoxColumn dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn7.HeaderText = MainForm.rm.GetString("ST_Unit");
			dataGridViewTextBoxColumn7.ReadOnly = true;
			dataGridViewTextBoxColumn7.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridView_teldalor dataGridView_teldalor3 = new dataGridView_teldalor();
			dataGridView_teldalor3.HeaderText = MainForm.rm.GetString("L_Marker");
			dataGridView_teldalor3.ReadOnly = true;
			dataGridView_teldalor3.SortMode = DataGridViewColumnSortMode.NotSortable;
			// Column 10 is hidden. Its value is the record's DateTime, and its cell Tag holds the
			// whole record, which double-click, hover and reloadSize read back.
			dataGridView_teldalor dataGridView_teldalor4 = new dataGridView_teldalor();
			dataGridView_teldalor4.HeaderText = "tmp";
			dataGridView_teldalor4.ReadOnly = true;
			dataGridView_teldalor4.ValueType = typeof(DateTime);
			dataGridView_teldalor4.SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridView_teldalor4.Visible = false;
			// Default row style: black text on a transparent back with a transparent selection
			// colour, so a selected row looks like any other row.
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			dataGridViewCellStyle.BackColor = Color.Transparent;
			dataGridViewCellStyle.ForeColor = SoftwareDefined.color_black;
			dataGridViewCellStyle.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
			dataGridViewCellStyle.SelectionBackColor = Color.Transparent;
			dataGridViewCellStyle.SelectionForeColor = SoftwareDefined.color_black;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
			// The alternating-row style is identical to the default one, so rows are not striped.
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			dataGridViewCellStyle2.BackColor = Color.Transparent;
			dataGridViewCellStyle2.ForeColor = SoftwareDefined.color_black;
			dataGridViewCellStyle2.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
			dataGridViewCellStyle2.SelectionBackColor = Color.Transparent;
			dataGridViewCellStyle2.SelectionForeColor = SoftwareDefined.color_black;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			// Header style with white text; it becomes ColumnHeadersDefaultCellStyle below.
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			dataGridViewCellStyle3.BackColor = Color.Transparent;
			dataGridViewCellStyle3.ForeColor = SoftwareDefined.color_white;
			dataGridViewCellStyle3.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
			dataGridViewCellStyle3.SelectionBackColor = Color.Transparent;
			dataGridViewCellStyle3.SelectionForeColor = SoftwareDefined.color_white;
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
			this.uC_dataGridView1.dataGridView1.AllowUserToAddRows = false;
			this.uC_dataGridView1.dataGridView1.AllowUserToDeleteRows = false;
			this.uC_dataGridView1.dataGridView1.AllowUserToResizeColumns = false;
			this.uC_dataGridView1.dataGridView1.AllowUserToResizeRows = false;
			this.uC_dataGridView1.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
			this.uC_dataGridView1.dataGridView1.BackgroundColor = SoftwareDefined.color_white;
			this.uC_dataGridView1.dataGridView1.GridColor = SoftwareDefined.color_white;
			this.uC_dataGridView1.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
			this.uC_dataGridView1.dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
			this.uC_dataGridView1.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			this.uC_dataGridView1.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.uC_dataGridView1.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			// Initial header and row template height from a scaled 41. ShowData and reloadSize
			// later replace it with the grid height split into eleven slots.
			int reSizeLength = Public_Function.getReSizeLength(41);
			this.uC_dataGridView1.dataGridView1.ColumnHeadersHeight = reSizeLength;
			this.uC_dataGridView1.dataGridView1.ColumnHeadersVisible = true;
			// The array order here fixes the column indexes every other method relies on.
			this.uC_dataGridView1.dataGridView1.Columns.AddRange(new DataGridViewColumn[11]
			{
				dataGridView_teldalor,
				dataGridViewTextBoxColumn,
				dataGridViewTextBoxColumn2,
				dataGridViewTextBoxColumn3,
				dataGridView_teldalor2,
				dataGridViewTextBoxColumn4,
				dataGridViewTextBoxColumn5,
				dataGridViewTextBoxColumn6,
				dataGridViewTextBoxColumn7,
				dataGridView_teldalor3,
				dataGridView_teldalor4
			});
			this.uC_dataGridView1.dataGridView1.DefaultCellStyle = dataGridViewCellStyle;
			this.uC_dataGridView1.dataGridView1.EnableHeadersVisualStyles = false;
			this.uC_dataGridView1.dataGridView1.MultiSelect = false;
			this.uC_dataGridView1.dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			this.uC_dataGridView1.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle;
			this.uC_dataGridView1.dataGridView1.RowHeadersVisible = false;
			this.uC_dataGridView1.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle;
			this.uC_dataGridView1.dataGridView1.RowTemplate.Height = reSizeLength;
			// The built-in scroll bars are off. Vertical scrolling happens only when uC_ScrollBar1
			// sets FirstDisplayedScrollingRowIndex, and the mouse wheel is forwarded to that bar.
			this.uC_dataGridView1.dataGridView1.ScrollBars = ScrollBars.None;
			this.uC_dataGridView1.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.uC_dataGridView1.dataGridView1.ShowCellErrors = false;
			this.uC_dataGridView1.dataGridView1.ShowCellToolTips = true;
			this.uC_dataGridView1.dataGridView1.ShowEditingIcon = false;
			this.uC_dataGridView1.dataGridView1.ShowRowErrors = false;
			this.uC_dataGridView1.dataGridView1.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.uC_dataGridView1.dataGridView1.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.uC_dataGridView1.dataGridView1.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			this.uC_dataGridView1.dataGridView1.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.uC_dataGridView1.dataGridView1.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.uC_dataGridView1.dataGridView1.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.uC_dataGridView1.dataGridView1.Columns[9].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			// Fill weights need the columns to exist, so this runs after AddRange.
			this.DG_proportion();
			this.uC_ScrollBar1.BottomColor = SoftwareDefined.color_SFGray;
			this.uC_ScrollBar1.MouseDownSliderColor = SoftwareDefined.color_ScrollBar;
			this.uC_ScrollBar1.MouseOverSliderColor = SoftwareDefined.color_ScrollBar;
			this.uC_dataGridView1.dataGridView1.setType(G_DataGView_background.UI_Type.L_LogList);
			this.uC_dataGridView1.dataGridView1.CellPainting += this.DGV_CellPainting;
		}

		/// <summary>
		/// Takes focus off the grid on each cell mouse down: while the grid is briefly disabled,
		/// focus moves to the next control in tab order, then the grid is re-enabled.
		/// </summary>
		private void DataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			this.uC_dataGridView1.dataGridView1.Enabled = false;
			this.uC_dataGridView1.dataGridView1.GetNextControl(this.uC_dataGridView1.dataGridView1, forward: true).Focus();
			this.uC_dataGridView1.dataGridView1.Enabled = true;
		}

		/// <summary>
		/// The grid has no scroll bars of its own, so wheel input goes to the custom scroll bar,
		/// whose value change then scrolls the grid.
		/// </summary>
		private void dataGridView1_MouseWheel(object sender, MouseEventArgs e)
		{
			this.uC_ScrollBar1.setMouseWheel(e);
		}

		private void DataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			base.Cursor = Cursors.Default;
		}

		/// <summary>
		/// A hand cursor shows over the category header (row -1, column 3), which opens the filter,
		/// and over any data row whose hidden cell carries a record. Padding rows and other headers
		/// get the default cursor.
		/// </summary>
		private void DataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex == -1)
			{
				if (e.ColumnIndex == 3)
				{
					base.Cursor = Cursors.Hand;
					return;
				}
			}
			else if (this.uC_dataGridView1.dataGridView1.Rows[e.RowIndex].Cells[10].Tag != null)
			{
				base.Cursor = Cursors.Hand;
				return;
			}
			base.Cursor = Cursors.Default;
		}

		/// <summary>
		/// For the category header only, paints the normal background and text, then the scaled
		/// filter icon 32 units in from the cell's right edge and 15 units from the top. It sets
		/// Handled so the grid does not paint over the icon; every other cell is painted by the
		/// grid as usual.
		/// </summary>
		private void DGV_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.ColumnIndex == 3 && e.RowIndex == -1)
			{
				int x = e.CellBounds.Left + e.CellBounds.Width - Public_Function.getReSizeLength(32);
				int y = Public_Function.getReSizeLength(15);
				e.PaintBackground(e.CellBounds, cellsPaintSelectionBackground: true);
				e.PaintContent(e.CellBounds);
				e.Graphics.DrawImage(Resources.L_Filter, x, y, Public_Function.getReSizeLength(15), Public_Function.getReSizeLength(15));
				e.Handled = true;
			}
			else
			{
				e.Handled = false;
			}
		}

		/// <summary>
		/// Maps the scroll bar value to the first visible row by multiplying by proportion and
		/// truncating. With 25 rows proportion is 0.15, so a value of 47 gives 7.05 and row 7 goes
		/// to the top. The RowCount checks leave an empty grid untouched and never set an index
		/// past the last row.
		/// </summary>
		private void uC_ScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			if (this.uC_dataGridView1.dataGridView1.RowCount > 0)
			{
				int num = decimal.ToInt32((decimal)this.uC_ScrollBar1.Value * this.proportion);
				if (this.uC_dataGridView1.dataGridView1.RowCount > num)
				{
					this.uC_dataGridView1.dataGridView1.FirstDisplayedScrollingRowIndex = num;
				}
			}
		}

		/// <summary>
		/// Rebuilds the grid from a record list. When called off the UI thread it calls itself
		/// again through Invoke and returns after the UI-thread run finishes. Any exception is
		/// caught and written to the console, so a failure can leave the grid partly filled.
		/// </summary>
		internal void ShowData(List<L_Logbook.Log_Records> tmp)
		{
			try
			{
				if (base.InvokeRequired)
				{
					Invoke_1 method = ShowData;
					base.Invoke(method, tmp);
				}
				else
				{
					this._tmp = tmp;
					// Old rows are removed first; each call rebuilds the rows from the new list.
					this.uC_dataGridView1.dataGridView1.Rows.Clear();
					Bitmap image = Resources.L_Note;
					// Sorts the caller's list in place by descending date, so the newest record is
					// on top and the caller sees the new order too.
					tmp.Sort((L_Logbook.Log_Records x, L_Logbook.Log_Records y) => -x.dateTime.CompareTo(y.dateTime));
					// Row height is the grid height split into the header plus iDG_show_max rows;
					// a 526-pixel grid gives 526 / 11 = 47 with integer division.
					int num = this.uC_dataGridView1.dataGridView1.Size.Height / (this.iDG_show_max + 1);
					// Reset to the value header before the scan, so the pulse header only shows
					// when the current list holds a BP, SPO2 or BW record.
					this.sNowParameterstring2 = MainForm.rm.GetString("H_Value");
					foreach (L_Logbook.Log_Records item in tmp)
					{
						switch (item.MeterType)
						{
						case eMeterType.BP:
						case eMeterType.SPO2:
						case eMeterType.BW:
							this.sNowParameterstring2 = MainForm.rm.GetString("L_Pulse");
							break;
						default:
							break;
						}
					}
					this.uC_dataGridView1.dataGridView1.Columns[7].HeaderText = this.sNowParameterstring2;
					foreach (L_Logbook.Log_Records item2 in tmp)
					{
						// Records dropped entirely: MP records whose parameter type is 6, and MP
						// records that Public_Function.isShow rejects. IRT records are filtered
						// further in the switch below.
						if (item2.MeterType != eMeterType.MP || (byte)6 != (byte)item2.iParameterType)
						{
							if (item2.MeterType == eMeterType.MP && !Public_Function.isShow(item2.iParameterType))
							{
								continue;
							}
							string sParameterType = item2.sParameterType;
							string sParameterUnit = item2.sParameterUnit;
							string text3 = string.Empty;
							Bitmap image2 = null;
							// The note column gets a scaled note icon only when the record has
							// note text, otherwise the placeholder.
							image2 = ((!(item2.sNote != string.Empty)) ? this.no_Image : H_MsgModified.Bitmap_Resize(image, Public_Function.getReSizeLength(image.Size.Width), Public_Function.getReSizeLength(image.Size.Height)));
							// A null marker means none applies. Only a real image is rescaled; the
							// placeholder stays 1×1.
							Bitmap bitmap = FindMarker_Image(item2.MeterTag, item2.PCTag, item2.OmitTag, item2.MeterType);
							bool flag = true;
							if (bitmap == null)
							{
								bitmap = this.no_Image;
								flag = false;
							}
							if (flag)
							{
								bitmap = H_MsgModified.Bitmap_Resize(bitmap, Public_Function.getReSizeLength(bitmap.Size.Width), Public_Function.getReSizeLength(bitmap.Size.Height));
							}
							// image3 feeds column 4: the placeholder by default, the warning image
							// for some MP readings, and a user icon when the record names a meter
							// user.
							Image image3 = this.no_Image;
							// text4, text5 and text3 feed columns 5, 7 and 8; they stay empty when
							// a meter type sets no second value or unit.
							string text4 = string.Empty;
							string text5 = string.Empty;
							// Measured records are converted from their raw meter values per meter
							// type; other records only show DailyValue in column 5.
							if (item2.bIs_MRecord)
							{
								switch (item2.MeterType)
								{
								case eMeterType.MP:
									// MP values with a ValueRange flag show a text instead of a
									// number: H_hi for any flag other than "0", replaced by H_lo
									// when the flag is "1". Only flag "0" goes through unit
									// conversion.
									if (item2.ValueRange != "0")
									{
										text4 = MainForm.rm.GetString("H_hi");
										if (item2.ValueRange == "1")
										{
											text4 = MainForm.rm.GetString("H_lo");
										}
									}
									else
									{
										float value = 0f;
										NewMSChart.General.UnitConversion.MP_MeterValueToOthers((MPParaTypeEnum)(int)(byte)item2.iParameterType, Public_Function.ParameterUnit2UnitEnum(item2.iParameterType), Convert.ToInt32(item2.RowValue), out value);
										// Parameter type 8 is fixed to one decimal only when the
										// UA_Unit setting is 0; every other case uses the float's
										// default formatting.
										text4 = (((byte)item2.iParameterType != 8 || Settings.Default.UA_Unit != 0) ? value.ToString() : value.ToString("0.0"));
									}
									// The warning image goes on MP readings of parameter type 0
									// that have flag "0", a raw value above 240 and a meter tag
									// other than 3. A raw value of 241 with tag 1 shows it; 240
									// does not.
									if (item2.MeterTag.ToString() != "3" && (byte)item2.iParameterType == 0 && Convert.ToInt32(item2.RowValue) > 240f && item2.ValueRange == "0")
									{
										image3 = Resources.H_ketone_warning;
										image3 = H_MsgModified.Bitmap_Resize(image3, Public_Function.getReSizeLength(image3.Size.Width), Public_Function.getReSizeLength(image3.Size.Height));
									}
									break;
								case eMeterType.BP:
								{
									float value3 = default(float);
									// Blood-pressure rows convert the three raw values separately.
									// The first two are shown as "first/second" in column 5, the
									// third in column 7, and sParameterUnit2 in column 8.
									NewMSChart.General.UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.SBP, Public_Function.ParameterUnit2UnitEnum_NonMP(item2.iParameterType), float.Parse(item2.RowValue.ToString()), out value3);
									float value4 = default(float);
									NewMSChart.General.UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.DBP, Public_Function.ParameterUnit2UnitEnum_NonMP(item2.iParameterType2), float.Parse(item2.RowValue2.ToString()), out value4);
									float value5 = default(float);
									NewMSChart.General.UnitConversion.BP_MeterValueToOthers(BPParaTypeEnum.HR, Public_Function.ParameterUnit2UnitEnum_NonMP(item2.iParameterType3), float.Parse(item2.RowValue3.ToString()), out value5);
									text4 = value3.ToString() + "/" + value4.ToString();
									text5 = value5.ToString();
									text3 = item2.sParameterUnit2;
									break;
								}
								case eMeterType.IRT:
								{
									// continue here skips the whole record, not only the switch:
									// parameter type 4 is dropped unless IsShowSurface is set, and
									// type 5 unless IsShowRoom is set.
									if (item2.iParameterType == 4 && !Settings.Default.IsShowSurface)
									{
										continue;
									}
									if (item2.iParameterType == 5 && !Settings.Default.IsShowRoom)
									{
										continue;
									}
									float value6 = default(float);
									// The raw value is divided by 10 before conversion, so a raw
									// 365 is passed as 36.5, and the result is shown with one
									// decimal.
									NewMSChart.General.UnitConversion.Irt_MeterValueToOthers(Public_Function.ParameterUnit2UnitEnum_Irt(item2.iParameterType), (float)float.Parse(item2.RowValue.ToString()) / 10f, out value6);
									text4 = value6.ToString("0.0");
									text5 = "";
									break;
								}
								case eMeterType.SPO2:
								{
									// SPO2 values are shown as stored, without unit conversion;
									// the second value goes to column 7 with the S_Unit_BP2 unit
									// string.
									float num2 = float.Parse(item2.RowValue.ToString());
									float num3 = float.Parse(item2.RowValue2.ToString());
									text4 = num2.ToString();
									text5 = num3.ToString();
									text3 = MainForm.rm.GetString("S_Unit_BP2");
									break;
								}
								case eMeterType.BW:
								{
									float value2 = default(float);
									// Both BW raw values are divided by 10 before conversion and
									// shown with one decimal; each takes its enum and unit from
									// its own parameter type.
									NewMSChart.General.UnitConversion.BW_MeterValueToOthers((BWParaTypeEnum)(int)(byte)item2.iParameterType, Public_Function.ParameterUnit2UnitEnum_NonMP(item2.iParameterType), (float)float.Parse(item2.RowValue.ToString()) / 10f, out value2);
									float value7 = default(float);
									NewMSChart.General.UnitConversion.BW_MeterValueToOthers((BWParaTypeEnum)(int)(byte)item2.iParameterType2, Public_Function.ParameterUnit2UnitEnum_NonMP(item2.iParameterType2), (float)float.Parse(item2.RowValue2.ToString()) / 10f, out value7);
									text4 = value2.ToString("0.0");
									text5 = value7.ToString("0.0");
									text3 = item2.sParameterUnit2;
									break;
								}
								}
							}
							else
							{
								text4 = item2.DailyValue.ToString();
							}
							// A meter user number from 1 to 5 picks that user's icon, and any
							// other positive number picks the placeholder. This replaces any
							// warning image chosen above, and the chosen image, placeholder
							// included, is then rescaled.
							if (item2.iMeterUserNo > 0)
							{
								switch (item2.iMeterUserNo)
								{
								case 1:
									image3 = Resources.H_User1;
									break;
								case 2:
									image3 = Resources.H_User2;
									break;
								case 3:
									image3 = Resources.H_User3;
									break;
								case 4:
									image3 = Resources.H_User4;
									break;
								case 5:
									image3 = Resources.H_User5;
									break;
								default:
									image3 = this.no_Image;
									break;
								}
								image3 = H_MsgModified.Bitmap_Resize(image3, Public_Function.getReSizeLength(image3.Size.Width), Public_Function.getReSizeLength(image3.Size.Height));
							}
							// Values are added in column order; the record's DateTime fills hidden
							// column 10.
							this.uC_dataGridView1.dataGridView1.Rows.Add(image2, Public_Function.getDateTrans(item2.dateTime), Public_Function.getTimeTrans(item2.dateTime), sParameterType, image3, text4, sParameterUnit, text5, text3, bitmap, item2.dateTime);
							// The styles below are set on the row just added, which is always the
							// last one.
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Height = num;
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Resizable = DataGridViewTriState.False;
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[5].Style.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[7].Style.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
							// Value colours come from the user profile only for measured records
							// that are non-MP or have flag "0". MP hi/lo texts and daily records
							// keep the default black.
							if (item2.bIs_MRecord && (item2.ValueRange == "0" || item2.MeterType != eMeterType.MP))
							{
								this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[5].Style.ForeColor = Public_Function.getVlue_Color(MainForm._User_Profile, item2.MeterType, item2.iParameterType, item2.RowValue, item2.RowValue2, item2.RowValue3, item2.MeterTag, bIsTwoColumn: false);
								this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[7].Style.ForeColor = Public_Function.getVlue_Color(MainForm._User_Profile, item2.MeterType, item2.iParameterType, item2.RowValue, item2.RowValue2, item2.RowValue3, item2.MeterTag, bIsTwoColumn: true);
							}
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[7].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[6].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[8].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[9].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
							// The column 4 tooltip shows the warning text when an MP row has any
							// real image there; other rows get an empty tooltip.
							if (image3 != this.no_Image && item2.MeterType == eMeterType.MP)
							{
								this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[4].ToolTipText = MainForm.rm.GetString("L_Ketone_warning");
							}
							else
							{
								this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[4].ToolTipText = string.Empty;
							}
							// The record is kept on the hidden cell so hover, double-click and
							// reloadSize can find it; padding rows leave it null.
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[10].Tag = item2;
							DataGridViewAdvancedBorderStyle inputAdvancedBorderStyle = new DataGridViewAdvancedBorderStyle();
							inputAdvancedBorderStyle.All = DataGridViewAdvancedCellBorderStyle.InsetDouble;
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[0].AdjustCellBorderStyle(inputAdvancedBorderStyle, inputAdvancedBorderStyle, singleVerticalBorderAdded: true, isFirstDisplayedColumn: true, isFirstDisplayedRow: true, singleHorizontalBorderAdded: true);
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[4].AdjustCellBorderStyle(inputAdvancedBorderStyle, inputAdvancedBorderStyle, singleVerticalBorderAdded: true, isFirstDisplayedColumn: true, isFirstDisplayedRow: true, singleHorizontalBorderAdded: true);
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[9].AdjustCellBorderStyle(inputAdvancedBorderStyle, inputAdvancedBorderStyle, singleVerticalBorderAdded: true, isFirstDisplayedColumn: true, isFirstDisplayedRow: true, singleHorizontalBorderAdded: true);
							// The selection colour copies the value colour, so a selected row
							// keeps its coloured values.
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[5].Style.SelectionForeColor = this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[5].Style.ForeColor;
							this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[7].Style.SelectionForeColor = this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Cells[7].Style.ForeColor;
						}
					}
					// Each handler is removed before it is added, so repeated ShowData calls leave
					// exactly one subscription; removing a handler that is not attached does
					// nothing.
					this.uC_dataGridView1.dataGridView1.ColumnHeaderMouseClick -= this.DataGridView1_CellClick;
					this.uC_dataGridView1.dataGridView1.ColumnHeaderMouseClick += this.DataGridView1_CellClick;
					this.uC_dataGridView1.dataGridView1.CellDoubleClick -= this.DataGridView1_CellDoubleClick;
					this.uC_dataGridView1.dataGridView1.CellDoubleClick += this.DataGridView1_CellDoubleClick;
					this.uC_dataGridView1.dataGridView1.CellPainting -= this.DataGridView1_CellPainting;
					this.uC_dataGridView1.dataGridView1.CellPainting += this.DataGridView1_CellPainting;
					this.uC_dataGridView1.dataGridView1.RowPrePaint -= this.DataGridView1_RowPrePaint;
					this.uC_dataGridView1.dataGridView1.RowPrePaint += this.DataGridView1_RowPrePaint;
					// Pads with empty rows up to iDG_show_max so the grid always shows a full
					// page; with 3 records, 7 padding rows are added. Padding rows have no Tag, so
					// hover and reloadSize pass over them.
					for (int i = this.uC_dataGridView1.dataGridView1.Rows.Count; i < this.iDG_show_max; i++)
					{
						this.uC_dataGridView1.dataGridView1.Rows.Add(this.no_Image, string.Empty, string.Empty, string.Empty, this.no_Image, string.Empty, string.Empty, string.Empty, string.Empty, this.no_Image, string.Empty);
						this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Height = num;
						this.uC_dataGridView1.dataGridView1.Rows[this.uC_dataGridView1.dataGridView1.Rows.Count - 1].Resizable = DataGridViewTriState.False;
					}
					// Snaps the grid height to a whole number of rows, 47 × 11 = 517 for a
					// 526-pixel grid, so no partial row is shown.
					this.uC_dataGridView1.dataGridView1.Size = new Size(this.uC_dataGridView1.dataGridView1.Size.Width, num * (this.iDG_show_max + 1));
					this.uC_dataGridView1.dataGridView1.ClearSelection();
					// The scroll bar appears only when rows exceed one page. Slider height, small
					// step and proportion all divide by the row surplus. With 25 rows the surplus
					// is 15, giving SmallChange 100 / 15 = 6 and proportion 0.15. A surplus above
					// 100 makes the integer step 0, so it is raised to 1.
					if (this.uC_dataGridView1.dataGridView1.Rows.Count > this.iDG_show_max)
					{
						this.uC_ScrollBar1.Visible = true;
						this.uC_ScrollBar1.SliderHeight = this.uC_ScrollBar1.Height / (this.uC_dataGridView1.dataGridView1.Rows.Count - this.iDG_show_max);
						int num4 = 100 / (this.uC_dataGridView1.dataGridView1.Rows.Count - this.iDG_show_max);
						if (num4 <= 0)
						{
							num4 = 1;
						}
						this.uC_ScrollBar1.SmallChange = num4;
						this.proportion = (decimal)(this.uC_dataGridView1.dataGridView1.Rows.Count - this.iDG_show_max) / new decimal(100);
					}
					else
					{
						// With one page or less, a hidden bar and a proportion of 1 leave the grid
						// at its top row.
						this.uC_ScrollBar1.Visible = false;
						this.proportion = decimal.One;
					}
					// Returning the bar to 0 shows the newest records at the top after each
					// rebuild.
					this.ScrollBar2Fast();
					// Date and time formats follow the settings: "0" gives month-first dates and
					// 24-hour times, and any other value gives day-first dates and 12-hour times
					// with AM/PM.
					if (Settings.Default.DateFormat == "0")
					{
						this.uC_dataGridView1.dataGridView1.Columns[1].DefaultCellStyle.Format = "MM/dd/yyyy";
					}
					else
					{
						this.uC_dataGridView1.dataGridView1.Columns[1].DefaultCellStyle.Format = "dd/MM/yyyy";
					}
					if (Settings.Default.TimeFormat == "0")
					{
						this.uC_dataGridView1.dataGridView1.Columns[2].DefaultCellStyle.Format = "HH:mm";
					}
					else
					{
						this.uC_dataGridView1.dataGridView1.Columns[2].DefaultCellStyle.Format = "hh:mm tt";
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Sets the scroll bar value to 0, the position that maps to the first row.
		/// </summary>
		internal void ScrollBar2Fast()
		{
			this.uC_ScrollBar1.Value = 0;
		}

		/// <summary>
		/// Chooses the marker image for column 9, or null when none applies. For MP records the
		/// meter tag is mapped first, and the PC tag then overrides it when it maps to an image. So
		/// meterTag AC with pCTag Fasting gives the Fasting marker, while a PC tag of Gen or QC
		/// keeps the meter tag's image. IRT records use the meter tag alone, other meter types get
		/// no marker, and OmitTag replaces any result with the omit image.
		/// </summary>
		private Bitmap FindMarker_Image(int meterTag, int pCTag, bool OmitTag, eMeterType eType)
		{
			Bitmap bitmap = null;
			switch (eType)
			{
			case eMeterType.MP:
				// The byte cast keeps only the low byte of the tag before it is matched.
				switch ((BGTagEnum)(byte)meterTag)
				{
				case BGTagEnum.Gen:
					break;
				case BGTagEnum.AC:
					bitmap = Resources.L_Marker_AC;
					break;
				case BGTagEnum.PC:
					bitmap = Resources.L_Marker_PC;
					break;
				case BGTagEnum.QC:
					bitmap = Resources.H_QC;
					break;
				case BGTagEnum.Exercise:
					bitmap = Resources.L_Marker_Exercise;
					break;
				case BGTagEnum.BedTime:
					bitmap = Resources.L_Marker_BedTime;
					break;
				case BGTagEnum.Fasting:
					bitmap = Resources.L_Marker_Fasting;
					break;
				}
				switch ((BGTagEnum)(byte)pCTag)
				{
				case BGTagEnum.Gen:
					break;
				case BGTagEnum.AC:
					bitmap = Resources.L_Marker_AC;
					break;
				case BGTagEnum.PC:
					bitmap = Resources.L_Marker_PC;
					break;
				case BGTagEnum.QC:
					break;
				case BGTagEnum.Exercise:
					// Under language number 5, Exercise and BedTime PC tags add no marker while
					// Carbs and Insulin PC tags do; under other language numbers it is the
					// reverse.
					if (Settings.Default.LangNo != 5)
					{
						bitmap = Resources.L_Marker_Exercise;
					}
					break;
				case BGTagEnum.BedTime:
					if (Settings.Default.LangNo != 5)
					{
						bitmap = Resources.L_Marker_BedTime;
					}
					break;
				case BGTagEnum.Fasting:
					bitmap = Resources.L_Marker_Fasting;
					break;
				case BGTagEnum.Carbs:
					if (Settings.Default.LangNo == 5)
					{
						bitmap = Resources.L_Marker_Carb;
					}
					break;
				case BGTagEnum.Insulin:
					if (Settings.Default.LangNo == 5)
					{
						bitmap = Resources.L_Marker_Insulin;
					}
					break;
				}
				break;
			case eMeterType.IRT:
				switch ((eIrtMeterTag)meterTag)
				{
				case eIrtMeterTag.Ear:
					bitmap = Resources.L_Marker_Ear;
					break;
				case eIrtMeterTag.General:
					bitmap = Resources.L_Marker_Adults;
					break;
				case eIrtMeterTag.Child:
					bitmap = Resources.L_Marker_Child;
					break;
				case eIrtMeterTag.Room:
					bitmap = Resources.L_Marker_Room;
					break;
				case eIrtMeterTag.Surface:
					bitmap = Resources.L_Marker_Surface;
					break;
				}
				break;
			}
			if (OmitTag)
			{
				bitmap = Resources.L_Omit;
			}
			return bitmap;
		}

		/// <summary>
		/// Bound to ColumnHeaderMouseClick; it raises Filter only for the category header.
		/// </summary>
		private void DataGridView1_CellClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex == -1 && e.ColumnIndex == 3)
			{
				this.Filter();
			}
		}

		/// <summary>
		/// Header double-clicks (row -1) are ignored; for data rows, the record stored on the
		/// hidden cell is passed to editLog.
		/// </summary>
		private void DataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex != -1)
			{
				L_Logbook.Log_Records _stLogRecord = (L_Logbook.Log_Records)this.uC_dataGridView1.dataGridView1.Rows[e.RowIndex].Cells[10].Tag;
				this.editLog(_stLogRecord);
			}
		}

		private void DataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			DataGridViewAdvancedBorderStyle inputAdvancedBorderStyle = new DataGridViewAdvancedBorderStyle();
			DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStyle = new DataGridViewAdvancedBorderStyle();
			inputAdvancedBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
			this.uC_dataGridView1.dataGridView1.Rows[1].Cells[1].AdjustCellBorderStyle(inputAdvancedBorderStyle, dataGridViewAdvancedBorderStyle, singleVerticalBorderAdded: true, isFirstDisplayedColumn: true, isFirstDisplayedRow: true, singleHorizontalBorderAdded: true);
		}

		private void DataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			DataGridViewAdvancedBorderStyle inputAdvancedBorderStyle = new DataGridViewAdvancedBorderStyle();
			DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStyle = new DataGridViewAdvancedBorderStyle();
			inputAdvancedBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
			this.uC_dataGridView1.dataGridView1.Rows[1].Cells[1].AdjustCellBorderStyle(inputAdvancedBorderStyle, dataGridViewAdvancedBorderStyle, singleVerticalBorderAdded: true, isFirstDisplayedColumn: true, isFirstDisplayedRow: true, singleHorizontalBorderAdded: true);
		}

		/// <summary>
		/// Stores the starting layout of this control and of each direct child as a UI_info in its
		/// Tag. It also sets the background and picture boxes to stretch, so that scaled sizes
		/// redraw their images to fit.
		/// </summary>
		private void saveUISize()
		{
			base.Tag = new UI_info(this);
			base.BackgroundImageLayout = ImageLayout.Stretch;
			foreach (Control control in base.Controls)
			{
				if (control is PictureBox)
				{
					PictureBox pictureBox = (PictureBox)control;
					pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
					pictureBox.BackgroundImageLayout = ImageLayout.Stretch;
				}
				UI_info uI_info = new UI_info(control);
				control.Tag = uI_info;
			}
		}

		/// <summary>
		/// Rescales each direct child from the layout saved by saveUISize. The grid gets extra
		/// work: fonts are reset, row height comes from its scaled height, scaled images are
		/// rebuilt for rows holding a record, and its height is snapped to eleven whole slots. The
		/// scroll bar is then kept at least 15 wide, its slider resized to the row surplus, and it
		/// is placed 5 scaled units right of the grid.
		/// </summary>
		internal void reloadSize()
		{
			// Headers are refreshed first so they pick up the current resource strings.
			this.setColumn();
			foreach (Control control in base.Controls)
			{
				if (control is H_dataGridView)
				{
					UI_info uI_info = (UI_info)control.Tag;
					control.Location = Public_Function.getReLocation(uI_info.getLocalPoint());
					control.Size = Public_Function.getReSize(uI_info.getSize());
					control.Font = Public_Function.getReFont(uI_info.getFont());
					this.uC_dataGridView1.Reload();
					this.uC_dataGridView1.dataGridView1.ColumnHeadersDefaultCellStyle.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
					this.uC_dataGridView1.dataGridView1.RowsDefaultCellStyle.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
					this.uC_dataGridView1.dataGridView1.DefaultCellStyle.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
					this.uC_dataGridView1.dataGridView1.AlternatingRowsDefaultCellStyle.Font = Public_Function.getReFont(SoftwareDefined.font_L_18);
					// The header and every row share one height: the scaled height split into the
					// header plus iDG_show_max slots.
					int num = control.Size.Height / (this.iDG_show_max + 1);
					this.uC_dataGridView1.dataGridView1.ColumnHeadersHeight = num;
					Image bitmap = this.no_Image;
					for (int i = 0; i < this.uC_dataGridView1.dataGridView1.Rows.Count; i++)
					{
						this.uC_dataGridView1.dataGridView1.Rows[i].Height = num;
						L_Logbook.Log_Records log_Records = (L_Logbook.Log_Records)this.uC_dataGridView1.dataGridView1.Rows[i].Cells[10].Tag;
						// Padding rows carry no record and keep their empty cells.
						if (log_Records == null)
						{
							continue;
						}
						if (log_Records.sNote != string.Empty)
						{
							this.uC_dataGridView1.dataGridView1.Rows[i].Cells[0].Value = H_MsgModified.Bitmap_Resize(Resources.L_Note, Public_Function.getReSizeLength(Resources.L_Note.Size.Width), Public_Function.getReSizeLength(Resources.L_Note.Size.Height));
						}
						// Only MP rows can get the warning image here, using the same test as
						// ShowData; user icons are rebuilt only for non-MP rows.
						if (log_Records.MeterType == eMeterType.MP)
						{
							if ((byte)log_Records.iParameterType == 0 && log_Records.MeterTag != 3 && Convert.ToInt32(log_Records.RowValue) > 240f && log_Records.ValueRange == "0")
							{
								this.uC_dataGridView1.dataGridView1.Rows[i].Cells[4].Value = H_MsgModified.Bitmap_Resize(Resources.H_ketone_warning, Public_Function.getReSizeLength(Resources.H_ketone_warning.Size.Width), Public_Function.getReSizeLength(Resources.H_ketone_warning.Size.Height));
							}
						}
						else if (log_Records.iMeterUserNo > 0)
						{
							switch (log_Records.iMeterUserNo)
							{
							case 1:
								bitmap = Resources.H_User1;
								break;
							case 2:
								bitmap = Resources.H_User2;
								break;
							case 3:
								bitmap = Resources.H_User3;
								break;
							case 4:
								bitmap = Resources.H_User4;
								break;
							case 5:
								bitmap = Resources.H_User5;
								break;
							default:
								bitmap = this.no_Image;
								break;
							}
							this.uC_dataGridView1.dataGridView1.Rows[i].Cells[4].Value = H_MsgModified.Bitmap_Resize(bitmap, Public_Function.getReSizeLength(bitmap.Size.Width), Public_Function.getReSizeLength(bitmap.Size.Height));
						}
						this.uC_dataGridView1.dataGridView1.Rows[i].Cells[5].Style.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
						this.uC_dataGridView1.dataGridView1.Rows[i].Cells[7].Style.Font = Public_Function.getReFont(SoftwareDefined.font_B_18);
						// A null marker leaves the cell's current image in place.
						Bitmap bitmap2 = this.FindMarker_Image(log_Records.MeterTag, log_Records.PCTag, log_Records.OmitTag, log_Records.MeterType);
						if (bitmap2 != null)
						{
							this.uC_dataGridView1.dataGridView1.Rows[i].Cells[9].Value = H_MsgModified.Bitmap_Resize(bitmap2, Public_Function.getReSizeLength(bitmap2.Size.Width), Public_Function.getReSizeLength(bitmap2.Size.Height));
						}
					}
					control.Size = new Size(control.Size.Width, num * (this.iDG_show_max + 1));
					// Fill weights are reapplied after the resize, then the grid is reloaded again
					// to match its final height.
					this.DG_proportion();
					this.uC_dataGridView1.Reload();
				}
				else
				{
					UI_info uI_info2 = (UI_info)control.Tag;
					control.Location = Public_Function.getReLocation(uI_info2.getLocalPoint());
					control.Size = Public_Function.getReSize(uI_info2.getSize());
					control.Font = Public_Function.getReFont(uI_info2.getFont());
				}
			}
			// Scaling can shrink the scroll bar, so its width is kept at 15 or more.
			if (this.uC_ScrollBar1.Size.Width < 15)
			{
				this.uC_ScrollBar1.Size = new Size(15, this.uC_ScrollBar1.Size.Height);
			}
			// Same slider formula as ShowData: with a 516-pixel bar and 25 rows, the surplus is 15
			// and the slider is 516 / 15 = 34 high.
			if (this.uC_dataGridView1.dataGridView1.Rows.Count > this.iDG_show_max)
			{
				this.uC_ScrollBar1.SliderHeight = this.uC_ScrollBar1.Height / (this.uC_dataGridView1.dataGridView1.Rows.Count - this.iDG_show_max);
			}
			this.uC_ScrollBar1.Location = new Point(this.uC_dataGridView1.Location.X + this.uC_dataGridView1.Size.Width + Public_Function.getReSizeLength(5), this.uC_ScrollBar1.Location.Y);
		}

		/// <summary>
		/// Column widths share the grid width by weight. The ten visible columns sum to 109, so on
		/// a 1090-pixel grid the marker column gets about 160 and the note column about 30. Column
		/// 10 is hidden and takes no width.
		/// </summary>
		private void DG_proportion()
		{
			this.uC_dataGridView1.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.uC_dataGridView1.dataGridView1.Columns[0].FillWeight = 3f;
			this.uC_dataGridView1.dataGridView1.Columns[1].FillWeight = 13f;
			this.uC_dataGridView1.dataGridView1.Columns[2].FillWeight = 13f;
			this.uC_dataGridView1.dataGridView1.Columns[3].FillWeight = 13f;
			this.uC_dataGridView1.dataGridView1.Columns[4].FillWeight = 7f;
			this.uC_dataGridView1.dataGridView1.Columns[5].FillWeight = 9f;
			this.uC_dataGridView1.dataGridView1.Columns[6].FillWeight = 13f;
			this.uC_dataGridView1.dataGridView1.Columns[7].FillWeight = 9f;
			this.uC_dataGridView1.dataGridView1.Columns[8].FillWeight = 13f;
			this.uC_dataGridView1.dataGridView1.Columns[9].FillWeight = 16f;
		}

		/// <summary>
		/// Disposes the component container when disposing, before the base class cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the grid and scroll bar with fixed starting sizes and positions and hooks the
		/// scroll bar's ValueChanged. init later replaces the grid's columns and styles, and
		/// reloadSize rescales these numbers.
		/// </summary>
		private void InitializeComponent()
		{
			this.uC_ScrollBar1 = new H_ScrollBar();
			this.uC_dataGridView1 = new H_dataGridView();
			base.SuspendLayout();
			this.uC_ScrollBar1.BottomColor = Color.FromArgb(62, 62, 66);
			this.uC_ScrollBar1.Location = new Point(1481, 8);
			this.uC_ScrollBar1.MouseDownSliderColor = Color.FromArgb(239, 235, 239);
			this.uC_ScrollBar1.MouseOverSliderColor = Color.FromArgb(158, 158, 158);
			this.uC_ScrollBar1.Name = "uC_ScrollBar1";
			this.uC_ScrollBar1.Size = new Size(20, 516);
			this.uC_ScrollBar1.SliderColor = Color.FromArgb(104, 104, 104);
			this.uC_ScrollBar1.SliderHeight = 100;
			this.uC_ScrollBar1.SliderWidthPercent = 0.5;
			this.uC_ScrollBar1.SmallChange = 1;
			this.uC_ScrollBar1.TabIndex = 1;
			this.uC_ScrollBar1.Value = 0;
			this.uC_ScrollBar1.ValueChanged += this.uC_ScrollBar1_ValueChanged;
			this.uC_dataGridView1.BackColor = Color.White;
			this.uC_dataGridView1.BackgroundImageLayout = ImageLayout.None;
			this.uC_dataGridView1.Location = new Point(3, 2);
			this.uC_dataGridView1.Margin = new Padding(0);
			this.uC_dataGridView1.Name = "uC_dataGridView1";
			this.uC_dataGridView1.Size = new Size(1477, 526);
			this.uC_dataGridView1.TabIndex = 0;
			this.uC_dataGridView1.TabStop = false;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.BackColor = Color.White;
			base.Controls.Add(this.uC_ScrollBar1);
			base.Controls.Add(this.uC_dataGridView1);
			base.Font = new Font("Helvetica LT Std", 8.999999f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Name = "L_LogList";
			base.Size = new Size(1500, 532);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Signature of editLog: receives the record of the double-clicked row.
		/// </summary>
		internal delegate void EditPage_Event(L_Logbook.Log_Records data);

		/// <summary>
		/// Signature of Filter; it carries no data.
		/// </summary>
		internal delegate void Filter_Event();

		/// <summary>
		/// Matches ShowData so it can be passed to Invoke when ShowData is called from another
		/// thread.
		/// </summary>
		private delegate void Invoke_1(List<L_Logbook.Log_Records> _stMRecord);
	}
}
