/*
 * Implements a four-part IP address editor that draws a skinned background bitmap behind four
 * child FieldControl text boxes. The mouse and enable events of the control and of each field feed
 * one state value, and OnPaint uses that state to choose the background image. When a field
 * reports a focus move, focusChangedHandler raises FieldChangedEvent with that field's text, then
 * moves focus and the caret to the neighbouring field. GetIPString and SetIPString convert between
 * the four fields and a dotted string.
 */
namespace Framework.UIComponent
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxBitmap(typeof(TextBox))]
    public class IPAddress : Control
    {
        /// <summary>
        /// These bitmaps are static, so they are shared by all IPAddress instances, and each
        /// constructor call replaces them for every instance.
        /// </summary>
        static private Bitmap backgroundNormal = null;
        static private Bitmap backgroundDisabled = null;
        static private Bitmap backgroundHovered = null;
        static private Bitmap backgroundPressed = null;

        public event FieldChangedHandler FieldChangedEvent;

        private Size fieldSize;
        private Size fieldPadding;
        private int dotWidth;

        /// <summary>
        /// The four octet boxes. Their array order is the octet order used by the index-based
        /// methods and by the dotted string.
        /// </summary>
        private FieldControl[] field = new FieldControl[4];

        private Common.ControlStateEnum state = Common.ControlStateEnum.NORMAL;

        public IPAddress()
        {
            Font = new Font("Segoe UI", 9, FontStyle.Regular, GraphicsUnit.Point);
            // The field height follows the font's line height, so the font must be set before this
            // line.
            fieldSize = new Size(23, Font.Height);
            fieldPadding = new Size(10, 3);
            dotWidth = 18;

            // Any skin other than Consumer gets the first set of artwork. Only the disabled image
            // is the same for both skins.
            if (Common.SkinStyle != Common.SkinEnum.Consumer)
            {
                backgroundNormal = Utility.Drawing.preRender(Framework.UIComponent.IPAddressRes.IPAddressN);
                backgroundHovered = Utility.Drawing.preRender(Framework.UIComponent.IPAddressRes.IPAddressH);
                backgroundPressed = Utility.Drawing.preRender(Framework.UIComponent.IPAddressRes.IPAddressP);
            }
            else
            {
                backgroundNormal = Utility.Drawing.preRender(Framework.UIComponent.IPAddressRes.IPAddressN1);
                backgroundHovered = Utility.Drawing.preRender(Framework.UIComponent.IPAddressRes.IPAddressH1);
                backgroundPressed = Utility.Drawing.preRender(Framework.UIComponent.IPAddressRes.IPAddressP1);
            }

            backgroundDisabled = Utility.Drawing.preRender(Framework.UIComponent.IPAddressRes.IPAddressD);

            // Must run after the bitmaps are loaded, because InitializeComponent sizes the control
            // from backgroundNormal.
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        /// <summary>
        /// Places the fields left to right at x = 10 + 41 * i, which gives 10, 51, 92 and 133,
        /// leaving an 18 pixel gap for each dot. The fields forward their events to the same
        /// handlers as the parent, so the frame also tracks the pointer while it is over a field.
        /// </summary>
        private void InitializeComponent()
        {
            for (int i = 0; i < field.Length; i++)
            {
                field[i] = new FieldControl();
                field[i].Location = new Point(fieldPadding.Width + (fieldSize.Width + dotWidth) * i, fieldPadding.Height);
                field[i].Size = fieldSize;
                field[i].Name = @"field" + i.ToString();
                field[i].MouseEnter += new System.EventHandler(mouseEnterHandler);
                field[i].MouseLeave += new System.EventHandler(mouseLeaveHandler);
                field[i].MouseDown += new System.Windows.Forms.MouseEventHandler(mouseDownHandler);
                field[i].MouseUp += new System.Windows.Forms.MouseEventHandler(mouseUpHandler);
                field[i].FocusChangedEvent += new FocusChangedHandler(focusChangedHandler);
                field[i].EnabledChanged += new System.EventHandler(enabledChangedHandler);
                Controls.Add(field[i]);
            }

            Name = "IPAddress";
            Size = new Size(backgroundNormal.Width, backgroundNormal.Height);

            MouseEnter += new System.EventHandler(mouseEnterHandler);
            MouseLeave += new System.EventHandler(mouseLeaveHandler);
            MouseDown += new System.Windows.Forms.MouseEventHandler(mouseDownHandler);
            MouseUp += new System.Windows.Forms.MouseEventHandler(mouseUpHandler);
            EnabledChanged += new System.EventHandler(enabledChangedHandler);
        }

        /// <summary>
        /// Finds a field by comparing Name values rather than references. It returns the first
        /// match, or -1 when no field has that name.
        /// </summary>
        private int fieldIndex(FieldControl fieldP)
        {
            int index;
            for (index = 0; index < field.Length; index++)
            {
                if (field[index].Name.Equals(fieldP.Name))
                {
                    break;
                }
            }
            if (index == field.Length)
            {
                return -1;
            }
            return index;
        }

        /// <summary>
        /// Returns false when the sender is not one of the fields or there is no neighbour in the
        /// requested direction. In that case focus is left where it is.
        /// </summary>
        private bool focusChangedHandler(object sender, FocusChangedDirection direction, Framework.UIComponent.SelectionType selectionType)
        {
            int index;
            if ((index = fieldIndex((FieldControl)sender)) < 0)
            {
                return false;
            }

            if (FieldChangedEvent != null)
            {
                // An empty field does not raise the event, so listeners never receive an empty
                // octet from this path.
                if (field[index].TextLength > 0)
                {
                    FieldChangedEvent(this, index, field[index].Text);
                }
            }

            // Moving Next from the fourth field, or Previous from the first, stops here.
            if ((direction == FocusChangedDirection.Next) && (index == field.Length - 1))
            {
                return false;
            }
            else if ((direction == FocusChangedDirection.Previous) && (index == 0))
            {
                return false;
            }
            // Adjusts index first, so the field that gets focus is the neighbour of the sender.
            FieldControl fieldcontrol = field[direction == FocusChangedDirection.Next ? ++index : --index];
            fieldcontrol.Focus();
            if (selectionType == Framework.UIComponent.SelectionType.All)
            {
                fieldcontrol.SelectionStart = 0;
                fieldcontrol.SelectionLength = fieldcontrol.TextLength;
            }
            else
            {
                if (direction == FocusChangedDirection.Next)
                {
                    fieldcontrol.SelectionStart = 0;
                }
                else
                {
                    // On a backward move with Delete, the last character of the previous field is
                    // removed, and the caret is then placed at its new end.
                    if (selectionType == Framework.UIComponent.SelectionType.Delete)
                    {
                        if (fieldcontrol.TextLength > 0)
                        {
                            fieldcontrol.Text = fieldcontrol.Text.Remove(fieldcontrol.TextLength - 1, 1);
                        }
                    }
                    fieldcontrol.SelectionStart = fieldcontrol.TextLength;
                }
            }
            return true;
        }

        private void mouseUpHandler(object sender, MouseEventArgs e)
        {
            state = Common.ControlStateEnum.NORMAL;
            Invalidate();
        }

        private void mouseDownHandler(object sender, MouseEventArgs e)
        {
            state = Common.ControlStateEnum.PRESSED;
            Invalidate();
        }

        private void mouseLeaveHandler(object sender, EventArgs e)
        {
            state = Common.ControlStateEnum.NORMAL;
            Invalidate();
        }

        private void mouseEnterHandler(object sender, EventArgs e)
        {
            state = Common.ControlStateEnum.HOVER;
            Invalidate();
        }

        /// <summary>
        /// Reads this control's Enabled property even when a field raised the event, so a disabled
        /// single field does not make the frame show as disabled.
        /// </summary>
        private void enabledChangedHandler(object sender, EventArgs e)
        {
            if (!Enabled)
                state = Common.ControlStateEnum.DISABLED;
            else
                state = Common.ControlStateEnum.NORMAL;

            Invalidate();
        }

        private FieldControl getFieldFromIndex(int index)
        {
            if (index < 0 || index >= field.Length)
            {
                return null;
            }
            return field[index];
        }

        /// <summary>
        /// An index outside 0 to 3 is ignored without error. The caret is moved to the end of the
        /// new text.
        /// </summary>
        public void SetFieldText(int fieldIndex, string text)
        {
            FieldControl controlField = this.getFieldFromIndex(fieldIndex);
            if (controlField != null)
            {
                controlField.Text = text;
                controlField.SelectionStart = controlField.TextLength;
            }
        }

        /// <summary>
        /// Returns null when the index is outside 0 to 3.
        /// </summary>
        public string GetFieldText(int fieldIndex)
        {
            FieldControl controlField = this.getFieldFromIndex(fieldIndex);
            if (controlField != null)
            {
                return controlField.Text;
            }
            return null;
        }

        public void SetFieldFocus(int fieldIndex)
        {
            FieldControl controlField = this.getFieldFromIndex(fieldIndex);
            if (controlField != null)
            {
                controlField.SelectionStart = 0;
                controlField.SelectionLength = controlField.TextLength;
                controlField.Focus();
            }            
        }

        public string IPString
        {
            get
            {
                return this.GetIPString();
            }
            set
            {
                this.SetIPString(value);
            }
        }


        public string GetIPString()
        {
            string strIP = string.Empty;

            for (int idx = 0; idx < field.Length; idx++)
            {
                if (field[idx].TextLength == 0)
                {
                    strIP += "0";
                }
                else
                {
                    strIP += field[idx].Text;
                }

                if (idx != (field.Length - 1))
                {
                    strIP += ".";
                }
            }

            return strIP;
        }

        /// <summary>
        /// Consumes the string one dotted part per field. For example, "10.1" sets "10", then "1",
        /// and then clears the last two fields because the string has run out. Parts after the
        /// fourth are ignored.
        /// </summary>
        public void SetIPString(string ip)
        {
            for (int idx = 0; idx < field.Length; idx++)
            {
                if (string.IsNullOrEmpty(ip))
                {
                    this.SetFieldText(idx, "");
                }
                else
                {
                    int DotIndex = ip.IndexOf('.');
                    // A positive index means a non-empty part ends at this dot, and that part
                    // becomes the field's text.
                    if (DotIndex > 0)
                    {
                        string str2 = ip.Remove(ip.IndexOf('.'), ip.Length - ip.IndexOf('.'));
                        this.SetFieldText(idx, str2);
                    }
                    else if (DotIndex < 0)
                    {
                        this.SetFieldText(idx, ip);
                    }
                    else
                    {
                        // A dot at position 0 means an empty part, so ".5" yields "0" and then
                        // "5".
                        this.SetFieldText(idx, "0");
                    }

                    // With no dot left, the rest of the string is used up, so every remaining
                    // field is cleared.
                    ip = DotIndex < 0 ? string.Empty : ip.Remove(0, ip.IndexOf('.') + 1);
                }
            }
        }

        /// <summary>
        /// Draws the image for the current state at its natural size. Nothing is drawn when the
        /// state has no matching image.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Visible) return;

            Bitmap bmp = null;
            switch (state)
            {
                case Common.ControlStateEnum.NORMAL:
                    bmp = backgroundNormal;
                    break;
                case Common.ControlStateEnum.PRESSED:
                    bmp = backgroundPressed;
                    break;
                case Common.ControlStateEnum.HOVER:
                    bmp = backgroundHovered;
                    break;
                case Common.ControlStateEnum.DISABLED:
                    bmp = backgroundDisabled;
                    break;
            }
            if (bmp != null)
            {
                e.Graphics.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            }
        }

        /// <summary>
        /// Keeps the control the size of the normal background bitmap, whatever size is assigned.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            Size = new Size(backgroundNormal.Width, backgroundNormal.Height);
        }

        /// <summary>
        /// Passes focus on to the first field with its whole text selected.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            state = Common.ControlStateEnum.NORMAL;
            SetFieldFocus(0);
        }

    }
}
