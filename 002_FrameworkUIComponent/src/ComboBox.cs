/*
 * Draws a skinned drop-down picker whose face is stitched from left, middle, right and arrow
 * bitmaps picked by the current mouse and enabled state. Mouse and enable events move the control
 * between NORMAL, HOVER, PRESSED and DISABLED through ComboBoxCurrentState. That setter picks the
 * bitmap set and recomputes the rectangles OnPaint draws. Items live in a ComboBoxItemCollection
 * that edits selectedIndex directly when items shift. Clicking or setting DroppedDown opens a
 * ComboBoxDropDownForm whose selection is copied back and re-raised. Painting draws the
 * background, then up to two 16x16 item images and the selected text left of the arrow.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Framework.UIComponent.Utility;

#endregion

namespace Framework.UIComponent
{
    [ToolboxBitmap(typeof(System.Windows.Forms.ComboBox))]
    public class ComboBox : UserControl
    {
        /// <summary>
        /// Read by ChooseBGMap and drawText; change it only through ComboBoxCurrentState so the
        /// bitmaps and rectangles follow.
        /// </summary>
        private Common.ControlStateEnum currentState = Common.ControlStateEnum.NORMAL;

        /// <summary>
        /// These arrays are static, so every ComboBox instance shares one set of pre-rendered
        /// bitmaps per state, each built on first use.
        /// </summary>
        private static Bitmap[] normalImages;
        private static Bitmap[] hoveredImages = null;
        private static Bitmap[] pressedImages = null;
        private static Bitmap[] disabledImages = null;

        /// <summary>
        /// Color.Empty marks "not chosen yet"; the matching properties replace it with a skin or
        /// common default the first time they are read.
        /// </summary>
        private Color _disabledTextColor = Color.Empty;
        private Color selectedBackColor = Color.Empty;
        #region private enum

        /// <summary>
        /// Indices into each four-slot bitmap array; Count is the array length, not a section.
        /// </summary>
        private enum BGSectionsEnum
        {
            Left = 0,
            Middle = 1,
            Right = 2,
            Arrow = 3,
            Count = 4
        }

        #endregion

        #region Component Design

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private Container components;

        #endregion
        
        #region member

        /// <summary>
        /// The only height the control keeps: OnSizeChanged resets any other height to this value.
        /// </summary>
        private int imageHight = 25;
        /// <summary>
        /// Gap in pixels between the arrow bitmap and the right edge; also removed from the text
        /// area in drawBG.
        /// </summary>
        private int arrowBtnMargin = 6;
        private int textMargin = 3;
        /// <summary>
        /// Pixels cut from the bottom of the text area before the text margin is applied.
        /// </summary>
        private int bottomShadowHeight = 4;

        private int maxDropDownItems = 8;
        private int imageCount = 0;

        /// <summary>
        /// Internal so ComboBoxItemCollection can shift or clear it without going through
        /// SelectedIndex, which means no range check and no event.
        /// </summary>
        internal int selectedIndex = -1;

        /// <summary>
        /// The open or last opened drop-down; it may be disposed, so callers check IsDisposed
        /// before using it.
        /// </summary>
        private ComboBoxDropDownForm frm;
        private ComboBoxItemCollection itemsCollection;

        private Bitmap bgLeftBmp = null;
        private Bitmap bgMiddleBmp = null;
        private Bitmap bgRightBmp = null;
        private Bitmap arrowBmp = null;

        /// <summary>
        /// Source rectangles: the part of each current bitmap to copy, set in ChooseBGMap.
        /// </summary>
        private Rectangle srcRectLeft = Rectangle.Empty;
        private Rectangle srcRectRight = Rectangle.Empty;
        private Rectangle srcRectMiddle = Rectangle.Empty;
        private Rectangle srcRectArrow = Rectangle.Empty;

        /// <summary>
        /// Destination rectangles in client coordinates, set in CalculateComboBoxRect from the
        /// bitmap widths and the client size.
        /// </summary>
        private Rectangle destRectLeft = Rectangle.Empty;
        private Rectangle destRectRight = Rectangle.Empty;
        private Rectangle destRectMiddle = Rectangle.Empty;
        private Rectangle destRectArrow = Rectangle.Empty;

        /// <summary>
        /// Shift applied to the text rectangle while pressed; the constructor sets it to (0,0), so
        /// pressed text does not move unless this changes.
        /// </summary>
        private Point posOffset;

        #region image related

        /// <summary>
        /// Builds the four normal-state bitmaps on first access and returns the cached array
        /// afterwards.
        /// </summary>
        private static Bitmap[] NormalImages
        {
            get
            {
                if (normalImages == null)
                {
                    normalImages = new Bitmap[(int)BGSectionsEnum.Count];

                    if (normalImages != null)
                    {
                        normalImages[(int)BGSectionsEnum.Left] = Drawing.preRender(ComboBoxRes.Combox_N_L);
                        normalImages[(int)BGSectionsEnum.Middle] = Drawing.preRender(ComboBoxRes.Combox_N_M);
                        normalImages[(int)BGSectionsEnum.Right] = Drawing.preRender(ComboBoxRes.Combox_N_R);
                        normalImages[(int)BGSectionsEnum.Arrow] = Drawing.preRender(ComboBoxRes.Combox_Arrow_N);
                    }
                }

                return normalImages;
            }
        }

        /// <summary>
        /// The skin is read only when the array is first built, so a later change of
        /// Common.SkinStyle does not change the hover bitmaps already cached.
        /// </summary>
        private static Bitmap[] HoveredImages
        {
            get
            {
                if (hoveredImages == null)
                {
                    hoveredImages = new Bitmap[(int)BGSectionsEnum.Count];
                    if (hoveredImages != null)
                    {
                        if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        {
                            hoveredImages[(int)BGSectionsEnum.Left] = Drawing.preRender(ComboBoxRes.Combox_H_L);
                            hoveredImages[(int)BGSectionsEnum.Middle] = Drawing.preRender(ComboBoxRes.Combox_H_M);
                            hoveredImages[(int)BGSectionsEnum.Right] = Drawing.preRender(ComboBoxRes.Combox_H_R);
                            hoveredImages[(int)BGSectionsEnum.Arrow] = Drawing.preRender(ComboBoxRes.Combox_Arrow_H);
                        }
                        else
                        {
                            hoveredImages[(int)BGSectionsEnum.Left] = Drawing.preRender(ComboBoxRes.Combox_H_L1);
                            hoveredImages[(int)BGSectionsEnum.Middle] = Drawing.preRender(ComboBoxRes.Combox_H_M1);
                            hoveredImages[(int)BGSectionsEnum.Right] = Drawing.preRender(ComboBoxRes.Combox_H_R1);
                            hoveredImages[(int)BGSectionsEnum.Arrow] = Drawing.preRender(ComboBoxRes.Combox_Arrow_H1);
                        }
                    }
                }

                return hoveredImages;
            }
        }

        /// <summary>
        /// Same lazy, skin-dependent build as HoveredImages, for the pressed state.
        /// </summary>
        private static Bitmap[] PressedImages
        {
            get
            {
                if (pressedImages == null)
                {
                    pressedImages = new Bitmap[(int)BGSectionsEnum.Count];
                    if (pressedImages != null)
                    {
                        if (Common.SkinStyle != Common.SkinEnum.Consumer)
                        {
                            pressedImages[(int)BGSectionsEnum.Left] = Drawing.preRender(ComboBoxRes.Combox_P_L);
                            pressedImages[(int)BGSectionsEnum.Middle] = Drawing.preRender(ComboBoxRes.Combox_P_M);
                            pressedImages[(int)BGSectionsEnum.Right] = Drawing.preRender(ComboBoxRes.Combox_P_R);
                            pressedImages[(int)BGSectionsEnum.Arrow] = Drawing.preRender(ComboBoxRes.Combox_Arrow_P);
                        }
                        else
                        {
                            pressedImages[(int)BGSectionsEnum.Left] = Drawing.preRender(ComboBoxRes.Combox_P_L1);
                            pressedImages[(int)BGSectionsEnum.Middle] = Drawing.preRender(ComboBoxRes.Combox_P_M1);
                            pressedImages[(int)BGSectionsEnum.Right] = Drawing.preRender(ComboBoxRes.Combox_P_R1);
                            pressedImages[(int)BGSectionsEnum.Arrow] = Drawing.preRender(ComboBoxRes.Combox_Arrow_P1);
                        }
                    }
                }

                return pressedImages;
            }
        }

        /// <summary>
        /// Unlike hover and pressed, the disabled set does not depend on the skin.
        /// </summary>
        private static Bitmap[] DisabledImages
        {
            get
            {
                if (disabledImages == null)
                {
                    disabledImages = new Bitmap[(int)BGSectionsEnum.Count];
                    if (disabledImages != null)
                    {
                        disabledImages[(int)BGSectionsEnum.Left] = Drawing.preRender(ComboBoxRes.Combox_D_L);
                        disabledImages[(int)BGSectionsEnum.Middle] = Drawing.preRender(ComboBoxRes.Combox_D_M);
                        disabledImages[(int)BGSectionsEnum.Right] = Drawing.preRender(ComboBoxRes.Combox_D_R);
                        disabledImages[(int)BGSectionsEnum.Arrow] = Drawing.preRender(ComboBoxRes.Combox_Arrow_D);
                    }
                }

                return disabledImages;
            }
        }

        #endregion

        #endregion

        #region API

        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Values above 2 are clamped to 2; lower values are stored as given and feed the text
        /// offset in drawText.
        /// </summary>
        [Category("AlririoEmpowering"), Description("Number of images to display, maximum = 2")]
        public int ImageCount
        {
            get { return imageCount; }
            set
            {
                if (value > 2)
                    value = 2;//Do not allow more than two images

                imageCount = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Reads true only in the HOVER state; writes are ignored while disabled and otherwise
        /// switch between HOVER and NORMAL.
        /// </summary>
        public Boolean MouseEntered
        {
            get { return currentState == Common.ControlStateEnum.HOVER ? true : false; }
            set
            {
                if (Enabled == true)
                {
                    if (value == true)
                    {
                        ComboBoxCurrentState = Common.ControlStateEnum.HOVER;
                    }
                    else
                    {
                        ComboBoxCurrentState = Common.ControlStateEnum.NORMAL;
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// True only while a drop-down form exists, is not disposed and is visible.
        /// </summary>
        public Boolean DroppedDown
        {
            get
            {
                if (frm == null || frm.IsDisposed)
                {
                    return false;
                }
                else
                {
                    if (frm.Visible == false)
                    {
                        return false;
                    }
                    else
                        return true;
                }
            }
            // False closes a live form. True opens a new one only when none is live, so repeated
            // true does not stack forms.
            set
            {
                if (value == false)
                {
                    if (!(frm == null || frm.IsDisposed))
                    {
                        frm.Close();
                    }
                }
                else
                {
                    if (frm == null || frm.IsDisposed)
                    {
                        frm = new ComboBoxDropDownForm();
                        frm.Owner = FindForm();
                        frm.SelectedIndexChanged += frm_SelectedIndexChanged;

                        // Two pixels above the bottom edge in screen coordinates, so the list's
                        // top overlaps the control's bottom row.
                        Point pt = PointToScreen(new Point(0, this.Height - 2));
                        frm.Location = pt;
                        frm.Width = this.Width;
                        frm.SelectedIndex = this.selectedIndex;
                        frm.SelectedBackColor = SelectedBackColor;
                        // A clone of the font, not the shared instance.
                        frm.Font = (Font)Font.Clone();
                        frm.Tag = this.FindForm();

                        // Height is passed so the form can size or place its rows relative to the
                        // control.
                        frm.Show(itemsCollection, this.imageCount, this.maxDropDownItems, Height);
                    }
                }
            }
        }

        /// <summary>
        /// Valid range is -1 (nothing selected) to Count-1; with an empty list only -1 is accepted.
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value > itemsCollection.Count - 1 || value < -1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // Setting the current value again does nothing: no repaint and no event.
                if (selectedIndex != value)
                {
                    selectedIndex = value;
                    Invalidate();

                    // Keeps an open or closed drop-down form in step with the new index.
                    if (frm != null)
                    {
                        frm.SelectedIndex = value;
                    }

                    if (SelectedIndexChanged != null)
                    {
                        SelectedIndexChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Highlight colour passed to the drop-down; on first read an unset value becomes one of
        /// two fixed RGB colours, chosen by skin.
        /// </summary>
        [Category("AlririoEmpowering")]
        public Color SelectedBackColor
        {
            get
            {
                if (selectedBackColor == Color.Empty)
                {
                    selectedBackColor = Common.SkinStyle == Common.SkinEnum.Consumer
                                            ? Color.FromArgb(164, 218, 121)
                                            : Color.FromArgb(78, 193, 251);
                }
                return selectedBackColor;
            }
            set { selectedBackColor = value; }
        }

        [Category("Behavior")]
        public ComboBoxItemCollection Items
        {
            get { return itemsCollection; }
        }

        /// <summary>
        /// Accepts 1 to 100; anything else throws ArgumentException and keeps the old value.
        /// </summary>
        [Category("Behavior")]
        public int MaxDropDownItems
        {
            get { return maxDropDownItems; }
            set
            {
                if (value <= 0 || value > 100)
                {
                    throw new ArgumentException();
                }

                maxDropDownItems = value;
            }
        }

        /// <summary>
        /// Setting repaints so disabled text picks up the new colour.
        /// </summary>
        [Category("AlririoEmpowering")]
        internal Color DisableTextColor
        {
            get { return disabledTextColor; }
            set
            {
                disabledTextColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Falls back to Common.commonDisabledTextColor while the backing field is Color.Empty, so
        /// assigning Color.Empty restores that default on the next read.
        /// </summary>
        private Color disabledTextColor
        {
            get
            {
                if (_disabledTextColor == Color.Empty)
                {
                    _disabledTextColor = Common.commonDisabledTextColor;
                }

                return _disabledTextColor;
            }
            set { _disabledTextColor = value; }
        }

        [Category("AlririoEmpowering")]
        internal TextRenderingHint TextRendering
        {
            get { return textRenderingHint; }
            set { textRenderingHint = value; }
        }

        /// <summary>
        /// Null when nothing is selected or the index no longer points into the list.
        /// </summary>
        public ImageItem SelectedItem
        {
            get
            {
                if (selectedIndex >= itemsCollection.Count || selectedIndex < 0)
                {
                    return null;
                }

                return (ImageItem)Items[selectedIndex];
            }
        }

        /// <summary>
        /// The setter calls ChooseBGMap, which reads currentState, so the field must be set first.
        /// </summary>
        private Common.ControlStateEnum ComboBoxCurrentState
        {
            get { return currentState; }
            set
            {
                currentState = value;
                ChooseBGMap();
            }
        }

        private TextRenderingHint textRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;

        /// <summary>
        /// Each read overwrites base.ForeColor with the skin's enabled text colour, so a value
        /// given to the setter lasts only until the next read.
        /// </summary>
        public new Color ForeColor
        {
            get
            {
                base.ForeColor = Common.SkinStyle == Common.SkinEnum.Consumer
                                     ? Common.consumerEnabledTextColor
                                     : Common.commercialEnabledTextColor;
                return base.ForeColor;
            }
            set { base.ForeColor = value; }
        }

        #endregion

        #region ctor & init

        /// <summary>
        /// Order matters: the collection must exist before anything reads Items, and the state must
        /// be set before the first paint.
        /// </summary>
        public ComboBox()
        {
            InitializeComponent();

            BackColor = Common.commonBackColor;

            itemsCollection = new ComboBoxItemCollection(this);
            arrowBtnMargin = 6;
            // The field already holds NORMAL; assigning through the property is what loads the
            // bitmaps and computes the rectangles, without which drawBG draws nothing.
            ComboBoxCurrentState = Common.ControlStateEnum.NORMAL;
            posOffset = new Point(0, 0);
            // OnSizeChanged turns the 26 into imageHight, so the control ends up 122x25.
            Size = new Size(122, 26);
            Font = new Font(@"Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point);
            Text = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 304x8 size set here is replaced later in the constructor; at this point no bitmaps
        /// exist, so the size change computes no rectangles.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ComboBox
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Name = "ComboBox";
            Size = new Size(304, 8);
            ResumeLayout(false);
        }
        #endregion

        #region protected override

        /// <summary>
        /// The state is set before base runs, so handlers of EnabledChanged already see the
        /// matching bitmaps.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (Enabled)
            {
                ComboBoxCurrentState = Common.ControlStateEnum.NORMAL;
            }
            else
            {
                ComboBoxCurrentState = Common.ControlStateEnum.DISABLED;
            }
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Each enabled click builds a fresh drop-down form, without the existing-form check or
        /// font clone that the DroppedDown setter does.
        /// </summary>
        protected override void OnClick(EventArgs ea)
        {
            if (Enabled)
            {
                base.OnClick(ea);
                frm = new ComboBoxDropDownForm();
                frm.Owner = FindForm();
                frm.SelectedIndexChanged += frm_SelectedIndexChanged;

                var pt = PointToScreen(new Point(0, Height - 2));
                frm.SuspendLayout();
                frm.Location = pt;
                frm.Width = Width;
                frm.SelectedIndex = selectedIndex;
                frm.SelectedBackColor = SelectedBackColor;
                frm.Tag = FindForm();
                frm.ResumeLayout(false);
                frm.Show(itemsCollection, imageCount, maxDropDownItems, Height);
            }
        }

        /// <summary>
        /// base runs only when enabled, so MouseEnter is not raised while disabled; OnMouseLeave
        /// does the same.
        /// </summary>
        protected override void OnMouseEnter(EventArgs ea)
        {
            if (Enabled)
            {
                ComboBoxCurrentState = Common.ControlStateEnum.HOVER;
                Invalidate();
                base.OnMouseEnter(ea);
            }
        }

        /// <summary>
        /// Only the left button presses the face; other buttons keep the current look.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);

            if (mea.Button == MouseButtons.Left && Enabled)
            {
                ComboBoxCurrentState = Common.ControlStateEnum.PRESSED;
                Invalidate();
            }
        }

        /// <summary>
        /// After a left release the state returns to HOVER if the pointer is still over the
        /// control, else NORMAL; the repaint runs even when disabled.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs mea)
        {
            base.OnMouseUp(mea);
            if (mea.Button == MouseButtons.Left && Enabled)
            {
                if (ClientRectangle.Contains(PointToClient(Control.MousePosition)))
                {
                    ComboBoxCurrentState = Common.ControlStateEnum.HOVER;
                }
                else
                {
                    ComboBoxCurrentState = Common.ControlStateEnum.NORMAL;
                }
            }

            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs ea)
        {
            if (Enabled)
            {
                ComboBoxCurrentState = Common.ControlStateEnum.NORMAL;
                Invalidate();
                base.OnMouseLeave(ea);
            }
        }

        /// <summary>
        /// Assigning Size here raises this method again; the second pass sees the right height and
        /// only recomputes rectangles, so it ends. Example: 122x40 becomes 122x25.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (this.Size.Height != imageHight)
            {
                Size = new Size(Size.Width, imageHight);
            }

            CalculateComboBoxRect();
            Invalidate();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Copies the form's index straight into the field, skipping the range check in
        /// SelectedIndex, then repaints and re-raises the event.
        /// </summary>
        private void frm_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedIndex = ((ComboBoxDropDownForm)sender).SelectedIndex;
            Invalidate();

            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, new EventArgs());
            }
        }

        #endregion

        #region private Function

        /// <summary>
        /// Maps the current state to one of the cached bitmap sets, unknown states using the normal
        /// set, then refreshes the rectangles.
        /// </summary>
        private void ChooseBGMap()
        {
            switch (currentState)
            {
                case Common.ControlStateEnum.NORMAL:
                    bgLeftBmp = NormalImages[(int)BGSectionsEnum.Left];
                    bgRightBmp = NormalImages[(int)BGSectionsEnum.Right];
                    bgMiddleBmp = NormalImages[(int)BGSectionsEnum.Middle];
                    // normalImages was filled by the NormalImages getter three lines above, so the
                    // field is non-null here.
                    arrowBmp = normalImages[(int)BGSectionsEnum.Arrow];
                    break;

                case Common.ControlStateEnum.HOVER:
                    bgLeftBmp = HoveredImages[(int)BGSectionsEnum.Left];
                    bgRightBmp = HoveredImages[(int)BGSectionsEnum.Right];
                    bgMiddleBmp = HoveredImages[(int)BGSectionsEnum.Middle];
                    arrowBmp = HoveredImages[(int)BGSectionsEnum.Arrow];
                    break;

                case Common.ControlStateEnum.PRESSED:
                    bgLeftBmp = PressedImages[(int)BGSectionsEnum.Left];
                    bgRightBmp = PressedImages[(int)BGSectionsEnum.Right];
                    bgMiddleBmp = PressedImages[(int)BGSectionsEnum.Middle];
                    arrowBmp = PressedImages[(int)BGSectionsEnum.Arrow];
                    break;

                case Common.ControlStateEnum.DISABLED:
                    bgLeftBmp = DisabledImages[(int)BGSectionsEnum.Left];
                    bgRightBmp = DisabledImages[(int)BGSectionsEnum.Right];
                    bgMiddleBmp = DisabledImages[(int)BGSectionsEnum.Middle];
                    arrowBmp = DisabledImages[(int)BGSectionsEnum.Arrow];
                    break;

                default:
                    bgLeftBmp = NormalImages[(int)BGSectionsEnum.Left];
                    bgRightBmp = NormalImages[(int)BGSectionsEnum.Right];
                    bgMiddleBmp = NormalImages[(int)BGSectionsEnum.Middle];
                    arrowBmp = NormalImages[(int)BGSectionsEnum.Arrow];
                    break;
            }

            srcRectLeft = new Rectangle(0, 0, bgLeftBmp.Width, bgLeftBmp.Height);
            srcRectRight = new Rectangle(0, 0, bgRightBmp.Width, bgRightBmp.Height);
            // The middle source drops its last pixel column before being stretched across the
            // middle destination.
            srcRectMiddle = new Rectangle(0, 0, bgMiddleBmp.Width - 1, bgMiddleBmp.Height);
            srcRectArrow = new Rectangle(0, 0, arrowBmp.Width, arrowBmp.Height);
            CalculateComboBoxRect();
        }

        /// <summary>
        /// Does nothing until all four bitmaps are set. Example: client width 122 with left width L
        /// and right width R gives a middle that starts at L and is 122-L-R wide.
        /// </summary>
        private void CalculateComboBoxRect()
        {
            if (bgLeftBmp != null && bgRightBmp != null && bgMiddleBmp != null && arrowBmp != null)
            {
                destRectLeft = new Rectangle(0, 0, bgLeftBmp.Width, ClientRectangle.Height);
                destRectRight = new Rectangle(ClientRectangle.Width - bgRightBmp.Width, 0, bgRightBmp.Width,
                                              ClientRectangle.Height);
                destRectMiddle = new Rectangle(bgLeftBmp.Width, 0,
                                               ClientRectangle.Width - bgLeftBmp.Width - bgRightBmp.Width,
                                               ClientRectangle.Height);

                // Arrow x is width minus arrow width minus the 6-pixel margin; y uses integer
                // halves, so an odd leftover puts the extra pixel below the arrow.
                destRectArrow = new Rectangle((ClientRectangle.Width - arrowBmp.Width - arrowBtnMargin),
                                              (ClientRectangle.Height / 2) - (arrowBmp.Height / 2), arrowBmp.Width,
                                              arrowBmp.Height);
            }
        }

        /// <summary>
        /// The caller owns the returned StringFormat and must dispose it. Undefined enum values
        /// throw InvalidEnumArgumentException.
        /// </summary>
        private static StringFormat GetStringFormat(ContentAlignment contentAlignment)
        {
            // Enum.IsDefined rejects any value that is not a single named member, including
            // combined flags.
            if (!Enum.IsDefined(typeof(ContentAlignment), contentAlignment))
            {
                throw new InvalidEnumArgumentException("contentAlignment", (int)contentAlignment,
                                                       typeof(ContentAlignment));
            }

            StringFormat stringFormat = new StringFormat();

            // The vertical part of the alignment sets LineAlignment and the horizontal part sets
            // Alignment.
            switch (contentAlignment)
            {
                case ContentAlignment.MiddleCenter:
                    stringFormat.LineAlignment = StringAlignment.Center;
                    stringFormat.Alignment = StringAlignment.Center;
                    break;

                case ContentAlignment.MiddleLeft:
                    stringFormat.LineAlignment = StringAlignment.Center;
                    stringFormat.Alignment = StringAlignment.Near;
                    break;

                case ContentAlignment.MiddleRight:
                    stringFormat.LineAlignment = StringAlignment.Center;
                    stringFormat.Alignment = StringAlignment.Far;
                    break;

                case ContentAlignment.TopCenter:
                    stringFormat.LineAlignment = StringAlignment.Near;
                    stringFormat.Alignment = StringAlignment.Center;
                    break;

                case ContentAlignment.TopLeft:
                    stringFormat.LineAlignment = StringAlignment.Near;
                    stringFormat.Alignment = StringAlignment.Near;
                    break;

                case ContentAlignment.TopRight:
                    stringFormat.LineAlignment = StringAlignment.Near;
                    stringFormat.Alignment = StringAlignment.Far;
                    break;

                case ContentAlignment.BottomCenter:
                    stringFormat.LineAlignment = StringAlignment.Far;
                    stringFormat.Alignment = StringAlignment.Center;
                    break;

                case ContentAlignment.BottomLeft:
                    stringFormat.LineAlignment = StringAlignment.Far;
                    stringFormat.Alignment = StringAlignment.Near;
                    break;

                case ContentAlignment.BottomRight:
                    stringFormat.LineAlignment = StringAlignment.Far;
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
            }
            return stringFormat;
        }

        #endregion

        #region Painting

        /// <summary>
        /// The background goes first so the text and images land on top; drawBG also narrows
        /// recDraw for drawText.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle recDraw = new Rectangle(ClientRectangle.Location, ClientRectangle.Size);

            drawBG(e, ref recDraw);
            drawText(e, ref recDraw);
        }

        /// <summary>
        /// recDraw is by ref: after drawing, its width is cut to end before the arrow so text
        /// cannot run under it.
        /// </summary>
        protected void drawBG(PaintEventArgs e, ref Rectangle recDraw)
        {
            if (bgLeftBmp != null && bgRightBmp != null && bgMiddleBmp != null && arrowBmp != null)
            {
                e.Graphics.DrawImage(bgLeftBmp, destRectLeft, srcRectLeft, GraphicsUnit.Pixel);
                e.Graphics.DrawImage(bgRightBmp, destRectRight, srcRectRight, GraphicsUnit.Pixel);
                e.Graphics.DrawImage(bgMiddleBmp, destRectMiddle, srcRectMiddle, GraphicsUnit.Pixel);
                e.Graphics.DrawImage(arrowBmp, destRectArrow, srcRectArrow, GraphicsUnit.Pixel);
                // Top is 0 here, so passing Bottom as the height keeps the full client height.
                recDraw = new Rectangle(recDraw.Left, recDraw.Top, (Size.Width - arrowBmp.Width - arrowBtnMargin),
                                        recDraw.Bottom);
            }
        }

        /// <summary>
        /// Any exception thrown inside silently ends the text drawing for this paint.
        /// </summary>
        protected void drawText(PaintEventArgs e, ref Rectangle recDraw)
        {
            try
            {
                // Saving TextRenderingHint state
                TextRenderingHint textRendering = e.Graphics.TextRenderingHint;

                // Set TextRenderingHint
                e.Graphics.TextRenderingHint = this.textRenderingHint;

                // Disabled controls use disabledTextColor; enabled ones use ForeColor, which comes
                // from the skin.
                Color color = this.Enabled ? this.ForeColor : this.disabledTextColor;
                SolidBrush solidBrush = new SolidBrush(color);
                StringFormat stringFormat = GetStringFormat(ContentAlignment.MiddleLeft);
                // Shows '&' prefixes as underlined mnemonic letters instead of printing the
                // ampersand.
                stringFormat.HotkeyPrefix = HotkeyPrefix.Show;

                // Example: a 25-pixel-high area loses 4 for the shadow (21) and 3 on every side,
                // leaving a rectangle at y=3 that is 15 high.
                Rectangle recTextDraw = new Rectangle(recDraw.Location.X, recDraw.Location.Y, recDraw.Size.Width,
                                              recDraw.Size.Height - bottomShadowHeight);
                recTextDraw.Inflate(-1 * textMargin, -1 * textMargin);

                if (currentState == Common.ControlStateEnum.PRESSED)
                {
                    recTextDraw.Offset(posOffset);
                }

                // One line only; text that does not fit is cut at a word and given an ellipsis.
                stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
                stringFormat.Trimming = StringTrimming.EllipsisWord;

                int x, y, t, space;
                y = recTextDraw.Top;
                t = 6;
                space = 3;
                ImageItem item = null;

                // An index outside the list would make the indexer throw, which the catch below
                // absorbs.
                if (selectedIndex >= 0)
                {
                    item = (ImageItem)Items[selectedIndex];
                }

                //image1
                if (imageCount > 0 && item != null && item.Image != null)
                {
                    // The first image is drawn 16x16 at x=6, at the text rectangle's top.
                    x = t;
                    e.Graphics.DrawImage(item.Image, x, y, 16, 16);
                }

                //image2
                if (imageCount > 1 && item != null && item.Image2 != null)
                {
                    // The second image sits at 6+16+3 = 25, three pixels after the first.
                    x = t + 16 + space;
                    e.Graphics.DrawImage(item.Image2, x, y, 16, 16);
                }

                //text
                x = t + imageCount * (16 + space);
                // Text starts after the reserved image slots: 6 + imageCount*19, so 6, 25 or 44
                // for 0, 1 or 2 images, even when the item has no image.
                recTextDraw = new Rectangle(x, recTextDraw.Y, recTextDraw.Width - x, recTextDraw.Height);
                // With no selection the control's own Text is drawn instead.
                if (item != null)
                {
                    e.Graphics.DrawString(item.Text, Font, solidBrush, recTextDraw, stringFormat);
                }
                else
                {
                    e.Graphics.DrawString(Text, Font, solidBrush, recTextDraw, stringFormat);
                }

                // Both were created in this method and are not used after it.
                stringFormat.Dispose();
                solidBrush.Dispose();

                // Restoring TextRenderingHint state
                e.Graphics.TextRenderingHint = textRendering;
            }

            catch
            {
            }
        }

        #endregion
    }
}
