/*
 * Shows a DataGridView with a background made of a color fill plus an image, and custom cell
 * painting that depends on a mode set through setType. PaintBackground fills an image-sized
 * rectangle with BackgroundColor and then draws the image stored by setBackgroundImage.
 * OnCellPainting adds a filter icon to one header cell in log-list mode. In statistic-table mode
 * it frames the column chosen by setMPIndex with gray lines, so setType and setMPIndex should be
 * called before the grid paints.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NewPCLink.General
{
    public class G_DataGView_background : DataGridView
    {
        public enum UI_Type { H_DownloadList, H_Msg, L_LogList, S_StatisticTable }
        /// <summary>
        /// Selects which custom cell painting OnCellPainting applies; the default H_DownloadList
        /// matches neither branch, so cells paint normally.
        /// </summary>
        UI_Type _Type = UI_Type.H_DownloadList;
        /// <summary>
        /// Column index framed in S_StatisticTable mode; with the default 0 the first column is
        /// framed.
        /// </summary>
        int _MPIdx = 0;
        internal void setType(UI_Type v)
        {
            _Type = v;
        }

        internal void setMPIndex(int idx)
        {
            _MPIdx = idx;
        }

        /// <summary>
        /// Without a background image nothing is drawn here, and the base background painting is
        /// not called either.
        /// </summary>
        protected override void PaintBackground(Graphics graphics, Rectangle clipBounds, Rectangle gridBounds)
        {
            if (this.BackgroundImage != null)
            {
                // The fill comes first, so BackgroundColor shows beneath any transparent pixels of
                // the image drawn next.
                OnDraw(graphics);
                graphics.DrawImageUnscaledAndClipped(this.BackgroundImage, gridBounds);
            }
        }

        private void OnDraw(Graphics graphics)
        {
            using (SolidBrush sb = new SolidBrush(this.BackgroundColor))
            {
                Rectangle Rect = new Rectangle(
                    0, 0, this.BackgroundImage.Size.Width, this.BackgroundImage.Size.Height);
                graphics.FillRectangle(sb, Rect);
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            
            if (_Type == UI_Type.L_LogList && (e.ColumnIndex == 3 && e.RowIndex == -1))
                {
                    // The icon sits 32 scaled units left of the header cell's right edge. Its y is
                    // a fixed scaled offset from the top of the control rather than from the cell,
                    // which matches because the header row is at the top.
                    int x = e.CellBounds.Left + e.CellBounds.Width - Public_Function.getReSizeLength(32);
                    int y = Public_Function.getReSizeLength(17);
                    //背景
                    e.PaintBackground(e.CellBounds, false);

                    //顯示原本的正常內容
                    e.PaintContent(e.CellBounds);

                    //顯示圖片在右邊
                    e.Graphics.DrawImage(Properties.Resources.L_Filter,x,y, Public_Function.getReSizeLength(15), Public_Function.getReSizeLength(15));

                    //防止再次畫出文字的指令
                    e.Handled = true;

                }


                // Every cell of column _MPIdx gets gray side lines, including the header cell at
                // RowIndex -1; rows 0 and 8 also get a top or bottom line, so the column appears
                // outlined.
                if (_Type == UI_Type.S_StatisticTable && (e.ColumnIndex == _MPIdx))
                {
                    
                    //畫該格背景
                    e.PaintBackground(e.CellBounds, false);

                    //畫該格字
                    e.PaintContent(e.CellBounds);

                    //抓取該格的尺寸
                    Rectangle rect = e.CellBounds;

                    //畫該格的框線
                    using (Pen p = new Pen(Color.Gray, 3f))
                    {
                        //畫左邊  
                        e.Graphics.DrawLine(p, rect.Left, rect.Top, rect.Left, rect.Bottom);
                        
                        // When _MPIdx is 7, the right line is drawn 15 pixels in from the cell's
                        // right edge instead of 1.
                        if (_MPIdx == 7)
                            e.Graphics.DrawLine(p, rect.Right - 15, rect.Top, rect.Right - 15, rect.Bottom);
                        else
                            e.Graphics.DrawLine(p, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom);
                    }

                    //畫該格的框線
                    using (Pen p = new Pen(Color.Gray, 4f))
                    {

                        // Other rows get no horizontal line; the one-pixel inward offset keeps
                        // most of the 4-pixel pen inside the cell.
                        switch (e.RowIndex)
                        {
                            case 0:
                                //畫上面
                                e.Graphics.DrawLine(p, rect.Left, rect.Top+1, rect.Right, rect.Top + 1);
                                break;
                            case 8:
                                //畫下面
                                e.Graphics.DrawLine(p, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom -1);
                                break;


                        }

                    }






                    //防止再次畫出文字的指令
                    e.Handled = true;
                }
                
            }


        /// <summary>
        /// Copies the bitmap, scales the copy with Public_Function.ScaleImage to the control's size
        /// at the time of the call, and stores the result as the background.
        /// </summary>
        internal void setBackgroundImage(Bitmap dgv_L_Loglist)
        {
            Bitmap combinedImage = new Bitmap(dgv_L_Loglist);
            
            Image resized = Public_Function.ScaleImage(combinedImage, this.Size);
            this.BackgroundImage = resized;
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }

    }
}
