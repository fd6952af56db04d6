/*
 * Builds a square 91 by 91 tab tile that shows one icon, chosen by the TabEnum value given to its
 * constructor. The constructor fixes the tile's position, size and white background, sets the
 * icon, and then records the starting sizes in the Tag of both the control and its picture box.
 * reloadSize later reads those Tags to rescale both, so it depends on the constructor having run
 * saveUISize first.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NewPCLink.LogBook
{
    public partial class L_NewLog_P_Tab : UserControl
    {
        public enum TabEnum
        {
            Food,
            Exercise,
            Medication,
            Injection,
            HbA1c
        }

        private TabEnum _tab;

        public L_NewLog_P_Tab(TabEnum T_Tab)
        {
            InitializeComponent();
            _tab = T_Tab;            
            pb_Imgchange.Location = new Point(0, 0);
            this.Size = new Size(91, 91);
            this.BackColor = General.SoftwareDefined.color_white;
            changepb();
            // This runs after the size is set to 91 by 91, so that size is what gets stored as the
            // base for later rescaling.
            saveUISize();
        }

        private void changepb()
        {
            switch (_tab)
            {
                case TabEnum.Food:
                    pb_Imgchange.Image = Properties.Resources.L_Food_Icon_E;
                    break;
                case TabEnum.Exercise:
                    pb_Imgchange.Image = Properties.Resources.L_Exercise_Icon_E;
                    break;
                case TabEnum.Medication:
                    pb_Imgchange.Image = Properties.Resources.L_Medication_Icon_E;
                    break;
                case TabEnum.Injection:
                    pb_Imgchange.Image = Properties.Resources.L_Injection_Icon_E;
                    break;
                case TabEnum.HbA1c:
                    pb_Imgchange.Image = Properties.Resources.L_HbA1c_Icon_E;
                    break;               
                // Any other value leaves the picture box with no image, since the designer sets
                // none.
                default:
                    break;
            }
        }

        private void saveUISize()
        {
            this.Tag = new General.UI_info(this);
            pb_Imgchange.Tag = new General.UI_info(pb_Imgchange);
        }


        internal void reloadSize()
        {
            this.Size = General.Public_Function.getReSize(((General.UI_info)(this.Tag)).getSize());
            // Stretching makes the icon fill the rescaled box instead of keeping its own pixel
            // size.
            pb_Imgchange.SizeMode = PictureBoxSizeMode.StretchImage;
            pb_Imgchange.BackgroundImageLayout = ImageLayout.Stretch;
            pb_Imgchange.Size = General.Public_Function.getReSize(((General.UI_info)(pb_Imgchange.Tag)).getSize());
        }
    }
}
