/*
 * Shows a side bar image whose variant depends on how many of three feature settings are on, and
 * sizes the control to match that image. The constructor first records the natural pixel size of
 * each of the four variants with saveSize, then load picks the current variant through changeImage
 * and sizes the control to it. load and changeImage store UI_info objects in the Tag properties
 * that reloadSize reads, so reloadSize needs load to have run first. getSize applies one of the
 * recorded sizes to the control.
 */
using NewPCLink.General;
using NewPCLink.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.Setting
{
    public partial class ST_Bar : UserControl
    {
        /// <summary>
        /// Item counts paired with the recorded variant sizes; each value equals its name.
        /// </summary>
        public enum eBarItemCount
        {
            three = 3,
            four = 4,
            five = 5,
            six =6,
        }


        /// <summary>
        /// Natural image sizes captured once by saveSize and read only by getSize.
        /// </summary>
        Size sSave_six;
        Size sSave_five;
        Size sSave_four;
        Size sSave_three;
        

        public ST_Bar()
        {
            InitializeComponent();

            saveSize();
            load();
        }

        internal void load()
        {
            changeImage();

            this.Size = new Size(pb_filter.Size.Width, pb_filter.Size.Height);
            this.Tag = new UI_info(this);
        }

         

        internal void changeImage()
        {
            bool[] bStatus = new bool[] {
                Settings.Default.ActiveBolus,
                Settings.Default.ActiveImport,
                Settings.Default.ActiveCloud
                            };

            

            // Counts the enabled settings; for example Bolus and Cloud on with Import off gives 2,
            // which selects ST_Left_bar.
            int iCount = 0;
            for (int i = 0; i < bStatus.Length; i++)
            {
                if (bStatus[i] == true) iCount++;
            }

            if (iCount == 3)
            {
                pb_filter.BackgroundImage = Resources.ST_Left_Six;
            }
            else if (iCount == 2)
            {
                pb_filter.BackgroundImage = Resources.ST_Left_bar;
            }
            else if (iCount == 1)
            {
                pb_filter.BackgroundImage = Resources.ST_Left_4;
            }
            else
            {
                pb_filter.BackgroundImage = Resources.ST_Left_3;
            }

            // The box takes the image's own pixel size, and a new UI_info is then built from it,
            // so reloadSize scales from this size.
            pb_filter.Size = new Size(pb_filter.BackgroundImage.Size.Width, pb_filter.BackgroundImage.Size.Height);
            pb_filter.SizeMode = PictureBoxSizeMode.StretchImage;
            pb_filter.BackgroundImageLayout = ImageLayout.Stretch;
            pb_filter.Tag = new UI_info(pb_filter);

        }

        internal void reloadSize()
        {
            // Both Tag values come from load and changeImage; before they are set, the Tag is null
            // and this line throws.
            this.Size = Public_Function.getReSize(((UI_info)this.Tag).getSize());
            pb_filter.Size = Public_Function.getReSize(((UI_info)pb_filter.Tag).getSize());
        }

        internal void saveSize()
        {
            // Each step loads one variant and reads its size; the box is left on ST_Left_3 until
            // load replaces it.
            pb_filter.BackgroundImage = Resources.ST_Left_Six;

            pb_filter.Size = new Size(pb_filter.BackgroundImage.Size.Width, pb_filter.BackgroundImage.Size.Height);

            sSave_six = pb_filter.Size;

            pb_filter.BackgroundImage = Resources.ST_Left_bar;

            pb_filter.Size = new Size(pb_filter.BackgroundImage.Size.Width, pb_filter.BackgroundImage.Size.Height);

            sSave_five = pb_filter.Size;


            pb_filter.BackgroundImage = Resources.ST_Left_4;

            pb_filter.Size = new Size(pb_filter.BackgroundImage.Size.Width, pb_filter.BackgroundImage.Size.Height);

            sSave_four = pb_filter.Size;

            pb_filter.BackgroundImage = Resources.ST_Left_3;

            pb_filter.Size = new Size(pb_filter.BackgroundImage.Size.Width, pb_filter.BackgroundImage.Size.Height);

            sSave_three = pb_filter.Size;
        }

        internal Size getSize(eBarItemCount eCount)
        {
            // Sets this control's Size as a side effect; a value outside the four cases leaves
            // Size unchanged and returns it.
            switch (eCount)
            {
                case eBarItemCount.three:

                    this.Size = sSave_three;

                    break;
                case eBarItemCount.four:
                    this.Size = sSave_four;
                    break;
                case eBarItemCount.five:

                    this.Size = sSave_five;
                    break;
                case eBarItemCount.six:

                    this.Size = sSave_six;
                    break;
            }


            return this.Size;
        }
    }
}
