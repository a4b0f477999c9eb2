namespace Framework.UIComponent
{
	using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

	/// <summary>
	/// Summary description for FieldControl.
	/// </summary>
	internal class FieldControl : System.Windows.Forms.TextBox
	{
        #region event
        private FocusChangedHandler focusChangedHandler;
        /// <summary>
        /// FocusChanged the event handler that users can register with to be notified when the focus changes when user enter keypad.
        /// </summary>
        public event FocusChangedHandler FocusChangedEvent
        {
            // Add and remove lock on the instance, so subscriptions from different threads do not
            // lose each other.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.focusChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.focusChangedHandler -= value;
            }
        }
        #endregion
        #region Filed

        private bool invalidKey;

        private bool doNotMoveMark;

        #endregion
        #region 方法
        /// <summary>
        /// Initializes a new instance of the <see cref="FieldControl"/> class.
        /// </summary>
		public FieldControl()
		{
			this.BackColor = Common.commonBackColor;
            this.ForeColor = Common.SkinStyle == Common.SkinEnum.Consumer ? Common.consumerEnabledTextColor : Common.commercialEnabledTextColor;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// Three characters per field. When the text reaches this length, OnTextChanged moves
			// focus to the next field.
			this.MaxLength = 3;
			this.TabStop = false;
			this.Text = "";	//allow null string
			this.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		}
        #region private method

        /// <summary>
        /// if user input control, then front field while focus jump to next control, and we forbidden user input control
        /// by using "handle key press".
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
		private bool invalidKeyProc(KeyEventArgs e)
		{
			// Only plain digits from either the main row or the numpad are accepted. A digit with
			// Shift or any other modifier is rejected.
			if (	// valid key
				((e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
				||	(e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9))
				&& e.Modifiers == Keys.None)
			{
				return false;
			}
				// special case #1
			else if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
			{
				// Backspace and Delete edit in place. The flag stops the next text change from
				// jumping the caret to the end.
				doNotMoveMark = true;
				return false;
			}

				// special case #3
			else if (	// forbiden to delete all control
				((e.KeyCode == Keys.X || e.KeyCode == Keys.C || e.KeyCode == Keys.V) && e.Modifiers == Keys.Control))
			{
				// Ctrl+X, Ctrl+C and Ctrl+V are let through.
				if (e.Modifiers == Keys.Control)
				{
					return false;
				}
				return true;
			}
			else
				return true;
		}
		#endregion
        #endregion
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.KeyDown"></see> event.
        /// </summary>
        /// <param name="e">
        /// See <see cref="M:System.Windows.Forms.Control.OnKeyDown(System.Windows.Forms.KeyEventArgs)"></see>
        /// for more information.
        /// </param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// The verdict is stored here because KeyPress arrives afterwards and carries no key
			// code to re-check.
			invalidKey = invalidKeyProc( e );

			switch (e.KeyCode)
			{
				case Keys.Back:
					// Backspace at the very start hands focus to the previous field instead of
					// deleting.
					if (this.SelectionStart == 0)
					{
						if (this.focusChangedHandler != null)
						{	// parent form in a better position to
							// move focus backward
							this.focusChangedHandler(this, FocusChangedDirection.Previous, SelectionType.Delete);
						}
					}
					break;

				case Keys.Space:
				case Keys.OemPeriod:
				case Keys.Decimal:      
					// A separator key moves to the next field only when the caret is after some
					// typed text and nothing is selected.
					if (this.SelectionLength == 0 && this.TextLength > 0 && this.SelectionStart > 0)
					{
						if (this.focusChangedHandler != null)
						{	// parent form in a better position to
							// move focus forward
							this.focusChangedHandler(this, FocusChangedDirection.Next, SelectionType.All);
						}
					}
					break;

				case Keys.Left:
				case Keys.Up:
					if (e.Modifiers == Keys.Control)
					{	// go left no matter what / 左移焦点
						if (this.focusChangedHandler != null)
						{	// parent form in a better position to move focus
							this.focusChangedHandler(this, FocusChangedDirection.Previous, SelectionType.All);
						}
					}
					else if (this.SelectionStart == 0 && this.SelectionLength == 0)
					{	// forward left if at beginning or left with nothing selected
						if (this.focusChangedHandler != null)
						{	// parent form in a better position to move focus
							this.focusChangedHandler(this, FocusChangedDirection.Previous, SelectionType.None);
						}
					}

					break;

				case Keys.Right:
				case Keys.Down:
					if (e.Modifiers == Keys.Control)
					{	// go right no matter what
						if (this.focusChangedHandler != null)
						{	// parent form in a better position to move focus
							this.focusChangedHandler(this, FocusChangedDirection.Next, SelectionType.All);
						}
					}
					else if (this.SelectionLength == 0 && this.SelectionStart == this.TextLength)
					{	// forward right at end or right with nothing selected
						if (this.focusChangedHandler != null)
						{	// parent form in a better position to move focus
							this.focusChangedHandler(this, FocusChangedDirection.Next, SelectionType.None);
						}
					}
					break;
			}
			base.OnKeyDown(e);
		}
		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.KeyPress"></see> event.
		/// </summary>
		/// <param name="e">
		/// See <see cref="M:System.Windows.Forms.Control.OnKeyDown(System.Windows.Forms.KeyEventArgs)"></see>
		/// for more information.
		/// </param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Marking the press handled drops the character for keys rejected in OnKeyDown.
			e.Handled = invalidKey;
			base.OnKeyPress(e);
		}
        /// <summary>
        /// Raises the TextChanged event.
        /// </summary>
        /// <param name="e">
        /// See <see cref="M:System.Windows.Forms.Control.OnTextChanged(System.EventArgs)"></see>
        /// for more information.
        /// </param>
        protected override void OnTextChanged(EventArgs e)
		{
			// After typing, the caret is pushed to the end. Deletes keep it where it is.
			if (!doNotMoveMark)
			{
				this.SelectionStart = this.TextLength;
			}

			// The flag covers only one text change and is reset every time.
			doNotMoveMark = false;

			// Only a field being typed in hands the focus on; text set in code leaves it.
			if (this.TextLength == this.MaxLength && this.Focused)
			{
                // user has reached limit
				if (this.focusChangedHandler != null)
				{
					// parent form in a better position to move focus
					this.focusChangedHandler(this, FocusChangedDirection.Next, SelectionType.All);
				}
			}
			base.OnTextChanged(e);
		}
	}
}
