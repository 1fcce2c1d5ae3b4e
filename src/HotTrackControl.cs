/*
 * Draws a one-pixel border around a user control and, when hot tracking is on, switches the border
 * to a highlight colour while the control has focus or is flagged as under the mouse. The Paint
 * handler draws the plain border in BorderCol. WndProc then lets the base class paint and, on
 * WM_PAINT or WM_CTLCOLOREDIT, redraws the same rectangle through the window DC in a colour chosen
 * from _hotTrack, Focused and _isMouseOver. The property setters, SetMouseOver and the focus
 * overrides store state and call Invalidate, which leaves the colour choice to WndProc.
 */
using Tool.Handler;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tool.MainForm
{
    [ToolboxItem(false)]
    internal class HotTrackControl : UserControl
    {
        private const int WM_PAINT = 0x000F;
        private const int WM_CTLCOLOREDIT = 0x0133;

        private bool _isMouseOver;
        private bool _hotTrack = true;
        /// <summary>
        /// Protected so that derived controls draw their inner lines in the same colour;
        /// TitledTextBox uses it for the line above its status strip.
        /// </summary>
        protected Color BorderCol = Color.FromArgb(200, 200, 200);
        private Color _hotColor = Color.FromArgb(170, 185, 205);

        internal HotTrackControl()
        {
            Paint += (s, e) =>
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, BorderCol, ButtonBorderStyle.Solid);
            };
        }

        [Category("行为")]
        [Description("获得或设置一个值，指示当鼠标经过控件时控件边框是否发生变化。只在控件的BorderStyle为FixedSingle时有效")]
        [DefaultValue(true)]
        public bool HotTrack
        {
            get
            {
                return this._hotTrack;
            }
            set
            {
                this._hotTrack = value;
                this.Invalidate();
            }
        }

        [Category("外观")]
        [Description("获得或设置控件的边框颜色")]
        [DefaultValue(typeof(Color), "200, 200, 200")]
        public Color BorderColor
        {
            get
            {
                return BorderCol;
            }
            set
            {
                BorderCol = value;
                this.Invalidate();
            }
        }

        [Category("外观")]
        [Description("获得或设置当鼠标经过控件时控件的边框颜色。只在控件的BorderStyle为FixedSingle时有效")]
        [DefaultValue(typeof(Color), "170, 185, 205")]
        public Color HotColor
        {
            get
            {
                return this._hotColor;
            }
            set
            {
                this._hotColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The caller sets the flag. The repaint is skipped while hot tracking is off because the
        /// colour ignores the flag then, but the flag is kept and used as soon as HotTrack is
        /// switched back on.
        /// </summary>
        internal void SetMouseOver(bool b)
        {
            this._isMouseOver = b;
            if (this._hotTrack)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获得焦点时触发
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (this._hotTrack)
            {
                this.Invalidate();
            }
            base.OnGotFocus(e);
        }

        /// <summary>
        /// 失去焦点时触发
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            if (this._hotTrack)
            {
                this.Invalidate();
            }
            base.OnLostFocus(e);
        }

        protected override void WndProc(ref Message m)
        {
            // Base handling runs first so that the border drawn below lands on top of whatever the
            // control just painted.
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT || m.Msg == WM_CTLCOLOREDIT)
            {
                IntPtr hdc = NativeMethods.GetWindowDC(m.HWnd);
                if (hdc.ToInt32() == 0)
                {
                    return;
                }
                Pen p = new Pen(this.BorderCol, 1);
                // With hot tracking off, the pen keeps BorderCol. Focus takes precedence over the
                // mouse flag, so a focused control stays highlighted after the mouse leaves.
                if (this._hotTrack)
                {
                    if (this.Focused)
                    {
                        p.Color = this._hotColor;
                    }
                    else
                    {
                        p.Color = this._isMouseOver ? this._hotColor : this.BorderCol;
                    }
                }
                Graphics g = Graphics.FromHdc(hdc);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // A one-pixel pen covers width plus one pixels, so a 430 by 198 control gets a
                // rectangle from (0,0) to (429,197), its outermost pixels.
                g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
                g.Dispose();
                p.Dispose();
                m.Result = IntPtr.Zero;
                NativeMethods.ReleaseDC(m.HWnd, hdc);
            }
        }
    }
}
