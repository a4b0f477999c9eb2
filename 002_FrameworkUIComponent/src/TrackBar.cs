/*
 * A skinned horizontal slider control: a static constructor loads one of two bitmap sets according
 * to the skin style, and each instance keeps an integer Value between Minimum and Maximum.
 * Painting tiles the track bitmap, draws one tick per integer step and places the thumb from
 * Value. Dragging maps the mouse X through the pixel range _posmin.._posmax into Value, while
 * arrow keys and the Value property set it directly; when the value changes, each path raises
 * ValueChanged and invalidates. Hover and pressed flags, kept by the mouse handlers, only choose
 * which thumb bitmap OnPaint draws.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using Framework.UIComponent.Utility;

namespace Framework.UIComponent {
	/// <summary>
	/// Summary description for TrackBar.
	/// </summary>
	#region TrackBar
	[ToolboxBitmap(typeof(System.Windows.Forms.TrackBar))]
	public class TrackBar : UserControl {
		#region DefineVariable
		/// <summary>
		/// Thumb bitmaps for the normal, disabled, hover and pressed states, shared by every
		/// instance and loaded once by the static constructor.
		/// </summary>
		private static Bitmap trackBallN = null;
		private static Bitmap trackBallD = null;
		private static Bitmap trackBallH = null;
		private static Bitmap trackBallP = null;
		/// <summary>
		/// Track bitmaps for the enabled and disabled states; DrawTrackLine both tiles them and
		/// stamps them as ticks.
		/// </summary>
		private static Bitmap trackBarLine = null;
		private static Bitmap trackBarLine_D = null;

		private int _ballwidth;
		private int _ballheight;
		private int _barwidth;
		private int _barheight;

		/// <summary>
		/// Thumb centre in client pixels; CheckPos clamps it to _posmin.._posmax and SetPosition
		/// rewrites it from _value.
		/// </summary>
		private int _pos;
		private int _posmin;
		private int _posmax;

		private int _value;
		private Rectangle _Ball;

		/// <summary>
		/// Last mouse position seen by OnMouseMove; starting at -1 keeps IsCursorOnTheBall false
		/// until the first move, because the thumb always starts at a positive X.
		/// </summary>
		private int _cursorX = -1;
		private int _cursorY = -1;
		private int _min = 0;
		private int _max = 10;
		private Image _img;

		private bool _iscursorontheball = false;
		private bool _ispushed = false;

		/// <summary>
		/// Runs before any instance exists, so the constructor can read the bitmap sizes; the skin
		/// style read here fixes the bitmap set for the whole process.
		/// </summary>
		static TrackBar() {
			#region 生成对象缩略图
			if(Common.SkinStyle != Common.SkinEnum.Consumer) {
				trackBallN = Utility.Drawing.preRender(TrackBarRes.TrackBarThumbN);
				trackBallH = Utility.Drawing.preRender(TrackBarRes.TrackBarThumbH);
				trackBallP = Utility.Drawing.preRender(TrackBarRes.TrackBarThumbP);
				trackBarLine = Utility.Drawing.preRender(TrackBarRes.TrackBarLine_N);
				trackBarLine_D = Utility.Drawing.preRender(TrackBarRes.TrackBarLine_D);
				trackBallD = Utility.Drawing.preRender(TrackBarRes.TrackBarThumbD);
			}
			else {
				trackBallN = Utility.Drawing.preRender(TrackBarRes.TrackBarThumbN1);
				trackBallH = Utility.Drawing.preRender(TrackBarRes.TrackBarThumbH1);
				trackBallP = Utility.Drawing.preRender(TrackBarRes.TrackBarThumbP1);
				trackBarLine = Utility.Drawing.preRender(TrackBarRes.TrackBarLine_N1);
				trackBarLine_D = Utility.Drawing.preRender(TrackBarRes.TrackBarLine_D1);
				trackBallD = Utility.Drawing.preRender(TrackBarRes.TrackBarThumbD1);
			}
			#endregion
		}
		#endregion

		#region ConstructerAndDecontructer
		/// <summary>
		/// Order matters: sizes come from the bitmaps, the pixel range needs Width, and the thumb
		/// rectangle needs a clamped _pos (0 at this point, so it becomes _posmin).
		/// </summary>
		public TrackBar() {
			InitializeComponent();
			//获取滑块的宽和高
			_ballwidth =  trackBallN.Size.Width; 
			_ballheight = trackBallN.Size.Height; 

			_barwidth = trackBarLine.Size.Width;
			_barheight = trackBarLine.Size.Height;

			//设置控件大小
			this.Size = new Size(_barwidth, _ballheight + 10);

			//设置pos最大值与最小值
			SetPosMaxMin();
			//检查pos值
			CheckPos();

			//初始化Ball坐标
			_Ball = new Rectangle();
			SetBallBoundary();
			//设置控件绘制模式
			SetStyle(ControlStyles.UserPaint | 
				ControlStyles.SupportsTransparentBackColor | 
				ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.DoubleBuffer, true);

			BackColor = Common.commonBackColor;
		}

		protected override void Dispose( bool disposing ) {
			if(disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private System.ComponentModel.Container components = null;

		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// TrackBar
			//
			this.AutoScaleDimensions = new SizeF(96, 96);
			this.AutoScaleMode = AutoScaleMode.Dpi;

			this.Name = "TrackBar";
			this.ResumeLayout(false);
		}
		#endregion

		#region SystemEvents
		/// <summary>
		/// Height is pinned to the thumb height plus 10 and Width to at least one thumb width;
		/// assigning either here raises this handler again, and that nested pass finds nothing left
		/// to correct.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e) {
			//取较小值
			if(this.Height != _ballheight + 10) this.Height = _ballheight + 10;
			if(this.Width < _ballwidth) this.Width = _ballwidth;

			SetPosMaxMin();
			SetBallBoundary();
			Refresh(); 
			base.OnSizeChanged(e);
		}
		/// <summary>
		/// State priority is disabled, then pressed, then hovered, then normal.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe) {
			if(this.Enabled) {
				if(_ispushed) {
					_img = trackBallP;
				}
				else {
					if(_iscursorontheball) {
						_img = trackBallH;
					}
					else _img = trackBallN;
				}
			}
			else {
				_img = trackBallD;
			}
			// Must run before the thumb is drawn, because DrawTrackLine moves _Ball to the X that
			// matches Value.
			DrawTrackLine(pe, this.Enabled);
			pe.Graphics.DrawImage(_img, _Ball); 
		}

		protected override void OnMouseLeave(EventArgs e) {
			_iscursorontheball = false; 
			Invalidate(true);
			base.OnMouseLeave(e);
		}
		protected override void OnMouseMove(MouseEventArgs e) {
			_cursorX = e.X;
			_cursorY = e.Y;
			//鼠标移动到滑块上时更新悬停状态，拖动中不改变
			bool getball = this.IsCursorOnTheBall;
			// The hover flag is frozen while dragging, so the pressed image stays even when the
			// cursor slips off the thumb.
			if(!(getball == _iscursorontheball || _ispushed)) {
				Invalidate(true);
				_iscursorontheball = getball;
			}
			//鼠标按下后拉动滑块
			if(_ispushed) {
				// The raw mouse X is clamped and turned into a value, and _pos is then recomputed
				// from that value; the control repaints only when the value actually changes.
				_pos = e.X;
				CheckPos(); 
				SetRangeValue();
				SetPosition();
			}

			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			if(_ispushed) {
				_ispushed = false;
				Invalidate(true); 
			}
			base.OnMouseUp(e);
		}
		protected override void OnMouseDown(MouseEventArgs e) {
			// A press starts a drag only if an earlier mouse move already flagged the cursor as
			// over the thumb.
			if(_iscursorontheball) {
				_ispushed = true;
				Invalidate(true);
			}

			base.OnMouseDown(e);
		}
		#endregion

		#region KeyCodeEvents
		/// <summary>
		/// Arrow keys step by one and return true to mark the key handled; the Value setter clamps
		/// at the range ends.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message m, Keys keyData) {
			switch(keyData) {
				case Keys.Left:
				case Keys.Down:
					Value -= 1;
					return true;
				case Keys.Up:
				case Keys.Right:
					Value += 1;
					return true;
				default:
					return base.ProcessCmdKey(ref m, keyData); 
			}
		}
		#endregion

		#region UnitMethods
		private void CheckPos() {
			if (_pos > _posmax) _pos = _posmax;
			else if (_pos < _posmin) _pos = _posmin;
		}
		private void SetPosMaxMin() {
			// Example: thumb width 14 and Width 105 give _posmin 8 and _posmax 99.
			_posmin = _ballwidth/2 + 1;
			_posmax = this.Width - _ballwidth/2 + 1;
		}
		private void DrawTrackLine(PaintEventArgs pe, bool state) {
			Graphics g = pe.Graphics;

			if(state) {
				Rectangle LineRect;
				float lineWidth = 0;

				if(Maximum != Minimum) {
					// Integer division: Width 105 and range 0..10 give 95/10 = 9 pixels per step,
					// so the track is 91 pixels wide at X 5 and ticks sit at X 5, 14, ... 95.
					lineWidth = (this.Width - 10)/(Maximum - Minimum);
				
					LineRect = new Rectangle(5, 15, (int)lineWidth * (Maximum - Minimum) + 1, trackBarLine.Height);
					TextureBrush map = new TextureBrush(trackBarLine, WrapMode.Tile);
					map.TranslateTransform(LineRect.X, LineRect.Y);

					g.FillRectangle(map, LineRect);
					map.Dispose();
					for(int i = 0; i < Maximum - Minimum + 1; i++) {
						g.DrawImage(trackBarLine, (int)(5 + lineWidth * i), 22);
					}

					// Centres the thumb on the tick for Value; with 9 pixels per step, Value 4 and
					// thumb width 14 give X 5 + 36 - 7 = 34.
					_Ball.Location = new Point((int)(5 + lineWidth * (Value - Minimum)) - _ballwidth/2, _Ball.Location.Y);
				}
			}
			else {
				Rectangle LineRect;
				float lineWidth = 0;

				if(Maximum != Minimum) {
					lineWidth = (this.Width - 10)/(Maximum - Minimum);
				
					LineRect = new Rectangle(5, 15, (int)lineWidth * (Maximum - Minimum) + 1, trackBarLine.Height);
					TextureBrush map = new TextureBrush(trackBarLine_D, WrapMode.Tile);
					map.TranslateTransform(LineRect.X, LineRect.Y);

					g.FillRectangle(map, LineRect);
					map.Dispose();
					for(int i = 0; i < Maximum - Minimum + 1; i++) {
						g.DrawImage(trackBarLine_D, (int)(5 + lineWidth * i), 22);
					}

					_Ball.Location = new Point((int)(5 + lineWidth * (Value - Minimum)) - _ballwidth/2, _Ball.Location.Y);
				}
			}
		}
		private bool IsCursorOnTheBall {
			get { return _Ball.Contains(_cursorX, _cursorY); }
		}
		//设置滑块的取值
		private void SetRangeValue() {
			// Maps the pixel position to the nearest step. Example: _posmin 8, _posmax 99, range
			// 0..10 and _pos 50 give round(42 * 10 / 91) = round(4.615) = 5.
			int valueTemp = (int)Math.Round((double)(_pos - _posmin)*(double)(_max - _min) / (_posmax - _posmin)) + _min;
			if(valueTemp != _value) {
				_value = valueTemp;
				// This path passes null event arguments, while the Value setter passes a new
				// EventArgs.
				if(s != null) s(this, null);
				Invalidate(true);
			}
		}
		private void DrawLeftSideBar(PaintEventArgs pe) {
			pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias; 
		
			Rectangle p1 = new Rectangle(2, 6, _Ball.X + 2, 5);
			GraphicsPath path = RoundedRectangle(p1, 2, 0);
			p1 = new Rectangle(2, 7, _Ball.X + 1, 4); 
			path = RoundedRectangle(p1, 2, 0); 
			
			GraphicsPath p =  new GraphicsPath();
			p.AddLine(2, 11, _Ball.X + 2, 11); 
			LinearGradientBrush brush;

			if(Common.SkinStyle != Common.SkinEnum.Consumer) {
				brush = new LinearGradientBrush(p1, Color.FromArgb(79, 174, 210), 
					Color.FromArgb(100, 187, 212), LinearGradientMode.Vertical);
				pe.Graphics.FillPath(brush, path);
				pe.Graphics.DrawPath(new Pen(Color.FromArgb(70, 96, 101)), path); 

				path = RoundedRectangle(p1, 1, 0);
				pe.Graphics.DrawPath(new Pen(Color.FromArgb(46, 123, 138)), path);
			}
			else {
				brush = new LinearGradientBrush(p1, Color.FromArgb(146, 192, 49), 
					Color.FromArgb(156, 200, 57), LinearGradientMode.Vertical);
				pe.Graphics.FillPath(brush, path);
				pe.Graphics.DrawPath(new Pen(Color.FromArgb(105, 142, 33)), path); 
				pe.Graphics.DrawPath(new Pen(Color.FromArgb(80, 92, 6)), path);
			}
			pe.Graphics.DrawPath(new Pen(Color.FromArgb(74, 137, 128)), p);
			
			p.Dispose();
			path.Dispose(); 
			brush.Dispose(); 
		}
		private void SetPosition() {
			// Inverse of SetRangeValue with truncation: value 5 over the same range gives 5 * 91 /
			// 10 = 45.5, so 45 + 8 = 53.
			_pos = (int)((double)(_value - _min) * (double)(_posmax - _posmin)/ (_max - _min)) + _posmin;
		}
		private void SetBallBoundary() {
			_Ball.X = _pos - (int)(_ballwidth / 2.0);
			// Centres the thumb vertically in the control height.
			_Ball.Y = (int)Math.Round(this.Height / 2.0 - Math.Round(_ballheight / 2.0));
			_Ball.Width = _ballwidth;
			_Ball.Height = _ballheight;
		}
		#endregion

		#region CustomEvents
		/// <summary>
		/// Backing delegate for ValueChanged, combined and removed under the synchronized
		/// accessors.
		/// </summary>
		private EventHandler s;
		[Category("Action"), Description("Occurs when the value of the control changed")]
		public event EventHandler ValueChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { s = (EventHandler)Delegate.Combine(s, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { s = (EventHandler)Delegate.Remove(s, value); }
		}
		#endregion

		#region Helper
		private GraphicsPath RoundedRectangle(Rectangle boundingRect, int cornerRadius, 
			int margin) {  
			GraphicsPath path = new GraphicsPath(); 
			// Builds the outline clockwise from four quarter arcs of diameter 2 * cornerRadius,
			// starting at the top-left corner; margin insets every corner, and CloseFigure adds
			// the final left edge.
			path.AddArc(boundingRect.X + margin, boundingRect.Y + margin, 
				cornerRadius*2, cornerRadius*2, 180, 90);  
			// Start the second arc at the top of the rectangle  
			// It is not necessary to "draw the line" from the  
			// first arc to the second, because the AddArc function  
			// positions the line drawing cursor at the end of   
			// the last arc added   
			path.AddArc(boundingRect.X + boundingRect.Width - margin - cornerRadius*2, boundingRect.Y + margin, 
				cornerRadius*2, cornerRadius*2, 270, 90);   
			// Draw line down to next arc  
			path.AddArc(boundingRect.X + boundingRect.Width - margin - cornerRadius*2, boundingRect.Y + boundingRect.Height - margin - cornerRadius*2, 
				cornerRadius*2, cornerRadius*2, 0, 90);   
			// Draw line left to final corner  
			path.AddArc(boundingRect.X + margin, boundingRect.Y + boundingRect.Height - margin - cornerRadius*2, 
				cornerRadius*2, cornerRadius*2, 90, 90);  
			// Close figure  
			path.CloseFigure();  
			return path;   
		}
		#endregion

		#region PublicMethods
		public void SetRange(int min, int max) {
			// A reversed range is ignored; otherwise only the bounds change, and Value and the
			// thumb are left as they are.
			if(min > max) return; 
			_min = min;
			_max = max;
		}
		#endregion

		#region Properties
		[Category("Behavior"), Description("The maximum value of for the position of the slider on the TrackBar.")]
		public int Maximum {
			get { return _max; }
			set {		
				// A maximum below the current minimum is ignored silently. A maximum below Value
				// brings Value down to it.
				if(value >= _min) {
					_max = value;
					if(_value > _max) Value = _max;
				}
			}
		}
		[Category("Behavior"), Description("The minimum value of for the position of the slider on the TrackBar.")]
		public int Minimum {
			get { return _min; }
			set {
				if(value <= _max) {
					_min = value;
					// Each accepted minimum also moves Value to that minimum, which raises
					// ValueChanged when Value was different.
					Value = value; 
				}
			}
		}
		[Category("Behavior"), Description("The position of the slider.")]
		public int Value {
			get { return _value; }
			set {
				// The event fires whenever the requested value differs from the stored one, even
				// when clamping leaves the stored value the same (for example 15 requested while
				// 10 is stored, with 10 as the maximum).
				if(value != _value) {
					if(value < _min) _value = _min;
					else if(value > _max) _value = _max;
					else _value = value;
					if(s != null) s(this, new EventArgs());
					SetPosition();
					this.Invalidate(true);
				}			
			}
		}
		#endregion
	}
	#endregion
}
