namespace EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput
{
    #region Using Directives

    using global::System;
    using global::System.Security.Permissions;

    #endregion

    /// <summary>
    /// Provides data for the KeyUp or KeyDown event.
    /// </summary>
    public class KeyEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the key code in the low bits and the modifier flags in the high bits; every
        /// property below is derived from this value.
        /// </summary>
        private readonly Keys keyData;
        private bool handled;
        private bool suppressKeyPress;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyEventArgs"/> class.
        /// </summary>
        /// <param name="keyData">
        /// A <see cref="T:Keys"/> that represents the key that was pressed.
        /// </param>
        public KeyEventArgs(Keys keyData)
        {
            this.keyData = keyData;
        }

        /// <summary>
        /// Gets a value indicating whether the ALT key was pressed.
        /// </summary>
        ///
        /// <returns>
        /// True if the ALT key was pressed; otherwise, false.
        /// </returns>
        public virtual bool Alt
        {
            // Checks that the Alt flag is set and ignores the other modifiers; Ctrl+Alt+X still
            // gives true.
            get { return (this.keyData & Keys.Alt) == Keys.Alt; }
        }

        /// <summary>
        /// Gets a value indicating whether the CTRL key was pressed.
        /// </summary>
        ///
        /// <returns>
        /// True if the CTRL key was pressed; otherwise, false.
        /// </returns>
        public bool Control
        {
            get { return (this.keyData & Keys.Control) == Keys.Control; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the event was handled.
        /// </summary>
        ///
        /// <returns>
        /// True if the event was handled; otherwise, false.
        /// </returns>
        public bool Handled
        {
            get { return this.handled; }
            set { this.handled = value; }
        }

        /// <summary>
        /// Gets the keyboard code for a <see cref="E:System.Windows.Forms.Control.KeyDown" /> or <see cref="E:System.Windows.Forms.Control.KeyUp" />
        /// event.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.Forms.Keys" /> value that is the key code for
        /// the event.
        /// </returns>
        public Keys KeyCode
        {
            get
            {
                // Masking with KeyCode drops the modifier bits. A code that Keys doesn't define
                // gives None.
                Keys keyCode = this.keyData & Keys.KeyCode;
                if (Enum.IsDefined(typeof(Keys), (int)keyCode))
                {
                    return keyCode;
                }
                else
                {
                    return Keys.None;
                }
            }
        }

        /// <summary>
        /// Gets the keyboard value for a <see cref="E:System.Windows.Forms.Control.KeyDown" /> or <see cref="E:System.Windows.Forms.Control.KeyUp" />
        /// event.
        /// </summary>
        ///
        /// <returns>
        /// The integer representation of the <see cref="P:System.Windows.Forms.KeyEventArgs.KeyCode" /> property.
        /// </returns>
        public int KeyValue
        {
            // Keeps the low 16 bits; for Ctrl+A the Control bit falls away and only the code of A
            // is left.
            get { return (int)this.keyData & 0xFFFF; }
        }

        /// <summary>
        /// Gets the key data for a <see cref="E:System.Windows.Forms.Control.KeyDown" /> or <see cref="E:System.Windows.Forms.Control.KeyUp" />
        /// event.
        /// </summary>
        ///
        /// <returns>
        /// A <see cref="T:System.Windows.Forms.Keys" /> that represents the key that raised
        /// the event, in bitwise combination with values representing any modifier keys
        /// that were pressed.
        /// </returns>
        public Keys KeyData
        {
            get { return this.keyData; }
        }

        /// <summary>
        /// Gets the modifier flags for a <see cref="E:System.Windows.Forms.Control.KeyDown" />
        /// or <see cref="E:System.Windows.Forms.Control.KeyUp" /> event.
        /// The flags indicate which combination of CTRL, SHIFT, and ALT keys was pressed.
        /// </summary>
        ///
        /// <returns>
        /// A <see cref="T:System.Windows.Forms.Keys" /> value that represents one or more
        /// modifier flags.
        /// </returns>
        public Keys Modifiers
        {
            // Only the Ctrl, Shift and Alt bits remain; the key code is removed.
            get { return this.keyData & Keys.Modifiers; }
        }

        /// <summary>
        /// Gets a value indicating whether the SHIFT key was pressed.
        /// </summary>
        ///
        /// <returns>
        /// True if the SHIFT key was pressed; otherwise, false.
        /// </returns>
        public virtual bool Shift
        {
            get { return (this.keyData & Keys.Shift) == Keys.Shift; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the key event should be passed
        /// on to the underlying control.
        /// </summary>
        ///
        /// <returns>
        /// True if the key event should not be sent to the underlying control; otherwise,
        /// false.
        /// </returns>
        public bool SuppressKeyPress
        {
            get { return this.suppressKeyPress; }
            set
            {
                this.suppressKeyPress = value;
                // Setting SuppressKeyPress also sets Handled to the same value, so clearing it
                // clears Handled too.
                this.handled = value;
            }
        }
    }
}
