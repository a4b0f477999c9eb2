/*
 * Shows a dialog with three buttons that can be used much like a message box, with the buttons
 * placed right to left along the bottom edge. Each button's Click is passed on to a public event.
 * The left and right events must have a subscriber, while the extended one may have none. Changing
 * a button text, resizing or changing visibility recomputes the button positions from the current
 * window size. Disposing the form raises OnDialogClosed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Framework.UIComponent
{
    /// <summary>
    /// 可當成類似MessageBox來使用
    /// </summary>
    public partial class DialogTemplate : Dialog
    {
        /// <summary>
        /// 按Enter直接觸發確定鈕
        /// </summary>
        public enum AcceptButtonEnum
        {
            /// <summary>
            /// RightButton is the first member, so it is the default value of the backing field
            /// below.
            /// </summary>
            RightButton,
            LeftButton,
            ExtendedButton
        }

        #region ==================== 欄位(Field) ====================

        private Button leftButton;
        private Button rightButton;
        private Button extendedButton;
        /// <summary>
        /// Pixel spacing used by RelocateButtonLocation: the gap from the bottom edge, the gap from
        /// the right edge, and the gap between neighbouring buttons.
        /// </summary>
        private int btnBottomOffset = 35;
        private int btnRightOffset = 20;
        private int btnDistance = 6;
        /// <summary>
        /// Starts as RightButton, but AcceptButton stays unset until the DefaultAcceptButton setter
        /// is called.
        /// </summary>
        private AcceptButtonEnum defaultAcceptButton;

        #endregion

        #region ==================== 事件(Event) ====================

        /// <summary>
        /// 左按鈕點擊事件
        /// </summary>
        public event EventHandler OnLeftButtonClick = null;
        /// <summary>
        /// 右按鈕點擊事件
        /// </summary>
        public event EventHandler OnRightButtonClick = null;
        /// <summary>
        /// 延伸按鈕點擊事件
        /// </summary>
        public event EventHandler OnExtendedButtonClick = null;
        /// <summary>
        /// 當視窗關閉時所觸發的事件
        /// </summary>
        public event EventHandler OnDialogClosed = null;

        #endregion

        #region ==================== 屬性(Properties) ====================

        /// <summary>
        /// 是否啟用左按鈕
        /// </summary>
        public bool LeftButtonEnable
        {
            get { return leftButton.Enabled; }
            set { leftButton.Enabled = value; }
        }

        /// <summary>
        /// 是否啟用右按鈕
        /// </summary>
        public bool RightButtonEnable
        {
            get { return rightButton.Enabled; }
            set { rightButton.Enabled = value; }
        }

        /// <summary>
        /// 是否啟用延伸按鈕
        /// </summary>
        public bool ExtendedButtonEnable
        {
            get { return extendedButton.Enabled; }
            set { extendedButton.Enabled = value; }
        }

        /// <summary>
        /// 是否顯示左按鈕
        /// </summary>
        public bool LeftButtonVisible
        {
            // Visibility plays no part in the layout. A hidden button keeps its slot, so the
            // buttons to its left do not move over.
            get { return leftButton.Visible; }
            set { leftButton.Visible = value; }
        }

        /// <summary>
        /// 是否顯示右按鈕
        /// </summary>
        public bool RightButtonVisible
        {
            get { return rightButton.Visible; }
            set { rightButton.Visible = value; }
        }

        /// <summary>
        /// 是否顯示延伸按鈕
        /// </summary>
        public bool ExtendedButtonVisible
        {
            get { return extendedButton.Visible; }
            set { extendedButton.Visible = value; }
        }

        /// <summary>
        /// 左按鈕文字
        /// </summary>
        [Localizable(true)]
        public string LeftButtonText
        {
            get { return leftButton.Text; }
            set 
            { 
                // Lays the buttons out again after the text changes, so any change in this
                // button's width moves the buttons to its left.
                this.leftButton.Text  = value;
                RelocateButtonLocation();
            }
        }

        /// <summary>
        /// 右按鈕文字
        /// </summary>
        [Localizable(true)]
        public string RightButtonText
        {
            get { return rightButton.Text; }
            set 
            { 
                this.rightButton.Text = value;
                RelocateButtonLocation();
            }
        }

        /// <summary>
        /// 延伸按鈕文字
        /// </summary>
        [Localizable(true)]
        public string ExtendedButtonText
        {
            get { return extendedButton.Text; }
            set 
            { 
                this.extendedButton.Text = value;
                RelocateButtonLocation();
            }
        }

        /// <summary>
        /// 預啟用按鈕，確認鍵預設對映按鈕
        /// </summary>
        public AcceptButtonEnum DefaultAcceptButton
        {
            get { return defaultAcceptButton; }
            set 
            {
                defaultAcceptButton = value;
                // Setting Form.AcceptButton makes pressing Enter click the chosen button, which
                // raises that button's event just as a mouse click would.
                switch (value)
                {
                    case AcceptButtonEnum.RightButton:
                        this.AcceptButton = this.rightButton;
                        break;
                    case AcceptButtonEnum.LeftButton:
                        this.AcceptButton = this.leftButton;
                        break;
                    case AcceptButtonEnum.ExtendedButton:
                        this.AcceptButton = this.extendedButton;
                        break;
                    // A value outside the enum, which is possible through a cast, is stored but
                    // leaves AcceptButton unchanged.
                    default:
                        break;
                }
 
            }
        }

        #endregion

        #region ==================== 建構子(Constructor) ====================

        /// <summary>
        /// 初始化DialogTemplate類別的新執行個體
        /// </summary>
        public DialogTemplate()
        {
            // The buttons exist only after InitializeComponent runs, so their Click handlers must
            // be attached after it.
            InitializeComponent();
            leftButton.Click += new EventHandler(leftButton_Click);
            rightButton.Click += new EventHandler(rightButton_Click);
            extendedButton.Click += new EventHandler(extendedButton_Click);
            // Closing is reported through Disposed, so OnDialogClosed fires when the form is
            // disposed rather than from a closing event.
            this.Disposed += new EventHandler(Dialog_Disposed);
        }

        #endregion

        #region ==================== 方法(Method) ====================

        //左鍵事件處理
        private void leftButton_Click(object sender, System.EventArgs e)
        {
            // With no subscriber, a click throws, so callers must subscribe before the user can
            // click. The sender passed on is the button, not the dialog.
            if (OnLeftButtonClick != null)
                OnLeftButtonClick(sender, e);
            else
                throw new Exception("Left button event handler is not implemented.");
        }

        //右鍵事件處理
        private void rightButton_Click(object sender, System.EventArgs e)
        {
            if (OnRightButtonClick != null)
                OnRightButtonClick(sender, e);
            else
                throw new Exception("Right button event handler is not implemented.");
        }

        private void extendedButton_Click(object sender, System.EventArgs e)
        {
            // Unlike the left and right buttons, a click with no subscriber is silently ignored
            // here.
            if (OnExtendedButtonClick != null)
                OnExtendedButtonClick(sender, e);
        }

        private void Dialog_Disposed(object sender, System.EventArgs e)
        {
            if (OnDialogClosed != null)
                OnDialogClosed(sender, e);
        }

        protected override void OnResize(EventArgs e)
        {
            // Repositions the buttons before the base handler runs, so they already follow the new
            // size.
            RelocateButtonLocation();
            base.OnResize(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            RelocateButtonLocation();
            base.OnVisibleChanged(e);
        }

        private void RelocateButtonLocation()
        {
            // Skips the layout while any button field is still null, for example if a resize
            // arrives before InitializeComponent has created the buttons.
            if (rightButton != null && leftButton != null && extendedButton != null)
            {
                // Uses the outer Width and Height, not ClientSize. Example: with Width 400 and all
                // buttons 105 wide, right X = 400-20-105 = 275, left X = 275-6-105 = 164 and
                // extended X = 164-6-105 = 53. All three share Y = Height-35-26 for buttons 26
                // high.
                rightButton.Location = new Point(this.Width - btnRightOffset - rightButton.Width, this.Height - this.btnBottomOffset - rightButton.Height);
                leftButton.Location = new Point(rightButton.Location.X - btnDistance - leftButton.Width, rightButton.Location.Y);
                extendedButton.Location = new Point(leftButton.Location.X - btnDistance - extendedButton.Width, rightButton.Location.Y);
            }
        }

        #endregion

    }

}
