/*
 * Button that paints only its background image at the origin and, while the pointer is over it, a
 * border drawn with the shared mouse-over pen; entering and leaving toggle the flag and force an
 * immediate repaint.
 */
using System;
using System.Windows.Forms;

namespace KantanEcomapCore.Base
{
    /// <summary>
    /// フラットデザイン ボタン
    /// </summary>
    class FlatButton : Button
    {
        /// <summary>
        /// Insets are computed once from the pen width so the stroke stays inside the control: a
        /// width of 2 draws the rectangle at (1,1), sized Width-2 by Height-2.
        /// </summary>
        static int _mouseOverBorderPadLT = (int)SysConst.MouseOverBorderPen.Width / 2;
        static int _mouseOverBorderPadRB = (int)SysConst.MouseOverBorderPen.Width;
        bool _over;
        public FlatButton() { }
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(BackgroundImage, 0, 0);
            if (_over)
            {
                e.Graphics.DrawRectangle(SysConst.MouseOverBorderPen, _mouseOverBorderPadLT, _mouseOverBorderPadLT, Width - _mouseOverBorderPadRB, Height - _mouseOverBorderPadRB);
            }
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _over = true;
            this.Refresh();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _over = false;
            this.Refresh();
        }
    }
}
