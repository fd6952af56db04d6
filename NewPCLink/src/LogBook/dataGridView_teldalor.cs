/*
 * Defines a grid column whose cells show Bitmap images with every border hidden. The column uses
 * the custom image cell as its template, and each cell starts with a 1x1 bitmap and normal layout.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NewPCLink.LogBook
{
    public class dataGridView_teldalor:DataGridViewColumn
    {
          public dataGridView_teldalor():base()
          {
             this.CellTemplate = new MyCustomCell();
             // Set on the template so cells cloned for this column expect Bitmap values.
             this.CellTemplate.ValueType= typeof(Bitmap);
         }
        
    }
    public class MyCustomCell : DataGridViewImageCell
    {
        /// <summary>
        /// Defaults to treating the value as a Bitmap rather than an Icon.
        /// </summary>
        public MyCustomCell():this(false)
        {
          
        }
        public MyCustomCell(bool valueIsIcon)
        {
            this.ImageLayout = DataGridViewImageCellLayout.Normal;
              // Gives each new cell an image before any data is assigned.
              this.Value=new Bitmap(1,1);

            ValueIsIcon = valueIsIcon;
        }
        public override DataGridViewAdvancedBorderStyle AdjustCellBorderStyle(DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStyleInput, DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStylePlaceHolder, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool firstVisibleColumn, bool firstVisibleRow)
{
    // All cell borders will be hidden.
    dataGridViewAdvancedBorderStylePlaceHolder.All = DataGridViewAdvancedCellBorderStyle.None;
    return dataGridViewAdvancedBorderStylePlaceHolder;
}
    }
}
