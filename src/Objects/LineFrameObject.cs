/*
 * Represents an ellipse or rectangle outline spanned by two corner points, built on LineObject's
 * path lists with exactly one draw path and one check path. The constructor and Resize run the
 * same chain: set _range, rebuild both paths through InitPath, widen the check path with the
 * selection pen for hit testing, then recompute _bounds and the anchors. ResetBounds only moves
 * the shape, rebuilding the paths and anchors. Draw re-creates the shape from _range and shifts it
 * so the bounds' top-left lands at the given point. Static helpers serve the drawing tool before
 * an object exists: previewing, rejecting zero-size input, and expanding the sized types into a
 * base shape and a second corner.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace KantanEcomapCore.Objects
{
    /// <summary>
    /// フレーム線
    /// </summary>
    class LineFrameObject : LineObject
    {
        /// <summary>
        /// 線の種別
        /// </summary>
        private LineFrameType _lineFrameType;
        /// <summary>
        /// 線の種別
        /// </summary>
        public LineFrameType LineFrameType
        {
            get { return _lineFrameType; }
        }

        /// <summary>
        /// 範囲
        /// </summary>
        private Rectangle _range;
        /// <summary>
        /// 範囲
        /// </summary>
        public Rectangle Range
        {
            get { return _range; }
        }

        /// <summary>
        /// 描画パス
        /// </summary>
        private GraphicsPath _drawPath
        {
            // Shortcut to the single entry of the inherited draw-path list. It is valid only after
            // the constructor has added that entry; reading it earlier would index an empty list
            // and throw.
            get { return _drawPaths[0]; }
        }

        /// <summary>
        /// チェックパス
        /// </summary>
        private GraphicsPath _checkPath
        {
            // Shortcut to the single check path, with the same index-0 precondition as _drawPath.
            get { return _checkPaths[0]; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="lineFrameType"></param>
        /// <param name="lineWidth"></param>
        /// <param name="lineType"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        public LineFrameObject(string objectId, LineFrameType lineFrameType, int lineWidth, LineType lineType, Point p1, Point p2)
            : base(objectId, lineWidth, lineType)
        {
            // Both lists must get their one path before _drawPath and _checkPath are used below,
            // because those accessors read index 0.
            this._drawPaths.Add(new GraphicsPath());
            this._checkPaths.Add(new GraphicsPath());

            this._lineFrameType = lineFrameType;
            // _range is the shape's box in drawing coordinates; every path, anchor and handle
            // position is derived from it.
            this._range = PointHelper.MakeRectangle(p1, p2);

            this.InitPath(_drawPath);
            this.InitPath(_checkPath);

            // Widening turns the check path into the area the selection pen would cover, which is
            // the line width plus the border allowance. Contains can then hit-test clicks near the
            // line, not only exactly on it.
            this._checkPath.Widen(base.GetSelectBorderPen());

            // Bounds come from the unwidened draw path plus the line width, so they enclose the
            // stroke but not the selection band.
            this._bounds = this.GetBounds();

            this.ResetAnchor();
        }

        /// <summary>
        /// 矩形
        /// </summary>
        /// <returns></returns>
        private Rectangle GetBounds()
        {
            // Rounds the flattened path's float bounds to whole pixels, then grows them by the
            // line width so the stroke's thickness fits inside. Example: path bounds
            // (10,20,100,60) with line width 5. Half the width is 2 by integer division, so the
            // box moves to (8,18) and grows to 105 by 65. That extends it 2 on the left and top
            // and 3 on the right and bottom.
            RectangleF bound = Rectangle.Round(this._drawPath.GetBounds());
            bound.Offset(-(this._lineWidth / 2), -(this._lineWidth / 2));
            bound.Width = bound.Width + this._lineWidth;
            bound.Height = bound.Height + this._lineWidth;
            return Rectangle.Round(bound);
        }

        /// <summary>
        /// パスの初期化
        /// </summary>
        /// <param name="path"></param>
        private void InitPath(GraphicsPath path)
        {
            // Reset lets the same path be rebuilt in place after a move or resize. Only Ellipse
            // and Square add a figure; any other type, such as the sized ones, leaves the path
            // empty.
            path.Reset();
            if (this._lineFrameType == LineFrameType.Ellipse)
            {
                path.AddEllipse(this._range);
            }
            else if (this._lineFrameType == LineFrameType.Square)
            {
                path.AddRectangle(this._range);
            }
            // Flatten replaces the ellipse's curves with line segments, so bounds, widening and
            // hit tests all work on a polygon approximation.
            path.Flatten();
        }

        /// <summary>
        /// 矩形の補正
        /// </summary>
        protected override void ResetBounds()
        {
            // Compares the current bounds' top-left with the base position; when they already
            // match, nothing moves.
            Rectangle bound = this.GetBounds();
            if (bound.X == base.X && bound.Y == base.Y)
            {
                return;
            }

            // The difference moves the whole shape. For example, bounds at (8,18) and a base
            // position of (50,40) shift _range by (42,22). _bounds itself is not reassigned here.
            int offsetX = base.X - bound.X;
            int offsetY = base.Y - bound.Y;

            this._range.Offset(offsetX, offsetY);

            // Both paths are rebuilt from the moved _range. The check path must be widened again
            // because InitPath resets it to a plain outline.
            this.InitPath(_drawPath);
            this.InitPath(_checkPath);
            this._checkPath.Widen(base.GetSelectBorderPen());

            this.ResetAnchor();
        }

        /// <summary>
        /// アンカーのリセット
        /// </summary>
        private void ResetAnchor()
        {
            // Anchors are recomputed from scratch; any type other than Ellipse or Square leaves
            // the list empty.
            this._anchors.Clear();
            if (this._lineFrameType == LineFrameType.Ellipse)
            {
                // Center of the box using integer division, e.g. range (0,0,200,120) gives
                // (100,60).
                int x = this._range.Left + this._range.Width / 2;
                int y = this._range.Top + this._range.Height / 2;
                // Walks 0 to 360 in steps of 45, so nine points are added, and the 0 and 360
                // points coincide. With the example range, 0 gives (200,60) and 90 gives
                // (100,120), the bottom, because screen y grows downward.
                for (int angle = 0; angle <= 360; angle += 45)
                {
                    int px = (int)(this._range.Width / 2 * Math.Cos(PointHelper.AngleToRadian(angle)));
                    int py = (int)(this._range.Height / 2 * Math.Sin(PointHelper.AngleToRadian(angle)));
                    this._anchors.Add(new Point(x + px, y + py));
                }
            }
            else if (this._lineFrameType == LineFrameType.Square)
            {
                // Eight points: the four corners, then the top and bottom midpoints, then the left
                // and right midpoints. These match the positions where PaintHandle draws its
                // handles.
                this._anchors.Add(new Point(this._range.Left, this._range.Top));
                this._anchors.Add(new Point(this._range.Right, this._range.Top));

                this._anchors.Add(new Point(this._range.Left, this._range.Bottom));
                this._anchors.Add(new Point(this._range.Right, this._range.Bottom));

                this._anchors.Add(new Point(this._range.Left + this._range.Width / 2, this._range.Top));
                this._anchors.Add(new Point(this._range.Left + this._range.Width / 2, this._range.Bottom));

                this._anchors.Add(new Point(this._range.Left, this._range.Top + this._range.Height / 2));
                this._anchors.Add(new Point(this._range.Right, this._range.Top + this._range.Height / 2));
            }
        }


        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void Draw(Graphics g, int x, int y)
        {
            // A fresh path is built on each call so the stored paths stay in drawing coordinates;
            // it is disposed at the end along with the matrix.
            GraphicsPath path = new GraphicsPath();
            this.InitPath(path);

            Matrix matrix = new Matrix();
            // The translation maps the bounds' top-left to (x, y). With _bounds at (8,18) and a
            // target of (0,0), the shape moves by (-8,-18).
            matrix.Translate(-_bounds.X + x, -_bounds.Y + y);

            path.Transform(matrix);

            g.DrawPath(this.GetPen(), path);
            matrix.Dispose();
            path.Dispose();
        }

        /// <summary>
        /// ハンドル描画
        /// </summary>
        /// <param name="g"></param>
        public override void PaintHandle(Graphics g)
        {
            // Ellipses also get their bounding box outlined, since their handles sit on the box
            // and not on the curve. Four round corner handles and four square midpoint handles
            // follow, at the same positions GetHandle tests.
            if (this._lineFrameType == LineFrameType.Ellipse)
            {
                g.DrawRectangle(SysConst.LinePointBorderPen, this._range);
            }

            //四隅
            PaintHandleEllipse(g, _range.Left, _range.Top);
            PaintHandleEllipse(g, _range.Right, _range.Top);

            PaintHandleEllipse(g, _range.Left, _range.Bottom);
            PaintHandleEllipse(g, _range.Right, _range.Bottom);

            //各辺の中点
            PaintHandleRectangle(g, _range.Left + _range.Width / 2, _range.Top);
            PaintHandleRectangle(g, _range.Left + _range.Width / 2, _range.Bottom);

            PaintHandleRectangle(g, _range.Left, _range.Top + _range.Height / 2);
            PaintHandleRectangle(g, _range.Right, _range.Top + _range.Height / 2);
        }

        /// <summary>
        /// プレビュー
        /// </summary>
        /// <param name="g"></param>
        /// <param name="linePoints"></param>
        /// <param name="mousePoint"></param>
        public static void PaintPreview(Graphics g, int lineWidth, LineType lineType, LineFrameType lineFrameType, List<Point> linePoints, Point mousePoint)
        {
            // Point.Empty marks that no start corner is known yet.
            Point fixP1 = Point.Empty;
            Point fixP2 = Point.Empty;

            // Sized types need no drag. The box starts at the mouse, takes its size from
            // GetFixingPoint2, and is then drawn as the plain Ellipse or Square type.
            if (IsFixingSize(lineFrameType))
            {
                fixP1 = mousePoint;
                fixP2 = GetFixingPoint2(lineFrameType, fixP1);
                lineFrameType = GetFixingFrameType(lineFrameType);
            }
            else
            {
                // Otherwise the first recorded point is one corner and the mouse is the other;
                // with no recorded point, fixP1 stays empty.
                if (0 < linePoints.Count)
                {
                    fixP1 = linePoints[0];
                }
                fixP2 = mousePoint;
            }

            // Ends without drawing when no start corner exists; Point.IsEmpty is true for (0,0).
            if (fixP1.IsEmpty)
            {
                return;
            }

            Pen pen = LineObject.GetPreviewPen(lineWidth, lineType);
            Rectangle range = PointHelper.MakeRectangle(fixP1, fixP2);

            // Only the two base types are drawn; after the mapping above, a sized type is always
            // one of them.
            if (lineFrameType == LineFrameType.Ellipse)
            {
                g.DrawEllipse(pen, range);
            }
            else if (lineFrameType == LineFrameType.Square)
            {
                g.DrawRectangle(pen, range);
            }
        }

        /// <summary>
        /// 線のチェック
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public static bool CheckFrameLine(Point p1, Point p2)
        {
            // Rejects a pair that shares an x or a y, which would span a box of zero width or
            // height. For example, (5,5) and (5,40) returns false.
            if (p1.X == p2.X)
            {
                return false;
            }
            if (p1.Y == p2.Y)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 固定サイズかどうか
        /// </summary>
        /// <param name="lineFrameType"></param>
        /// <returns></returns>
        public static bool IsFixingSize(LineFrameType lineFrameType)
        {
            // True only for the six sized variants; plain Ellipse and Square take their size from
            // two points instead.
            return lineFrameType == LineFrameType.EllipseSmall || lineFrameType == LineFrameType.EllipseMedium || lineFrameType == LineFrameType.EllipseLarge
                || lineFrameType == LineFrameType.SquareSmall || lineFrameType == LineFrameType.SquareMedium || lineFrameType == LineFrameType.SquareLarge;
        }

        /// <summary>
        /// 固定サイズの線の基本種別の取得
        /// </summary>
        /// <param name="lineFrameType"></param>
        /// <returns></returns>
        public static LineFrameType GetFixingFrameType(LineFrameType lineFrameType)
        {
            // Every value outside the three ellipse sizes maps to Square, including plain Ellipse,
            // so PaintPreview calls this only after IsFixingSize.
            if (lineFrameType == LineFrameType.EllipseSmall || lineFrameType == LineFrameType.EllipseMedium || lineFrameType == LineFrameType.EllipseLarge)
            {
                return LineFrameType.Ellipse;
            }

            return LineFrameType.Square;
        }

        /// <summary>
        /// ポイント２の取得
        /// </summary>
        /// <param name="lineFrameType"></param>
        /// <param name="p1"></param>
        /// <returns></returns>
        public static Point GetFixingPoint2(LineFrameType lineFrameType, Point p1)
        {
            // p2 starts as a copy of p1 and is offset by a fixed 5:3 size; e.g. p1 (10,10) with a
            // medium type gives (210,130). Any type that is not sized returns p1 unchanged.
            Point p2 = new Point(p1.X, p1.Y);
            
            if (lineFrameType == LineFrameType.EllipseSmall || lineFrameType == LineFrameType.SquareSmall)
            {
                p2.Offset(100, 60);
            }
            else if (lineFrameType == LineFrameType.EllipseMedium || lineFrameType == LineFrameType.SquareMedium)
            {
                p2.Offset(200, 120);
            }
            else if (lineFrameType == LineFrameType.EllipseLarge || lineFrameType == LineFrameType.SquareLarge)
            {
                p2.Offset(300, 180);
            }

            return p2;
        }

        /// <summary>
        /// ハンドルの取得
        /// </summary>
        /// <param name="xy"></param>
        /// <returns></returns>
        public override HandlePoint GetHandle(Point xy)
        {
            // Midpoints of the box, used by the edge handles.
            int centerY = this._range.Top + this._range.Height / 2;
            int centerX = this._range.Left + this._range.Width / 2;

            // One point is reused, and each test sets only the coordinate that changes. The blocks
            // below therefore depend on their order, each relying on the X or Y left by the one
            // before.
            Point p = new Point();

            //左上
            p.X = this._range.Left;
            p.Y = this._range.Top;
            // Each test checks a circle of HandleRadius around a handle, and the first hit wins.
            // On a box small enough for handles to overlap, left-side handles win over right-side
            // ones, and both win over Top and Bottom.
            if (PointHelper.InCircle(xy, p, SysConst.HandleRadius))
            {
                return HandlePoint.LeftTop;
            }

            //左
            p.Y = centerY;
            if (PointHelper.InCircle(xy, p, SysConst.HandleRadius))
            {
                return HandlePoint.Left;
            }

            //左下
            p.Y = this._range.Bottom;
            if (PointHelper.InCircle(xy, p, SysConst.HandleRadius))
            {
                return HandlePoint.LeftBottom;
            }

            //右上
            p.X = this._range.Right;
            p.Y = this._range.Top;
            if (PointHelper.InCircle(xy, p, SysConst.HandleRadius))
            {
                return HandlePoint.RightTop;
            }

            //右
            p.Y = centerY;
            if (PointHelper.InCircle(xy, p, SysConst.HandleRadius))
            {
                return HandlePoint.Right;
            }

            // 右下
            p.Y = this._range.Bottom;
            if (PointHelper.InCircle(xy, p, SysConst.HandleRadius))
            {
                return HandlePoint.RightBottom;
            }

            //上
            p.X = centerX;
            p.Y = this._range.Top;
            if (PointHelper.InCircle(xy, p, SysConst.HandleRadius))
            {
                return HandlePoint.Top;
            }

            //下
            p.Y = this._range.Bottom;
            if (PointHelper.InCircle(xy, p, SysConst.HandleRadius))
            {
                return HandlePoint.Bottom;
            }

            // None when the point lies outside every handle circle.
            return HandlePoint.None;
        }

        /// <summary>
        /// サイズの変更
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        public void Resize(Point p1, Point p2)
        {
            // Redoes the constructor's work on the existing paths: new box, rebuilt and rewidened
            // paths, new bounds and new anchors.
            this._range = PointHelper.MakeRectangle(p1, p2);

            this.InitPath(_drawPath);
            this.InitPath(_checkPath);
            this._checkPath.Widen(base.GetSelectBorderPen());

            this._bounds = this.GetBounds();

            this.ResetAnchor();
        }
    }
}
