/*
 * A Panel that draws a one-pixel frame in BorderColor over its background while that color is set,
 * and repaints in full on each resize so the frame follows the new edges.
 */
#region

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace KantanEcomapCore.Base
{
    internal class BorderPanel : Panel
    {
        #region フィールド

        /// <summary>枠の色</summary>
        private Color _borderColor = Color.Empty;

        #endregion

        #region プロパティ

        /// <summary>枠の色</summary>
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 背景を描画
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Color.Empty is the default and means no frame is drawn.
            if (_borderColor != Color.Empty) {
                using (Pen pen = new Pen(_borderColor)) {
                    // Width - 1 and Height - 1 keep the right and bottom strokes inside the client
                    // area. For a 100x50 panel the frame covers x 0..99 and y 0..49.
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }

        /// <summary>
        /// サイズ変更時
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // Refresh repaints at once, so the frame is redrawn along the new edges.
            Refresh();
        }

        #endregion
    }
}
