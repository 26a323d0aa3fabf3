/*
 * Represents a line through a list of placed points, drawn as an open or closed, straight or
 * curved figure depending on its type. Like the frame object, it keeps one draw path and one check
 * path in LineObject's lists. InitPath builds both from _linePoints, the check path is widened by
 * the selection pen for hit testing, and _bounds follows from the draw path. ResetBounds moves the
 * points themselves, while the static PaintPreview and CheckFreeLine serve the drawing tool before
 * an object exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace KantanEcomapCore.Objects
{
    /// <summary>
    /// フリー線
    /// </summary>
    class LineFreeObject : LineObject
    {
        /// <summary>
        /// 線の種別
        /// </summary>
        private LineFreeType _lineFreeType;
        /// <summary>
        /// 線の種別
        /// </summary>
        public LineFreeType LineFreeType
        {
            get { return _lineFreeType; }
        }

        /// <summary>
        /// 線の位置（３点以上）
        /// </summary>
        private List<Point> _linePoints = new List<Point>();
        /// <summary>
        /// 線の位置（３点以上）
        /// </summary>
        public List<Point> LinePoints
        {
            // Returns the internal list, not a copy. Changes made through it reach the object but
            // are not reflected in the paths or bounds until InitPath runs again.
            get { return _linePoints; }
        }

        /// <summary>
        /// 描画パス
        /// </summary>
        private GraphicsPath _drawPath
        {
            get { return _drawPaths[0]; }
        }

        /// <summary>
        /// チェックパス
        /// </summary>
        private GraphicsPath _checkPath
        {
            get { return _checkPaths[0]; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="lineFreeType"></param>
        /// <param name="lineWidth"></param>
        /// <param name="lineType"></param>
        /// <param name="linePoints"></param>
        public LineFreeObject(string objectId, LineFreeType lineFreeType, int lineWidth, LineType lineType, List<Point> linePoints)
            : base(objectId, lineWidth, lineType)
        {
            // Both paths must exist before _drawPath and _checkPath read index 0.
            this._drawPaths.Add(new GraphicsPath());
            this._checkPaths.Add(new GraphicsPath());

            this._lineFreeType = lineFreeType;
            // The points are copied into the object's own list, so the caller's list can change
            // afterwards without affecting this object.
            this._linePoints.AddRange(linePoints);

            this.InitPath(_drawPath);
            this.InitPath(_checkPath);

            // Widened to the selection pen's width so that clicks near the line also hit it.
            this._checkPath.Widen(base.GetSelectBorderPen());

            this._bounds = this.GetBounds();
        }

        /// <summary>
        /// 矩形
        /// </summary>
        /// <returns></returns>
        private Rectangle GetBounds()
        {
            // Same bounds rule as the frame object. The rounded path box grows by the line width:
            // line width / 2 (integer division) on the left and top, and the remainder on the
            // right and bottom.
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
            path.Reset();
            // Fence types close the figure as a smooth closed curve or a polygon, while Continuous
            // types stay open as a cardinal curve or a polyline. Any other type leaves the path
            // empty.
            if (this._lineFreeType == LineFreeType.FenceCurve)
            {
                path.AddClosedCurve(_linePoints.ToArray());
            }
            else if (this._lineFreeType == LineFreeType.FenceStraight)
            {
                path.AddPolygon(_linePoints.ToArray());
            }
            else if (this._lineFreeType == LineFreeType.ContinuousCurve)
            {
                path.AddCurve(_linePoints.ToArray());
            }
            else if (this._lineFreeType == LineFreeType.ContinuousStraight)
            {
                path.AddLines(_linePoints.ToArray());
            }
            // Flattening turns curves into line segments for bounds and hit testing.
            path.Flatten();
        }

        /// <summary>
        /// 矩形の補正
        /// </summary>
        protected override void ResetBounds()
        {
            // Nothing moves when the bounds' top-left already equals the base position.
            Rectangle bound = this.GetBounds();
            if (bound.X == base.X && bound.Y == base.Y)
            {
                return;
            }

            int offsetX = base.X - bound.X;
            int offsetY = base.Y - bound.Y;

            // Point is a value type, so each shifted copy must be written back into the list. For
            // example, an offset of (42,22) moves (10,10) to (52,32).
            for (int i = 0; i < this._linePoints.Count; i++)
            {
                Point p = this._linePoints[i];
                p.Offset(offsetX, offsetY);

                this._linePoints[i] = p;
            }

            // The paths are rebuilt from the moved points and the check path is rewidened; this
            // type has no anchors to refresh.
            this.InitPath(_drawPath);
            this.InitPath(_checkPath);
            this._checkPath.Widen(base.GetSelectBorderPen());
        }


        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void Draw(Graphics g, int x, int y)
        {
            // Drawn from a temporary path translated so the bounds' top-left lands at (x, y),
            // which leaves the stored paths untouched.
            GraphicsPath path = new GraphicsPath();
            this.InitPath(path);

            Matrix matrix = new Matrix();
            matrix.Translate(-_bounds.X + x, -_bounds.Y + y);

            path.Transform(matrix);

            g.DrawPath(this.GetPen(), path); 
            matrix.Dispose();
            path.Dispose();
        }

        /// <summary>
        /// プレビュー
        /// </summary>
        /// <param name="g"></param>
        /// <param name="lineWidth"></param>
        /// <param name="lineType"></param>
        /// <param name="lineFreeType"></param>
        /// <param name="linePoints"></param>
        /// <param name="mousePoint"></param>
        public static void PaintPreview(Graphics g, int lineWidth, LineType lineType, LineFreeType lineFreeType, List<Point> linePoints, Point mousePoint)
        {
            // There is nothing to preview until a first point has been placed.
            if (linePoints.Count <= 0)
            {
                return;
            }

            // Works on a copy so the mouse position never enters the caller's list.
            List<Point> pointList = new List<Point>(linePoints);

            if (!mousePoint.IsEmpty)
            {
                // The mouse point is appended only when it is not (0,0) and differs from the last
                // point. Hovering on the last click therefore adds no zero-length segment.
                if (!pointList[pointList.Count - 1].Equals(mousePoint))
                {
                    pointList.Add(mousePoint);
                }
            }

            // A single point alone draws nothing.
            if (pointList.Count <= 1)
            {
                return;
            }

            Pen pen = LineObject.GetPreviewPen(lineWidth, lineType);

            // With exactly two points, every type is previewed as one segment, e.g. one click plus
            // the mouse; the type's own shape appears from the third point on.
            if (pointList.Count <= 2)
            {
                g.DrawLines(pen, pointList.ToArray());
            }
            else
            {
                if (lineFreeType == LineFreeType.FenceCurve)
                {
                    g.DrawClosedCurve(pen, pointList.ToArray());
                }
                else if (lineFreeType == LineFreeType.FenceStraight)
                {
                    g.DrawPolygon(pen, pointList.ToArray());
                }
                else if (lineFreeType == LineFreeType.ContinuousCurve)
                {
                    g.DrawCurve(pen, pointList.ToArray());
                }
                else if (lineFreeType == LineFreeType.ContinuousStraight)
                {
                    g.DrawLines(pen, pointList.ToArray());
                }
            }
        }

        /// <summary>
        /// 線のチェック
        /// </summary>
        /// <param name="lineFreeType"></param>
        /// <param name="linePoints"></param>
        /// <returns></returns>
        public static bool CheckFreeLine(LineFreeType lineFreeType, List<Point> linePoints)
        {
            // Minimum counts are two points for the open types and three for the fences; any other
            // type passes.
            if (lineFreeType == LineFreeType.ContinuousCurve && linePoints.Count < 2)
            {
                return false;
            }

            if (lineFreeType == LineFreeType.ContinuousStraight && linePoints.Count < 2)
            {
                return false;
            }

            if (lineFreeType == LineFreeType.FenceCurve && linePoints.Count < 3)
            {
                return false;
            }

            if (lineFreeType == LineFreeType.FenceStraight && linePoints.Count < 3)
            {
                return false;
            }
            
            return true;
        }
    }
}
