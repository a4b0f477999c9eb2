/*
 * Provides image controls that can hand their painting off to a parent, plus typed bitmap lookups.
 * ImageButton keeps one bitmap for each state and copies the one for the current state into a
 * background field whenever the state or a bitmap changes. Its mouse and enabled-state overrides
 * drive that state, and ReSize sizes the control to that bitmap plus the measured text. When
 * transparency is on, ImageButton and PictureBox skip their own background and ask an ITransparent
 * parent to repaint their bounds. AppButton adds id, menu, password and path values, and the two
 * resource classes load named objects through a ResourceManager created on first use and cast them
 * to Bitmap.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Diagnostics;

using Framework.Library;

namespace Framework.UIComponent
{
	/// <summary>
	/// ImageButton的摘要说明。
	/// 
	/// 需要设置4种状态的图片资源，分别是NormalImage HoverImage PressedImage DisabledImage。
	/// 图片显示在左边，文本显示在右边。
	/// 图片按钮的大小会随着文本和资源的变化而变化.
	/// 
	/// </summary>
	[DescriptionAttribute("Image Button")]
	[ToolboxBitmap(typeof(Button))]
	public class ImageButton : Button,ITransparentUIComponent
	{
		/// <summary>
		/// Container created in InitializeComponent and released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set through SetTransparency; when true, OnPaint skips OnPaintBackground and
        /// InvalidateParent asks the parent to repaint the area behind the button.
        /// </summary>
        private bool transparency = false;
		/// <summary>
		/// 是否显示文本
		/// </summary>
		private bool textVisible = false;
		/// <summary>
		/// 图片与文本的距离
		/// </summary>
		private int ImageTextDistance = 0;

		/// <summary>
		/// 文本与最低边缘的距离
		/// </summary>
		private int textOffset = 1;

		/// <summary>
		/// 按钮状态
		/// </summary>
		private Common.ControlStateEnum btnState = Common.ControlStateEnum.NORMAL;

		/// <summary>
		/// 在正常状态下按钮的画面
		/// </summary>
		private Bitmap bmpNormal = null;

		/// <summary>
		/// 鼠标悬浮时按钮的画面
		/// </summary>
		private Bitmap bmpHover = null;

		/// <summary>
		/// 鼠标按下时按钮的画面
		/// </summary>
		private Bitmap bmpPressed = null;

		/// <summary>
		/// 按钮禁用时的画面
		/// </summary>
		private Bitmap bmpDisabled = null;

		/// <summary>
		/// 在当前状态下按钮的背景画面
		/// </summary>
		private Bitmap bmpBGImage = null;

		/// <summary>
		/// 前景画面
		/// </summary>
		private Bitmap bmpFGImage = null;

		/// <summary>
		/// 暂时无用
		/// </summary>
		private Bitmap bmpNameImage = null;

		/// <summary>
		/// 当前按钮状态
		/// </summary>
		private  Common.ControlStateEnum BtnState
		{
			get{return btnState;}
			set
			{
				// Every state change picks bmpBGImage again, so the next ReSize and OnPaint use
				// the bitmap for the new state; callers still call Invalidate themselves.
				btnState = value;
				SetBackgroundMap();
			}
		}

		/// <summary>
		/// 文本是否可见
		/// </summary>
		public bool TextVisible
		{
			get{return textVisible;}
			set
			{
				textVisible = value;
				// Raises TextChanged even though the text is unchanged, so the
				// ImageButton_TextChanged handler reruns ReSize and Invalidate and the width gains
				// or loses the text part.
				OnTextChanged(new EventArgs());
			}
		}

		/// <summary>
		/// 文本
		/// </summary>
		public override string Text
		{
			get{return base.Text;}
			set
			{
				base.Text = value;
				// The width depends on the measured text when TextVisible is on, so the size is
				// recomputed right after the text is stored.
				ReSize();
				this.Invalidate();
			}
		}

		/// <summary>
		/// 标准图片
		/// </summary>
		public Bitmap NormalImage
		{
			get{return bmpNormal;}
			set
			{
				// The new bitmap may belong to the current state, so the background is picked
				// again before ReSize, because the control size follows that bitmap; the other
				// three state setters work the same way.
				bmpNormal = value;
				SetBackgroundMap();
				ReSize();
				this.Invalidate();
			}
		}

		/// <summary>
		/// 悬空图片
		/// </summary>
		public Bitmap HoverImage
		{
			get{return bmpHover;}
			set
			{
				bmpHover = value;
				SetBackgroundMap();
				ReSize();
				this.Invalidate();
			}
		}

		/// <summary>
		/// 按下图片
		/// </summary>
		public Bitmap PressedImage
		{
			get{return bmpPressed;}
			set
			{
				bmpPressed = value;
				SetBackgroundMap();
				ReSize();
				this.Invalidate();
			}
		}

		/// <summary>
		/// 禁用图片
		/// </summary>
		public Bitmap DisabledImage
		{
			get{return bmpDisabled;}
			set
			{
				bmpDisabled = value;
				SetBackgroundMap();
				ReSize();
				this.Invalidate();
			}
		}

		/// <summary>
		/// 应用图片
		/// </summary>
		public Bitmap AppImage
		{
			get{return bmpFGImage;}
			set
			{
				// The foreground image is drawn centred over the background and never changes the
				// control size, so only a repaint is needed.
				bmpFGImage = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 应用名字
		/// </summary>
		public Bitmap AppNameImage
		{
			get{return bmpNameImage;}
			set
			{
				bmpNameImage = value;
				this.Invalidate();
			}
		}


		/// <summary>
		/// 构造函数，设置按钮风格和初始化各个属性
		/// </summary>
		public ImageButton()
            : base(true)
		{
			// Event handlers are attached at the end of the constructor, so the Font, Text and
			// state set here do not run ReSize; bmpBGImage is null at this point because no
			// bitmaps are set yet.
			InitializeComponent();
			// The button sizes itself to its image and text (ReSize); the face's auto width
			// would fight it on every size change.
			AutoResizeWithText = false;

			//设置字体
			this.Font = new Font("Segoe UI",12F, FontStyle.Bold, GraphicsUnit.Pixel);
			// Writes base.Text directly, which skips the overridden setter and its ReSize.
			base.Text = "";
			
			//真正透明
			this.BackColor = System.Drawing.Color.Transparent;
			//根据不同的Skin设置字体前景色和禁用前景色
			if(this.Enabled)
			{
				// The text colour depends on the skin: Consumer gets its own colour, and every
				// other skin uses the commercial colour.
				this.ForeColor = Common.SkinStyle == Common.SkinEnum.Consumer ? Common.consumerEnabledTextColor : Common.commercialEnabledTextColor;
			}
			else
			{
				this.ForeColor = Common.commonDisabledTextColor;
			}

			//按钮状态设置为正常
			BtnState = Common.ControlStateEnum.NORMAL;

			//当按钮的大小、文本变化、字体变化和无效时
			this.SizeChanged += new EventHandler(ImageButton_SizeChanged);
			// Size, text and font changes all go through ReSize and Invalidate; every invalidation
			// is passed on to the parent by ImageButton_Invalidated.
			this.TextChanged += new EventHandler(ImageButton_TextChanged);
			this.FontChanged += new EventHandler(ImageButton_FontChanged);
			this.Invalidated += new InvalidateEventHandler(ImageButton_Invalidated);

		}

        /// <summary>
        /// Disposes the container and then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region 大小响应事件
		private void ImageButton_SizeChanged(object sender, EventArgs e)
		{
			// ReSize sets Size back to the computed value, so any size set from outside is
			// replaced by the image-plus-text size.
			ReSize();
			this.Invalidate();
		}
		
		private void ImageButton_TextChanged(object sender, EventArgs e)
		{
			ReSize();
			this.Invalidate();
		}

		private void ImageButton_FontChanged(object sender, EventArgs e)
		{
			ReSize();
			this.Invalidate();
		}
		#endregion

		/// <summary>
		/// 无效事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImageButton_Invalidated(object sender, InvalidateEventArgs e)
		{
			// Lets a transparent button's parent repaint the area behind it whenever the button is
			// invalidated.
			InvalidateParent();
		}

		/// <summary>
		/// 当按钮状态改变时设置背景图像
		/// </summary>
		private void SetBackgroundMap()
		{
			// Picks the bitmap for the current state; an unrecognised state falls back to the
			// normal bitmap. The result is null if that state's bitmap was never set, and ReSize
			// and OnPaint then treat the button as having no image.
			switch(btnState)
			{
				case Common.ControlStateEnum.NORMAL:
				{
					bmpBGImage = bmpNormal;
					break;
				}
				case Common.ControlStateEnum.HOVER:
				{
					bmpBGImage = bmpHover;
					break;
				}
				case Common.ControlStateEnum.PRESSED:
				{
					bmpBGImage = bmpPressed;
					break;
				}
				case Common.ControlStateEnum.DISABLED:
				{
					bmpBGImage = bmpDisabled;
					break;
				}
				default:
				{
					bmpBGImage = bmpNormal;
					break;
				}
			}
		}

		/// <summary>
		/// 根据图片和文本重新设置按钮大小
		/// </summary>
		private void ReSize()
		{
			// Worked example: a 32x32 background with visible text measuring 50x16 and
			// ImageTextDistance 0 gives width 32+0+50+1 = 83, and the height stays 32 because 16+1
			// is not above 32. With no bitmap the size starts at 0x0, so the same text gives
			// 51x16. With text hidden or empty, the size is just the bitmap size.
			Size size = new Size(0,0);

			//如果背景图像不为空，那么矩阵的大小等于背景图像的大小
			if(bmpBGImage != null)
			{
				size.Width = bmpBGImage.Width;
				size.Height = bmpBGImage.Height;
			}

			//如果显示文本并且文本不为空，那么按钮的宽度增加，按钮的高度保持不变。
			if(textVisible && Text != "")
			{
				size.Width += ImageTextDistance;

				//测量文本的长宽
				System.Drawing.Graphics thisTextGraphics = this.CreateGraphics();
				try
				{
					if(thisTextGraphics != null)
					{
						// MeasureString returns a SizeF; ToSize truncates the fractions.
						Size sizeText = thisTextGraphics.MeasureString(Text,this.Font).ToSize();
						size.Width = size.Width + sizeText.Width + textOffset;
						// The height grows only when the text plus textOffset is taller than the
						// image, and it is then set to the text height.
						if(sizeText.Height + textOffset > size.Height)
						{
							size.Height = sizeText.Height;
						}
					}
				}
				finally
				{
					// The Graphics from CreateGraphics is disposed even if measuring throws.
					if(thisTextGraphics != null)
						thisTextGraphics.Dispose();
				}
			}
			// Assigning a changed Size raises SizeChanged, which runs ReSize again; the second
			// pass computes the same size.
			this.Size = size;
		}

		/// <summary>
		/// 响应鼠标进入事件
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter(EventArgs e)
		{
			//如果控件可见并且可用，那么按钮的状态变化为HOVER。
			if(this.Visible && this.Enabled)
			{
				#region Debug
				Console.WriteLine("OnMouseEnter");
				#endregion
				// Only a visible, enabled button goes to HOVER, so a disabled button keeps showing
				// its disabled bitmap.
				BtnState = Common.ControlStateEnum.HOVER;
				this.Invalidate();
			}
			base.OnMouseEnter(e);
		}

		/// <summary>
		/// 响应鼠标离开事件
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(EventArgs e)
		{
			//如果控件可见并且可用，那么按钮的状态变化为NORMAL，
			if(this.Visible && this.Enabled)
			{
				#region Debug
				Console.WriteLine("OnMouseLeave");
				#endregion
				// Leaving the button returns it to NORMAL, which also ends a PRESSED state if the
				// mouse is dragged out.
				BtnState = Common.ControlStateEnum.NORMAL;
				this.Invalidate();
			}
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// 响应鼠标单击事件
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e)
		{
			//如果控件可见并且可用
			if(this.Visible && this.Enabled)
			{
				#region Debug
				Console.WriteLine("OnClick");
				#endregion
				//如果鼠标当前在控件上，那么按钮状态位HOVER，否则按钮状态为NORMAL。
				if(this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
				{
					BtnState = Common.ControlStateEnum.HOVER;
				}
				else
				{
					BtnState = Common.ControlStateEnum.NORMAL;
				}

				this.Invalidate();
			}
			base.OnClick(e);
		}

		/// <summary>
		/// 响应鼠标按下事件
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			//如果控件可见并且可用
			if(this.Visible && this.Enabled)
			{
				//如果按下的是鼠标左键，那么按钮的状态变换为PRESSED。
				if(mevent.Button == System.Windows.Forms.MouseButtons.Left)
				{
					#region Debug
					Console.WriteLine("OnMouseDown");
					#endregion
					// Only the left button switches to PRESSED; the state then stays PRESSED until
					// OnClick or OnMouseLeave changes it.
					BtnState = Common.ControlStateEnum.PRESSED;
					this.Invalidate();
				}
			}
			base.OnMouseDown(mevent);
		}

		/// <summary>
		/// 响应禁用状态变化事件
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			//根据是否可用，将按钮状态设置为NORMAL或者DISABLED。
			BtnState = this.Enabled ? Common.ControlStateEnum.NORMAL : Common.ControlStateEnum.DISABLED;
			// The state has just moved between NORMAL and DISABLED, so the parent repaints the
			// area behind a transparent button before the base event is raised.
			InvalidateParent();
			base.OnEnabledChanged(e);
		}

		/// <summary>
		/// 响应可见状态变化事件
		/// </summary>
		/// <param name="e"></param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			// When the button is hidden or shown, a transparent button's parent repaints the area
			// behind it.
			InvalidateParent();
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// 绘图事件，绘制按钮
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
            // With transparency on, the own background is skipped; the parent paints what lies
            // behind through InvalidateParent.
            if (!transparency)
                this.OnPaintBackground(pe);
			//如果背景图像不为空，那么绘制背景图像
			if(bmpBGImage != null)
			{
				// The bitmap is drawn at the left edge and centred vertically: for a client height
				// of 40 and a 32-pixel image, the top is 20-16 = 4. The foreground and text are
				// drawn only inside this branch, so with no bitmap for the current state they are
				// not drawn either.
				pe.Graphics.DrawImage(bmpBGImage,new Rectangle(this.ClientRectangle.Left,
					this.ClientRectangle.Top + this.ClientRectangle.Height/2 - bmpBGImage.Height/2,
					 bmpBGImage.Width,
					bmpBGImage.Height));

				//如果图前景图像不为空，那么绘制前景图像
				if(bmpFGImage != null)
				{
					// Centres the foreground on the background, one pixel up and to the left: for
					// a 32-wide background and a 16-wide foreground, x = 16-8-1 = 7.
					pe.Graphics.DrawImage(bmpFGImage,new Rectangle(this.ClientRectangle.Left + bmpBGImage.Width/2 - bmpFGImage.Width/2-1,
						this.ClientRectangle.Top + this.ClientRectangle.Height/2 - bmpFGImage.Height/2-1,
						bmpFGImage.Width,
						bmpFGImage.Height));
				}

				//如果显示文本并且文本不为空
				if(textVisible && Text != "")
				{
					//设置文本的绘制风格
					TextRenderingHint oldRenderingHint = pe.Graphics.TextRenderingHint;
					// The Graphics comes from the paint event, so the previous rendering hint is
					// saved and restored after the text is drawn.
					pe.Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

					//绘制文本
					StringFormat stringFormat = new StringFormat();
					try
					{
						stringFormat.LineAlignment = StringAlignment.Center;
						stringFormat.Alignment = StringAlignment.Near;
						stringFormat.Trimming = StringTrimming.EllipsisWord;
						SolidBrush drawBrush = new SolidBrush(this.ForeColor);
						try
						{
							// The text box starts after the bitmap and ImageTextDistance and takes
							// the rest of the client width. The text is centred vertically,
							// aligned left, and trimmed with an ellipsis at a word boundary.
							pe.Graphics.DrawString(
								Text,
								this.Font,
								drawBrush,
								new RectangleF(this.ClientRectangle.Left + bmpBGImage.Width + ImageTextDistance,
									this.ClientRectangle.Top,
									this.ClientRectangle.Width - bmpBGImage.Width - ImageTextDistance,
									this.ClientRectangle.Height),
								stringFormat);
						}
						finally
						{
							if(drawBrush != null)
								drawBrush.Dispose();
						}
					}
					finally
					{
						if(stringFormat != null)
							stringFormat.Dispose();
					}

					//恢复原来的文本风格
					pe.Graphics.TextRenderingHint = oldRenderingHint;
				}
			}
		}
		#region ITransparentUIComponent 成员

        /// <summary>
        /// Only stores the flag; changing it causes no repaint.
        /// </summary>
        public bool SetTransparency
        {
            get
            {
                return transparency;
            }
            set
            {
                transparency = value;
            }
        }

        public void InvalidateParent()
        {
            // Does nothing unless transparency is on and the parent implements ITransparent.
            // Bounds is in the parent's coordinates, so the parent repaints exactly the area the
            // button covers.
            if (SetTransparency && this.Parent != null)
            {
                ITransparent parent = this.Parent as ITransparent;
                if (parent != null)
                {
                    parent.OnPaint(this.Bounds);
                }
            }
        }

		#endregion
	}

    #region TrackBarRes
    // 阐述： 这个类是 strongly-typed 资源类， 用来查询字符串等等，例如本工程设计的
    //               国际化（globalization）
    //  生成方式： 这个类是由 StronglyTypedResourceBuilder
    //                     通过类似 MSBuild 的工具自动生成的。
    //                     要加入或删除成员， 编辑 .ResX 文件， 然后重新运行 ResGen
    //                     (使用 /str 选项) 或重建本工程 VS 工程。
    //

	/// <summary>
	///   
	///    一个资源类，为了国际化。
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class TrackBarRes {
		
		/// <summary>
		/// Created on the first read of ResourceManager and reused after that.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal TrackBarRes() {
		}
		
		/// <summary>
		///   返回由这个类使用的缓存 ResourceManager 实例.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					// The ResourceManager for this base name is built from this class's assembly
					// the first time it is needed.
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Framework.UIComponent.TrackBar.TrackBarRes", typeof(TrackBarRes).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		/// 　　重写当前线程的 CurrentUICulture 属性， 所有 这个强类型资源类的资源查询
		/// 　　使用这个属性。
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				// When this is null, ResourceManager lookups use the current UI culture.
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}

		internal static System.Drawing.Bitmap TrackBarLine_D {
			get {
				// Each bitmap property loads the object by name and casts it to Bitmap; a missing
				// name gives null, and an object of another type makes the cast throw.
				object obj = ResourceManager.GetObject("TrackBarLine_D", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap TrackBarLine_D1 {
			get {
				object obj = ResourceManager.GetObject("TrackBarLine_D1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap TrackBarLine_N {
			get {
				object obj = ResourceManager.GetObject("TrackBarLine_N", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap TrackBarLine_N1 {
			get {
				object obj = ResourceManager.GetObject("TrackBarLine_N1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap TrackBarThumbD {
			get {
				object obj = ResourceManager.GetObject("TrackBarThumbD", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap TrackBarThumbD1 {
			get {
				object obj = ResourceManager.GetObject("TrackBarThumbD1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap TrackBarThumbH {
			get {
				object obj = ResourceManager.GetObject("TrackBarThumbH", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap TrackBarThumbH1 {
			get {
				object obj = ResourceManager.GetObject("TrackBarThumbH1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap TrackBarThumbN {
			get {
				object obj = ResourceManager.GetObject("TrackBarThumbN", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap TrackBarThumbN1 {
			get {
				object obj = ResourceManager.GetObject("TrackBarThumbN1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap TrackBarThumbP {
			get {
				object obj = ResourceManager.GetObject("TrackBarThumbP", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap TrackBarThumbP1 {
			get {
				object obj = ResourceManager.GetObject("TrackBarThumbP1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
	}
    #endregion

    /// <summary>
    /// PictureBox 组件摘要说明（透明图片显示）
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.PictureBox))]
    public class PictureBox : System.Windows.Forms.PictureBox, ITransparentUIComponent
    {
        #region Varibles

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private bool transparency = false;

        #endregion

        #region Constructor
        public PictureBox()
        {
            // Enables user painting, transparent back colours and double buffering.
            // AllPaintingInWmPaint is turned off, so background painting is not folded into
            // WM_PAINT.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint,false);
            InitializeComponent();

            //设置字体
            this.Font = new Font("Segoe UI",12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.BackColor = System.Drawing.Color.Transparent;

            // Showing or hiding the picture makes a transparent control's parent repaint the area
            // behind it.
            VisibleChanged += new EventHandler(PictureBox_VisibleChanged);
        }
        #endregion

        #region Dispose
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
        #endregion
        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region ITransparentUIComponent 成员
        /// <summary>
        /// 是否透明
        /// </summary>
        public bool SetTransparency
        {
            get { return this.transparency; }
            set { this.transparency = value; }
        }
        /// <summary>
        /// 把图片的区域全部刷新一次
        /// </summary>
        public void InvalidateParent()
        {
            if (SetTransparency && this.Parent != null)
            {
                ITransparent parent = this.Parent as ITransparent;
                if (parent != null)
                {
                    parent.OnPaint(this.Bounds);
                }
            }
        }
        #endregion

        #region 刷新事件
        private void PictureBox_VisibleChanged(object sender, EventArgs e)
        {
            InvalidateParent();
        }

        #endregion

        #region PaintBackgound

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
            // When transparent, no background is painted, so whatever the parent drew stays
            // visible.
            if(!SetTransparency)
                base.OnPaintBackground(pevent);
        }

        #endregion

        #region OnPaint
        /// <summary>
        /// 绘图基类
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            // With transparency on and an image set, the image is drawn at its own size from the
            // top-left corner instead of by the base paint; otherwise the base PictureBox paints.
            if (SetTransparency && Image != null)
            {
                //画图片
                pe.Graphics.DrawImage(this.Image, 0, 0, this.Image.Width, this.Image.Height); 
            }
            else
            {
                base.OnPaint(pe);
            }
        }
        #endregion

        #region 大小改变响应
        protected override void OnSizeChanged(EventArgs e)
        {
            // The parent repaints the area at the current bounds before SizeChanged is raised.
            InvalidateParent();
            base.OnSizeChanged(e);
        }
        #endregion
    }

    /// <summary>
    /// ImageButton that also stores an id, menu and password flags, and a file path; its own
    /// container is disposed before ImageButton's Dispose runs.
    /// </summary>
    public class AppButton : ImageButton
    {
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// 图片标签的唯一标识
        /// </summary>
        public int AppID
        {
            // Defaults to -1 until set; the button only stores the value.
            get{return id;}
            set{id = value;}
        }

        /// <summary>
        /// 图片标签是否属于包含菜单
        /// </summary>
        public bool HasMenu
        {
            get{return hasMenu;}
            set{hasMenu = value;}
        }

        /// <summary>
        /// 图片标签是否属于包含加密功能
        /// </summary>
        public bool HasPassword
        {
            get{return hasPassword;}
            set{hasPassword = value;}
        }

        /// <summary>
        /// 图片标签对应文件的路径
        /// </summary>
        public string FilePath
        {
            // Defaults to an empty string; it is only stored here.
            get{return filePath;}
            set{filePath = value;}
        }

        private System.ComponentModel.IContainer components = null;
        private int id = -1;
        private bool hasMenu = false;
        private bool hasPassword = false;
        private string filePath = "";
        private object tag = null;

        public AppButton()
        {
            // ImageButton's constructor has already run, so the font, colours and handlers are in
            // place before this container is created.
            InitializeComponent();
        }
    }

    #region SlideMenuRes
    // 阐述： 这个类是 strongly-typed 资源类， 用来查询字符串等等，例如本工程设计的
    //               国际化（globalization）
    //  生成方式： 这个类是由 StronglyTypedResourceBuilder
    //                     通过类似 MSBuild 的工具自动生成的。
    //                     要加入或删除成员， 编辑 .ResX 文件， 然后重新运行 ResGen
    //                     (使用 /str 选项) 或重建本工程 VS 工程。
    //

	/// <summary>
	///   
	///    一个资源类，为了国际化。
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class SlideMenuRes {
		
		/// <summary>
		/// Created on the first read of ResourceManager and reused after that.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal SlideMenuRes() {
		}
		
		/// <summary>
		///   返回由这个类使用的缓存 ResourceManager 实例.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					// The ResourceManager for this base name is built from this class's assembly
					// the first time it is needed.
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Framework.UIComponent.SlideMenu.SlideMenuRes", typeof(SlideMenuRes).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		/// 　　重写当前线程的 CurrentUICulture 属性， 所有 这个强类型资源类的资源查询
		/// 　　使用这个属性。
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				// When this is null, ResourceManager lookups use the current UI culture.
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}

		internal static System.Drawing.Bitmap Commercial_SecureDisk_Close {
			get {
				// Each bitmap property loads the object by name and casts it to Bitmap; a missing
				// name gives null, and an object of another type makes the cast throw.
				object obj = ResourceManager.GetObject("Commercial_SecureDisk_Close", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap Commercial_SecureDisk_Open {
			get {
				object obj = ResourceManager.GetObject("Commercial_SecureDisk_Open", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap NetworkIcon_a {
			get {
				object obj = ResourceManager.GetObject("NetworkIcon_a", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap NetworkIcon_b {
			get {
				object obj = ResourceManager.GetObject("NetworkIcon_b", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap NetworkIcon_g {
			get {
				object obj = ResourceManager.GetObject("NetworkIcon_g", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static System.Drawing.Bitmap NetworkIcon_Lock {
			get {
				object obj = ResourceManager.GetObject("NetworkIcon_Lock", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
	}
    #endregion
}
