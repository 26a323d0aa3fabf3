/*
 * Places an icon image on the canvas as a fixed 48 by 48 square and exposes eight anchor points
 * around it for line ends. Each bounds change reaches the ResetBounds override, which rebuilds the
 * anchors and their enclosing hit rectangle, so the anchors follow the current position. Paint
 * draws the image over a white background with a frame and then the hover or selection outline
 * from the base class.
 */
using KantanEcomapCore.Config;
using System.Drawing;

namespace KantanEcomapCore.Objects
{
    /// <summary>アイコンを扱うオブジェクト</summary>
    class IconObject : BaseObject
    {
        /// <summary>表示するアイコン情報</summary>
        private IconSetting _iconSetting = null;
        /// <summary>アイコンのID</summary>
        public string Id => _iconSetting.Id;
        /// <summary>表示するアイコン画像</summary>
        public Bitmap Img => _iconSetting.Img;

        /// <summary>表示するアイコンの座標</summary>
        private Point _iconXY = Point.Empty;
        /// <summary>X座標</summary>
        public int IconX
        {
            get { return _iconXY.X; }
            // Setting IconX or IconY changes only _iconXY; Bounds and the anchors stay where they
            // are.
            set { _iconXY.X = value; }
        }
        /// <summary>Y座標</summary>
        public int IconY
        {
            get { return _iconXY.Y; }
            set { _iconXY.Y = value; }
        }

        public IconObject(string objectId, IconSetting iconSetting) : base(objectId)
        {
            _iconSetting = iconSetting;

            // Size is fixed here; position stays at (0,0) until X, Y or Offset move it, each of
            // which rebuilds the anchors again.
            _bounds.Width = 48;
            _bounds.Height = 48;
            ResetBounds();
        }

        protected override void ResetBounds()
        {
            ResetAnchor();
        }

        /// <summary>線オブジェクトとの接続位置を再設定する</summary>
        private void ResetAnchor()
        {
            // Clearing first keeps the list at exactly eight entries. For bounds at (10,20) of
            // size 48 the points are the corners (10,20), (58,20), (10,68), (58,68), then the edge
            // midpoints (34,20), (34,68), (10,44), (58,44); these list positions are the indexes
            // that line connections store.
            _anchors.Clear();

            _anchors.Add(new Point(_bounds.Left, _bounds.Top));
            _anchors.Add(new Point(_bounds.Right, _bounds.Top));
            _anchors.Add(new Point(_bounds.Left, _bounds.Bottom));
            _anchors.Add(new Point(_bounds.Right, _bounds.Bottom));
            _anchors.Add(new Point(_bounds.Left + (_bounds.Width / 2), _bounds.Top));
            _anchors.Add(new Point(_bounds.Left + (_bounds.Width / 2), _bounds.Bottom));
            _anchors.Add(new Point(_bounds.Left, _bounds.Top + (_bounds.Height / 2)));
            _anchors.Add(new Point(_bounds.Right, _bounds.Top + (_bounds.Height / 2)));

            // The hit rectangle grows by half the radius on each side, so a click just outside the
            // icon edge can still pass AnchorContains.
            _anchorBounds = new Rectangle(_bounds.Left - SysConst.AnchorRadius / 2
                    , _bounds.Top - SysConst.AnchorRadius / 2
                    , _bounds.Width + SysConst.AnchorRadius
                    , _bounds.Height + SysConst.AnchorRadius
                    );
        }

        /// <summary>オブジェクトコピー</summary>
        public IconObject CopyObject(string objectId)
        {
            // The copy shares the same IconSetting but gets the new id and the default position
            // (0,0); the source object's position is not carried over.
            var copy = new IconObject(objectId, _iconSetting);
            return copy;
        }

        /// <summary>ドラッグ中のオブジェクトの描画</summary>
        /// <param name="g">描画先</param>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        public override void Draw(Graphics g, int x, int y)
        {
            g.DrawImage(_iconSetting.Img, x, y, H, W);
        }

        /// <summary>オブジェクトの描画</summary>
        /// <param name="g">描画先</param>
        public override void Paint(Graphics g)
        {
            g.FillRectangle(Brushes.White, X, Y, W, H);
            g.DrawImage(_iconSetting.Img, X, Y, W, H);
            // For a one-pixel pen, W - 1 and H - 1 put the frame's right and bottom edges on the
            // last pixel column and row inside the bounds.
            g.DrawRectangle(SysConst.IconBorderPen
                    , X
                    , Y
                    , W - 1
                    , H - 1
                    );
            // Drawn last so the hover or selection outline sits over the image and frame.
            PaintBorder(g);
        }
    }
}
