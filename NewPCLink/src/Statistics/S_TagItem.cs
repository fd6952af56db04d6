/*
 * A toggleable image tile for one statistics tag. The constructor stores the tag kind and its
 * starting state, builds the designer's picture box, then sizes and places that box according to
 * which group the tag belongs to. setImg picks the active or inactive background image for the
 * current tag. Both the Active setter and a click on the picture call it, so the image follows the
 * state. A click also flips the state and raises TagChange, while setting Active from code changes
 * the image silently. reloadSize rescales child controls from the UI_info that initUI stores in
 * the picture box's Tag.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using NewPCLink.General;
using static NewPCLink.General.SoftwareDefined;
using NewPCLink.Properties;

#endregion

namespace NewPCLink.Statistics
{
    public partial class S_TagItem : UserControl
    {
        /// <summary>
        /// Receives the tag kind and the state it has just switched to.
        /// </summary>
        public delegate void DelegateTagChange(TagItemEnum TagType, bool isActive);

        /// <summary>
        /// Raised only from the picture box click handler, never when Active is assigned from code.
        /// </summary>
        public event DelegateTagChange TagChange;

        private bool _Active;
        private TagItemEnum _Tag;

        public bool Active
        {
            get { return _Active; }
            set
            {
                // Comparing first avoids reloading the same image when the state does not change.
                if (_Active != value)
                {
                    _Active = value;
                    setImg();
                }
            }
        }

        public S_TagItem(TagItemEnum mTag, bool mActive)
        {
            _Tag = mTag;
            // Written to the field rather than the property, because the setter calls setImg and
            // pb_Img does not exist until InitializeComponent runs.
            _Active = mActive;
            InitializeComponent();
            // Must follow InitializeComponent, since it reconfigures the picture box that the
            // designer code creates.
            initUI();
        }

        private void initUI()
        {
            switch (_Tag)
            {
                case TagItemEnum.Gen:
                case TagItemEnum.AC:
                case TagItemEnum.PC:
                case TagItemEnum.Exercise:
                case TagItemEnum.BedTime:
                case TagItemEnum.Fasting:
                case TagItemEnum.Carbs:
                case TagItemEnum.Insulin:
                    // For these tags the picture box covers the whole 105 by 57 control, and the
                    // image is stretched to fit it.
                    Size = new Size(105, 57);
                    pb_Img.Location = new Point(0, 0);
                    pb_Img.Size = Size;
                    pb_Img.SizeMode = PictureBoxSizeMode.Normal;
                    pb_Img.BackgroundImageLayout = ImageLayout.Stretch;
                    // The UI_info is built after the final bounds are set, so reloadSize rescales
                    // from this layout rather than the designer's 86 by 50 box at (15, 17).
                    pb_Img.Tag = new UI_info(pb_Img);
                    setImg();
                    break;
                case TagItemEnum.IrtEar:
                case TagItemEnum.IrtGEN:
                case TagItemEnum.IrtChildren:
                case TagItemEnum.IrtSurface:
                case TagItemEnum.IrtRoom:
                    Size = new Size(105, 57);
                    // The image is loaded first so that its own pixel size can set the picture box
                    // size, and the box is then centred in the control. For example, a 65 by 37
                    // image gives W = (105 - 65) / 2 = 20 and H = (57 - 37) / 2 = 10. Integer
                    // division drops the half pixel when the difference is odd.
                    setImg();
                    pb_Img.Size = pb_Img.BackgroundImage.Size;
                    var W = (Size.Width - pb_Img.Size.Width)/2;
                    var H = (Size.Height - pb_Img.Size.Height)/2;
                    pb_Img.Location = new Point(W, H);
                    pb_Img.SizeMode = PictureBoxSizeMode.Normal;
                    pb_Img.BackgroundImageLayout = ImageLayout.Stretch;
                    pb_Img.Tag = new UI_info(pb_Img);
                    setImg();
                    break;
            }
        }

        private void setImg()
        {
            // A tag value that matches none of these cases leaves the current background image
            // unchanged.
            switch (_Tag)
            {
                case TagItemEnum.Gen:
                    if (_Active)
                        pb_Img.BackgroundImage = Resources.S_Gen_Active;
                    else
                        pb_Img.BackgroundImage = Resources.S_Gen;
                    break;
                case TagItemEnum.AC:

                    if (_Active)
                        pb_Img.BackgroundImage = Resources.S_AC_Active;
                    else
                        pb_Img.BackgroundImage = Resources.S_AC;
                    break;
                case TagItemEnum.PC:
                    if (_Active)
                        pb_Img.BackgroundImage = Resources.S_PC_Active;
                    else
                        pb_Img.BackgroundImage = Resources.S_PC;
                    break;
                case TagItemEnum.Exercise:
                    if (_Active)
                        pb_Img.BackgroundImage = Resources.S_Exercise_Active;
                    else
                        pb_Img.BackgroundImage = Resources.S_Exercise;
                    break;
                case TagItemEnum.BedTime:
                    if (_Active)
                        pb_Img.BackgroundImage = Resources.S_BedTime_Active;
                    else
                        pb_Img.BackgroundImage = Resources.S_BedTime;
                    break;
                case TagItemEnum.Fasting:
                    if (_Active)
                        pb_Img.BackgroundImage = Resources.S_Fasting_Active;
                    else
                        pb_Img.BackgroundImage = Resources.S_Fasting;
                    break;
                case TagItemEnum.Carbs:
                    if (_Active)
                        pb_Img.BackgroundImage = Resources.S_CarbsF_Active;
                    else
                        pb_Img.BackgroundImage = Resources.S_CarbsF;
                    break;
                case TagItemEnum.Insulin:
                    if (_Active)
                        pb_Img.BackgroundImage = Resources.S_Insulin_Active;
                    else
                        pb_Img.BackgroundImage = Resources.S_Insulin;
                    break;
                case TagItemEnum.IrtEar:
                    if (_Active)
                        pb_Img.BackgroundImage = Resources.S_Ear_BT_C;
                    else
                        pb_Img.BackgroundImage = Resources.S_Ear_BT;
                    break;
                case TagItemEnum.IrtGEN:
                    if (_Active)
                        pb_Img.BackgroundImage = Resources.S_Adults_BT_C;
                    else
                        pb_Img.BackgroundImage = Resources.S_Adults_BT;
                    break;
                case TagItemEnum.IrtChildren:
                    if (_Active)
                        pb_Img.BackgroundImage = Resources.S_Baby_BT_C;
                    else
                        pb_Img.BackgroundImage = Resources.S_Baby_BT;
                    break;
                case TagItemEnum.IrtSurface:
                    if (_Active)
                        pb_Img.BackgroundImage = Resources.S_Surface_BT_C;
                    else
                        pb_Img.BackgroundImage = Resources.S_Surface_BT;
                    break;
                case TagItemEnum.IrtRoom:
                    if (_Active)
                        pb_Img.BackgroundImage = Resources.S_Room_BT_C;
                    else
                        pb_Img.BackgroundImage = Resources.S_Room_BT;
                    break;
            }
        }

        private void pb_Img_Click(object sender, EventArgs e)
        {
            // The state is flipped before the image update and the event, so both of them see the
            // new state.
            _Active = !_Active;
            setImg();
            TagChange(_Tag, _Active);
        }

        internal void reloadSize()
        {
            foreach (Control c in Controls)
            {
                // Each child must carry a UI_info in its Tag, because the cast is not checked.
                var O = (UI_info)c.Tag;
                // Location, size and font are computed again from the values stored in UI_info,
                // not from the control's current values.
                c.Location = Public_Function.getReLocation(O.getLocalPoint());
                c.Size = Public_Function.getReSize(O.getSize());
                c.Font = Public_Function.getReFont(O.getFont());
            }
        }
    }
}
