/*
 * Shows a half-transparent, borderless, topmost window holding an image that follows the cursor
 * while the left mouse button stays down. DragStart builds the window and attaches the caller's
 * end handler. A 10 ms timer then moves the window on each tick; once the left button is up, it
 * hides the window, raises the handler and disposes the window. Escape ends the drag without
 * raising the handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace KantanEcomapCore.Base
{
    /// <summary>
    /// ドラッグ時に使用する透過フォーム
    /// </summary>
    class DragImg : Form
    {
        class ActiveTitle : NativeWindow
        {
            protected override void WndProc(ref Message m)
            {
                // While the handle is assigned, message 0x86 reaching the active form's window
                // gets WParam 1 before default handling, and this lasts only for the construction
                // of the DragImg in DragStart.
                if (m.Msg == 0x86) m.WParam = (IntPtr)1;
                base.WndProc(ref m);
            }
        }
        /// <summary>
        /// ドラッグ時に使用する透過フォームをドラッグの開始位置に表示
        /// </summary>
        /// <param name="img">透過フォーム画像</param>
        /// <param name="dragPosition">画像の表示位置</param>
        /// <param name="dragEnd">ドラッグ終了イベントハンドラ</param>
        public static void DragStart(Image img, Point dragPosition, EventHandler dragEnd)
        {
            // Any exception, such as one thrown when no form is active, is swallowed: no drag
            // window appears and dragEnd is never raised.
            try
            {
                ActiveTitle at = new ActiveTitle();
                at.AssignHandle(Form.ActiveForm.Handle);
                // The handler is attached after the constructor has started the timer, which works
                // because ticks arrive through the message loop, so none fires before this
                // statement.
                new DragImg(img, dragPosition)._dragEnd += dragEnd;
                at.ReleaseHandle();
            }
            catch { }
        }

        Timer _t;
        /// <summary>
        /// Grab offset inside the image, since the window's top-left is the cursor minus _p: cursor
        /// (300,200) with _p (10,15) gives Left 290, Top 185.
        /// </summary>
        Point _p;
        EventHandler _dragEnd;
        private DragImg(Image img, Point p)
        {
            SuspendLayout();
            _p = p;
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            // Kept nearly invisible until OnShown raises it to 0.5; white pixels of the image are
            // cut out by TransparencyKey.
            Opacity = 0.01;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            TransparencyKey = Color.White;
            BackColor = Color.White;
            MaximumSize = img.Size;
            ClientSize = img.Size;
            BackgroundImage = img;
            _t = new Timer();
            _t.Interval = 10;
            _t.Tick += new EventHandler(_t_Tick);
            ResumeLayout(false);
            _t.Start();
            Top = Cursor.Position.Y - p.Y;
            Left = Cursor.Position.X - p.X;
            Visible = true;
        }

        protected override void OnShown(EventArgs e)
        {
            ClientSize = MaximumSize;
            Opacity = 0.5;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _t.Stop();
                Visible = false;
                // Mono does not give the focus back to the form when this window closes.
                Form.ActiveForm?.ActiveControl?.Focus();
                // The handler is cleared without being invoked, so a cancelled drag never reaches
                // the caller.
                _dragEnd = null;
                _t.Dispose();
                base.Dispose();
            }
        }

        private void _t_Tick(object sender, EventArgs e)
        {
            if (Control.MouseButtons != MouseButtons.Left)
            {
                _t.Stop();
                Visible = false;
                // Mono does not give the focus back to the form when this window closes.
                Form.ActiveForm?.ActiveControl?.Focus();
                // The handler runs after hiding and refocusing, and it is nulled afterwards so it
                // fires once.
                if (_dragEnd != null) _dragEnd(this, EventArgs.Empty);
                _dragEnd = null;
                _t.Dispose();
                base.Dispose();
                return;
            }
            Top = Cursor.Position.Y - _p.Y;
            Left = Cursor.Position.X - _p.X;

        }
    }
}
