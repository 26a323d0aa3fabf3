/*
 * Holds the shared state of a drawable canvas object: an id, a selection or hover state, its
 * bounding rectangle, and a list of anchor points where line ends can attach. Position changes
 * through X, Y or Offset all end in the overridable ResetBounds hook, so a subclass can rebuild
 * anchors from the new bounds. Mouse handling calls Hover and SelectObject to change State, and
 * PaintBorder reads State to draw the matching outline. Line connection code uses AnchorContains
 * as a coarse rectangle test, then GetAnchorIdx to pick a point, and GetAnchor to read that point
 * back by index.
 */
using KantanEcomapCore.Config;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace KantanEcomapCore.Objects
{
    /// <summary>オブジェクトの基本クラス</summary>
    class BaseObject : IDisposable
    {
        /// <summary>オブジェクトID</summary>
        protected string _objectId = string.Empty;
        /// <summary>オブジェクトID</summary>
        public string ObjectId => _objectId;

        /// <summary>オブジェクトの状態</summary>
        protected ObjectState _state = ObjectState.None;
        /// <summary>オブジェクトの状態</summary>
        public ObjectState State => _state;

        /// <summary>選択時の枠線の左上の描画調整</summary>
        private static int _selectBorderPenPadLT = (int)(SysConst.SelectBorderPenWidth / 2);
        /// <summary>選択時の枠線の右下の描画調整</summary>
        private static int _selectBorderPenPadRB = (int)(SysConst.SelectBorderPenWidth);
        /// <summary>マウスオーバーとき枠線の左上の描画調整</summary>
        private static int _mouseOverBorderPadLT = (int)(SysConst.MouseOverBorderPenWidth / 2);
        /// <summary>マウスオーバーとき枠線の右下の描画調整</summary>
        private static int _mouseOverBorderPadRB = (int)(SysConst.MouseOverBorderPenWidth);

        /// <summary>オブジェクトが存在するRectangle</summary>
        protected Rectangle _bounds = Rectangle.Empty;
        /// <summary>オブジェクトが存在するRectangle</summary>
        public Rectangle Bounds => _bounds;
        /// <summary>X座標</summary>
        public virtual int X
        {
            get { return _bounds.X; }
            // Setting X moves the rectangle without changing its size, then ResetBounds lets a
            // subclass recompute anything derived from the position, such as anchors.
            set { _bounds.X = value; ResetBounds(); }
        }
        /// <summary>Y座標</summary>
        public virtual int Y { 
            get { return _bounds.Y; }
            set { _bounds.Y = value; ResetBounds(); }
        }
        /// <summary>幅</summary>
        public virtual int W => _bounds.Width;
        /// <summary>高さ</summary>
        public virtual int H => _bounds.Height;

        /// <summary>線オブジェクトとの接続点を作る点リスト</summary>
        protected List<Point> _anchors = new List<Point>();
        /// <summary>接続位置が存在するRectangle</summary>
        protected Rectangle _anchorBounds = Rectangle.Empty;
        /// <summary>接続位置が存在するRectangle</summary>
        public Rectangle AnchorBounds => _anchorBounds;

        /// <summary>線オブジェクトとの接続ターゲットにするか</summary>
        protected bool _anchorTarget = false;
        /// <summary>線オブジェクトとの接続ターゲットにするか</summary>
        public bool AnchorTarget
        {
            get { return _anchorTarget; }
            set { _anchorTarget = value; }
        }

        /// <summary>
        /// The id is stored as given; bounds start as an empty rectangle at (0,0), so a subclass
        /// must set the size.
        /// </summary>
        public BaseObject(string objectId)
        {
            _objectId = objectId;
        }

        /// <summary>バウンドの状態変化時の共通処理</summary>
        protected virtual void ResetBounds()
        {

        }

        /// <summary>ドラッグ移動</summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        public virtual void Offset(int x, int y)
        {
            _bounds.Offset(x, y);
            // Called after the shift so that anchor points a subclass derives from the bounds
            // describe the new position rather than the old one.
            ResetBounds();
        }

        /// <summary>位置指定が有効領域内にあるか調べる</summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <returns></returns>
        public virtual bool Contains(int x, int y)
        {
            return _bounds.Contains(x, y);
        }

        /// <summary>位置指定が有効領域内にあるか調べる</summary>
        /// <param name="xy">座標</param>
        /// <returns></returns>
        public virtual bool Contains(Point xy)
        {
            return _bounds.Contains(xy);
        }

        /// <summary>選択状態の設定</summary>
        /// <param name="select">選択中であるか</param>
        public void SelectObject(bool select)
        {
            _state = select ? ObjectState.Selected : ObjectState.None;
        }

        /// <summary>マウスオーバー処理</summary>
        /// <param name="enter">マウスオーバーか</param>
        public void Hover(bool enter)
        {
            // A selected object keeps its selection while the pointer passes over or leaves it;
            // only SelectObject(false) returns it to None.
            if (ObjectState.Selected == _state) return;
            _state = enter ? ObjectState.Over : ObjectState.None;
        }

        /// <summary>枠線の描画</summary>
        /// <param name="g">描画領域</param>
        protected void PaintBorder(Graphics g)
        {
            // State None matches no case and draws nothing, so an object that is neither hovered
            // nor selected has no outline.
            switch (State)
            {
                case ObjectState.Over:
                    g.DrawRectangle(SysConst.MouseOverBorderPen
                                , X + _mouseOverBorderPadLT
                                , Y + _mouseOverBorderPadLT
                                , W - _mouseOverBorderPadRB
                                , H - _mouseOverBorderPadRB
                                );
                    break;
                case ObjectState.Selected:
                    g.DrawRectangle(SysConst.SelectBorderPen
                                , X + _selectBorderPenPadLT
                                , Y + _selectBorderPenPadLT
                                , W - _selectBorderPenPadRB
                                , H - _selectBorderPenPadRB
                                );
                    break;
            }
        }

        /// <summary>ドラッグ中のオブジェクトの描画</summary>
        /// <param name="g">描画先</param>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        public virtual void Draw(Graphics g, int x, int y)
        {

        }

        /// <summary>オブジェクトの描画</summary>
        /// <param name="g">描画先</param>
        public virtual void Paint(Graphics g)
        {

        }

        /// <summary>線オブジェクトとの接続位置が指定した点を含むか調べる</summary>
        /// <param name="xy">判定する位置</param>
        /// <returns></returns>
        public virtual bool AnchorContains(Point xy)
        {
            // Without anchors there is nothing to connect to, so the rectangle test is skipped
            // even if _anchorBounds holds a value.
            if (0 >= _anchors.Count) return false;
            return _anchorBounds.Contains(xy);
        }

        /// <summary>線オブジェクトとの接続可能位置の取得処理</summary>
        /// <param name="xy">判定する位置</param>
        /// <returns></returns>
        public int GetAnchorIdx(Point xy)
        {
            for (int i = 0; i < _anchors.Count; i++)
            {
                // Returns the first anchor whose circle of AnchorRadius contains the point, so
                // where circles overlap the earlier list entry wins; -1 means the point is near no
                // anchor.
                if (PointHelper.InCircle(xy, _anchors[i], SysConst.AnchorRadius)) return i;
            }
            return -1;
        }

        /// <summary>線オブジェクトとの接続位置の取得処理</summary>
        /// <param name="idx">対象インデックス</param>
        /// <returns></returns>
        public Point GetAnchor(int idx)
        {
            // An out-of-range index, including the -1 that GetAnchorIdx returns on a miss, yields
            // Point.Empty, i.e. (0,0), instead of throwing.
            if (0 > idx) return Point.Empty;
            if (_anchors.Count <= idx) return Point.Empty;
            return _anchors[idx];
        }

        /// <summary>線オブジェクトとの接続位置を描画</summary>
        public virtual void PaintAnchor(Graphics g)
        {
            // Anchors are only drawn while AnchorTarget is set, so they show only on objects
            // offered as connection targets.
            if (!_anchorTarget) return;

            foreach (var point in _anchors)
            {
                PaintAnchorEllipse(g, point.X, point.Y);
            }
        }

        /// <summary>線オブジェクトとの接続位置を描画</summary>
        protected void PaintAnchorEllipse(Graphics g, int x, int y)
        {
            // The circle is centred on the anchor: with a radius of 5 the 10 by 10 box starts at
            // (x-5, y-5). Filling before outlining keeps the outline visible on top of the fill.
            int size = SysConst.AnchorRadius * 2;
            g.FillEllipse(SysConst.AnchorBrush
                    , x - SysConst.AnchorRadius
                    , y - SysConst.AnchorRadius
                    , size
                    , size
                    );
            g.DrawEllipse(SysConst.AnchorPen
                    , x - SysConst.AnchorRadius
                    , y - SysConst.AnchorRadius
                    , size
                    , size
                    );
        }

        /// <summary>
        /// Empty here; a subclass can override it to release resources it owns.
        /// </summary>
        public virtual void Dispose()
        {

        }
    }
}
