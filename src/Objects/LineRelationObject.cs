/*
 * Draws a straight connector between a start and an end point in one of six patterns: a single,
 * double or triple line, a line with cross ticks, a zigzag, or a line with slanted ticks. Either
 * end can carry a filled arrowhead. InitPath builds the geometry as a list of GraphicsPath pieces
 * and also adds the arrowhead piece to a fill list, so it is filled rather than stroked. The
 * constructor, Resize and ResetBounds rebuild the draw paths plus a widened copy kept in
 * _checkPaths. Draw and PaintPreview build throwaway paths on each call and dispose them after
 * painting.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

#endregion

namespace KantanEcomapCore.Objects
{
    internal class LineRelationObject : LineObject
    {
        #region フィールド

        /// <summary>線の関係性</summary>
        private LineRelationType _lineRelationType;

        /// <summary>矢印</summary>
        private LineArrow _lineArrow;

        /// <summary>始点</summary>
        private Point _start;

        /// <summary>終点</summary>
        private Point _end;

        #endregion

        #region プロパティ

        /// <summary>線の関係性</summary>
        public LineRelationType LineRelationType => _lineRelationType;

        /// <summary>矢印</summary>
        public LineArrow LineArrow => _lineArrow;

        /// <summary>始点</summary>
        public Point Start => _start;

        /// <summary>終点</summary>
        public Point End => _end;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="objectId">オブジェクトID</param>
        /// <param name="lineRelationType">線の関係性</param>
        /// <param name="lineArrow">矢印</param>
        /// <param name="lineWidth">線幅</param>
        /// <param name="lineType">線タイプ</param>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        public LineRelationObject(string objectId, LineRelationType lineRelationType, LineArrow lineArrow, int lineWidth, LineType lineType, Point start, Point end)
            : base(objectId, lineWidth, lineType)
        {
            _lineRelationType = lineRelationType;
            _lineArrow = lineArrow;
            _start = start;
            _end = end;

            // ClearPaths empties the inherited path lists before they are rebuilt. _drawPaths
            // holds the pieces that are painted. _checkPaths holds a second copy of them that
            // SetWiden then expands.
            ClearPaths();
            InitPath(_drawPaths);
            InitPath(_checkPaths);
            SetWiden(_checkPaths, GetSelectBorderPen());
            // Bounds come from the unwidened draw paths, so they cover the visible stroke plus the
            // line width, not the wider band held in _checkPaths.
            _bounds = GetBounds();
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Boundsを取得
        /// </summary>
        /// <returns>オブジェクトを囲む矩形</returns>
        private Rectangle GetBounds()
        {
            // This unions the bounds of every draw path. It needs at least one path, and each of
            // the six relation branches adds one.
            RectangleF boundsF = _drawPaths[0].GetBounds();
            for (int i = 1; i < _drawPaths.Count; i++) {
                boundsF = RectangleF.Union(boundsF, _drawPaths[i].GetBounds());
            }
            // When the union equals RectangleF.Empty, the position is taken from the first point
            // of the first path and the size stays zero.
            if (boundsF == RectangleF.Empty) {
                boundsF.X = _drawPaths[0].PathPoints[0].X;
                boundsF.Y = _drawPaths[0].PathPoints[0].Y;
            }
            // The rectangle grows by half the line width on each side, with integer division. For
            // width 3 it shifts by 1 and grows by 3, so the right and bottom sides gain 2.
            boundsF.Offset(-(_lineWidth / 2), -(_lineWidth / 2));
            boundsF.Width += _lineWidth;
            boundsF.Height += _lineWidth;
            return Rectangle.Round(boundsF);
        }

        /// <summary>
        /// 開始位置の矢印を初期化
        ///</summary>
        private static bool InitArrowStart(GraphicsPath path, Point start, Point end, LineArrow lineArrow)
        {
            // Builds a triangle with its tip on start and two back corners 18 units along the
            // line, PI/6 (30 degrees) to either side. Each corner lies about 15.6 units along the
            // axis and 9 units off it.
            if (lineArrow == LineArrow.Start || lineArrow == LineArrow.Both) {
                double radian = PointHelper.GetRadian(start, end);  // 始点からのラジアン
                PointF pt0 = start;
                PointF pt1 = PointHelper.GetPoint(pt0, 18, radian + (Math.PI / 6));
                PointF pt2 = PointHelper.GetPoint(pt0, 18, radian - (Math.PI / 6));
                path.AddPolygon(new[]{ pt0, pt1, pt2 });
                // The true result tells the line builders to shorten their pieces at this end.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 終了位置の矢印を初期化
        ///</summary>
        private static bool InitArrowEnd(GraphicsPath path, Point start, Point end, LineArrow lineArrow)
        {
            // The negative distance mirrors the start arrow, so the back corners lie toward start
            // while the tip stays on end.
            if (lineArrow == LineArrow.End || lineArrow == LineArrow.Both) {
                double radian = PointHelper.GetRadian(start, end);  // 始点からのラジアン
                PointF pt0 = end;
                PointF pt1 = PointHelper.GetPoint(pt0, -18, radian - (Math.PI / 6));
                PointF pt2 = PointHelper.GetPoint(pt0, -18, radian + (Math.PI / 6));
                path.AddPolygon(new[]{ pt0, pt1, pt2 });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pathを初期化
        /// </summary>
        private void InitPath(List<GraphicsPath> paths)
        {
            // Arrowheads go into the shared _fillPaths. This method runs once for _drawPaths and
            // once for _checkPaths, so each build adds its own arrowhead instance there.
            InitPath(paths, _fillPaths, _start, _end, _lineWidth, _lineRelationType, _lineArrow);
        }

        /// <summary>
        /// Pathを初期化
        /// </summary>
        private static void InitPath(List<GraphicsPath> paths, List<GraphicsPath> fillPaths, Point start, Point end, int lineWidth, LineRelationType lineRelationType, LineArrow lineArrow)
        {
            // One path holds both arrowheads when both ends have one.
            GraphicsPath path = new GraphicsPath();

            bool arrowStart = InitArrowStart(path, start, end, lineArrow);  // 開始位置の矢印を初期化
            bool arrowEnd = InitArrowEnd(path, start, end, lineArrow);  // 終了位置の矢印を初期化

            if (arrowStart || arrowEnd) {
                paths.Add(path);
                // The same object goes into both lists. Painting tells arrowheads apart by
                // reference, so the two entries must stay one instance.
                fillPaths.Add(path);
            }
            else {
                // With no arrowhead the empty path is not kept.
                path.Dispose();
            }

            // A relation type outside these six adds no line pieces, leaving only the arrowhead
            // path, if any.
            if (lineRelationType == LineRelationType.Relation1) {
                InitPathRelation1(paths, arrowStart, arrowEnd, start, end);
            }
            else if (lineRelationType == LineRelationType.Relation2) {
                InitPathRelation2(paths, arrowStart, arrowEnd, start, end, lineWidth);
            }
            else if (lineRelationType == LineRelationType.Relation3) {
                InitPathRelation3(paths, arrowStart, arrowEnd, start, end, lineWidth);
            }
            else if (lineRelationType == LineRelationType.Relation4) {
                InitPathRelation4(paths, arrowStart, arrowEnd, start, end, lineWidth);
            }
            else if (lineRelationType == LineRelationType.Relation5) {
                InitPathRelation5(paths, arrowStart, arrowEnd, start, end, lineWidth);
            }
            else if (lineRelationType == LineRelationType.Relation6) {
                InitPathRelation6(paths, arrowStart, arrowEnd, start, end, lineWidth);
            }
        }

        /*
         * 1      1
         *       1
         *      1
         *     1
        */
        private static void InitPathRelation1(List<GraphicsPath> paths, bool arrowStart, bool arrowEnd, Point start, Point end)
        {
            double radian = PointHelper.GetRadian(start, end);  // 始点からのラジアン
            // With an arrowhead the stroke stops 14 units short of that end, inside the head's
            // 15.6-unit depth, so the line ends under the filled triangle and not beyond its tip.
            PointF startPt = arrowStart ? PointHelper.GetPoint(start, 14, radian) : start;
            PointF endPt = arrowEnd ? PointHelper.GetPoint(end, -14, radian) : end;
            GraphicsPath path1 = new GraphicsPath();
            path1.AddLine(startPt, endPt);
            paths.Add(path1);
        }

        /*
         * 2   2
         *    2  2
         *   2  2
         *  2  2
        */
        private static void InitPathRelation2(List<GraphicsPath> paths, bool arrowStart, bool arrowEnd, Point start, Point end, int lineWidth)
        {
            double radian = PointHelper.GetRadian(start, end);
            PointF startPt = arrowStart ? PointHelper.GetPoint(start, 14, radian) : start;
            PointF endPt = arrowEnd ? PointHelper.GetPoint(end, -14, radian) : end;
            // The sum is computed in integers before widening to double. For width 3 each line
            // lies 2 from the axis, leaving a 1-unit gap between the two strokes.
            double widen = (lineWidth / 2) + 1;   // 線幅を少し膨らませる

            GraphicsPath path1 = new GraphicsPath();
            path1.AddLine(PointHelper.GetPoint(startPt, widen, radian + (Math.PI / 2)), PointHelper.GetPoint(endPt, widen, radian + (Math.PI / 2)));
            paths.Add(path1);
            
            GraphicsPath path2 = new GraphicsPath();
            path2.AddLine(PointHelper.GetPoint(startPt, widen, radian - (Math.PI / 2)), PointHelper.GetPoint(endPt, widen, radian - (Math.PI / 2)));
            paths.Add(path2);
        }

        /*
         * 3   3 3
         *    3 3 3
         *   3 3 3
         *  3 3 3
        */
        private static void InitPathRelation3(List<GraphicsPath> paths, bool arrowStart, bool arrowEnd, Point start, Point end, int lineWidth)
        {
            double radian = PointHelper.GetRadian(start, end);
            PointF startPt = arrowStart ? PointHelper.GetPoint(start, 14, radian) : start;
            PointF endPt = arrowEnd ? PointHelper.GetPoint(end, -14, radian) : end;
            // The outer lines lie lineWidth + 1 from the center line. With width 3 they sit 4
            // away, so a 1-unit gap separates each outer stroke from the center stroke.
            double widen = lineWidth + 1;   // 線幅を少し膨らませる

            GraphicsPath path1 = new GraphicsPath();
            path1.AddLine(startPt, endPt);
            paths.Add(path1);

            GraphicsPath path2 = new GraphicsPath();
            path2.AddLine(PointHelper.GetPoint(startPt, widen, radian + (Math.PI / 2)), PointHelper.GetPoint(endPt, widen, radian + (Math.PI / 2)));
            paths.Add(path2);
            
            GraphicsPath path3 = new GraphicsPath();
            path3.AddLine(PointHelper.GetPoint(startPt, widen, radian - (Math.PI / 2)), PointHelper.GetPoint(endPt, widen, radian - (Math.PI / 2)));
            paths.Add(path3);
        }

        /*
         * 4
         *
         *    4   4   4   4
         * 
        */
        private static void InitPathRelation4(List<GraphicsPath> paths, bool arrowStart, bool arrowEnd, Point start, Point end, int lineWidth)
        {
            double radian = PointHelper.GetRadian(start, end);  // 始点からのラジアン
            double length = PointHelper.GetLength(start, end);  // 始点からの距離

            PointF startPt = arrowStart ? PointHelper.GetPoint(start, 14, radian) : start;
            PointF endPt = arrowEnd ? PointHelper.GetPoint(end, -14, radian) : end;
            GraphicsPath path1 = new GraphicsPath();
            path1.AddLine(startPt, endPt);
            paths.Add(path1);

            // 引き算＆割り算
            int start_length = 20;  // 始点から20px
            int widen = 10 + lineWidth;  // 片方に膨らませる幅
            int move = 24;  // 24px移動する
            // The length between 20-unit margins at each end is split into 24-unit steps, and
            // remain / 2 centers the ticks. For length 100: sub is 60, count 2 and remain 12.
            // Ticks fall at 26, 50 and 74, three in all, because the loop below runs count + 1
            // times.
            double sub = length - (start_length * 2);
            // For a line shorter than 40, sub is negative, count truncates to 0 and C# % gives a
            // negative remainder. Length 30 gives sub -10 and remain -10, so a single tick falls
            // at 15, the midpoint.
            int count = (int)(sub / move);
            double remain = sub % move;

            // 端の座標
            PointF upperPt = PointHelper.GetPoint(PointHelper.GetPoint(start, start_length + remain / 2, radian), widen, radian + (Math.PI / 2));
            PointF lowerPt = PointHelper.GetPoint(PointHelper.GetPoint(start, start_length + remain / 2, radian), widen, radian - (Math.PI / 2));

            for (int i = 0; i <= count; i++) {
                GraphicsPath path2 = new GraphicsPath();
                path2.AddLine(upperPt, lowerPt);
                paths.Add(path2);
                upperPt = PointHelper.GetPoint(upperPt, move, radian);
                lowerPt = PointHelper.GetPoint(lowerPt, move, radian);
            }
        }

        /*
         * 5     5
         *  5   5 5
         *   5 5  5
         *    5
        */
        private static void InitPathRelation5(List<GraphicsPath> paths, bool arrowStart, bool arrowEnd, Point start, Point end, int lineWidth)
        {
            double radian = PointHelper.GetRadian(start, end);  // 始点からのラジアン
            double length = PointHelper.GetLength(start, end);  // 始点からの距離

            GraphicsPath path = new GraphicsPath();
            PointF startPt = arrowStart ? PointHelper.GetPoint(start, 14, radian) : start;
            PointF endPt = arrowEnd ? PointHelper.GetPoint(end, -14, radian) : end;

            // 引き算＆割り算
            int start_length = 20;  // 始点から20px
            int widen = 10 + lineWidth;  // 片方に膨らませる幅
            int move = 24;  // 24px移動する
            // From here on, length holds the reduced length, not the full start-to-end distance.
            length -= start_length * 2;
            int count = (int)(length / move);
            double remain = length % move;

            List<PointF> points = new List<PointF>();
            points.Add(startPt);
            
            // 中線1
            PointF centerPt = PointHelper.GetPoint(start, start_length + remain / 2, radian);
            // This is compared with the reduced length. With full length 50, centerPt lies 25 from
            // start against 10, so the path is a straight segment from startPt to endPt.
            if (PointHelper.GetLength(startPt, centerPt) <= length) {
                points.Add(centerPt);

                // 中線2
                PointF upperPt = PointHelper.GetPoint(PointHelper.GetPoint(centerPt, move / 4, radian), widen, radian + (Math.PI / 2));
                // Integer division makes the offsets 6 (move / 4) and 18 (move / 4 + move / 2)
                // along the axis, so the peaks lie 12 apart and repeat every 24.
                PointF lowerPt = PointHelper.GetPoint(PointHelper.GetPoint(centerPt, (move / 4) + (move / 2), radian), widen, radian - (Math.PI / 2));

                for (int i = 0; i < count; i++) {
                    // The first pair uses the positions computed above; later pairs advance by one
                    // full step.
                    if (0 < i) {
                        upperPt = PointHelper.GetPoint(upperPt, move, radian);
                        lowerPt = PointHelper.GetPoint(lowerPt, move, radian);
                    }
                    points.Add(upperPt);
                    points.Add(lowerPt);
                }

                // 中線3
                if (0 < count) {
                    // Moves 6 further along and back up by widen, which returns the polyline to
                    // the axis before endPt.
                    lowerPt = PointHelper.GetPoint(PointHelper.GetPoint(lowerPt, move / 4, radian), widen, radian + (Math.PI / 2));
                    points.Add(lowerPt);
                }
            }
            points.Add(endPt);
            // Unlike the other patterns, the whole zigzag is a single open polyline path.
            path.AddLines(points.ToArray());
            paths.Add(path);
        }

        /*
         *    6
         *
         *        6   6 6
         *        6 6   6
         *        6   6
         *        6 6
         *        6   6
         *        6 6
        */
        private static void InitPathRelation6(List<GraphicsPath> paths, bool arrowStart, bool arrowEnd, Point start, Point end, int lineWidth)
        {
            double radian = PointHelper.GetRadian(start, end);  // 始点からのラジアン
            double length = PointHelper.GetLength(start, end);  // 始点からの距離

            PointF startPt = arrowStart ? PointHelper.GetPoint(start, 14, radian) : start;
            PointF endPt = arrowEnd ? PointHelper.GetPoint(end, -14, radian) : end;
            GraphicsPath path1 = new GraphicsPath();
            path1.AddLine(startPt, endPt);
            paths.Add(path1);

            // 引き算＆割り算
            int start_length = 20;  // 始点から20px
            int widen = 10 + lineWidth;  // 片方に膨らませる幅
            int move = 24;  // 24px移動する
            int gap = 4;    // 線と線の隙間
            double sub = length - (start_length * 2);
            int count = (int)(sub / move);
            // This uses the same spacing as the cross ticks. For length 100 the ticks center on
            // 26, 50 and 74.
            double remain = sub % move;

            // 端の座標
            PointF upperPt = PointHelper.GetPoint(PointHelper.GetPoint(start, start_length + remain / 2 - gap, radian), widen, radian + (Math.PI / 2));
            PointF lowerPt = PointHelper.GetPoint(PointHelper.GetPoint(start, start_length + remain / 2 + gap, radian), widen, radian - (Math.PI / 2));

            for (int i = 0; i <= count; i++) {
                GraphicsPath path2 = new GraphicsPath();
                path2.AddLine(upperPt, lowerPt);
                paths.Add(path2);
                upperPt = PointHelper.GetPoint(upperPt, move, radian);
                lowerPt = PointHelper.GetPoint(lowerPt, move, radian);
            }
        }

        /// <summary>
        /// パスを膨らませる
        /// </summary>
        private void SetWiden(List<GraphicsPath> paths, Pen pen)
        {
            // Widening with the selection pen makes each piece cover the band that pen would
            // stroke around it.
            foreach (GraphicsPath path in paths) {
                RectangleF bounds = path.GetBounds();
                // Pieces whose bounds have neither width nor height are left as they are.
                if (bounds.Width <= 0 && bounds.Height <= 0) {
                    continue;
                }
                path.Widen(GetSelectBorderPen());
            }
        }

        /// <summary>
        /// ResetBounds
        /// </summary>
        protected override void ResetBounds()
        {
            // GetBounds reflects the current endpoints, while X and Y may already have been moved
            // through the inherited bounds.
            Rectangle rect = GetBounds();

            // Only the position is compared, so a matching corner skips the rebuild whatever the
            // size.
            if (rect.X == X && rect.Y == Y) {
                return;
            }

            // 座標を移動
            int distanceX = X - rect.X;
            int distanceY = Y - rect.Y;
            _start.Offset(distanceX, distanceY);
            _end.Offset(distanceX, distanceY);

            ClearPaths();
            InitPath(_drawPaths);
            InitPath(_checkPaths);
            SetWiden(_checkPaths, GetSelectBorderPen());
        }

        /// <summary>
        /// 指定座標を基準にした関係線を描画
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="x">X位置</param>
        /// <param name="y">Y位置</param>
        public override void Draw(Graphics g, int x, int y)
        {
            // The paths are rebuilt fresh so that translating them does not move the stored
            // _drawPaths, and their arrowhead goes to a list of its own, not to _fillPaths.
            List<GraphicsPath> drawPaths = new List<GraphicsPath>();
            List<GraphicsPath> fillPaths = new List<GraphicsPath>();
            InitPath(drawPaths, fillPaths, _start, _end, _lineWidth, _lineRelationType, _lineArrow);

            Matrix matrix = new Matrix();
            // This maps the stored bounds corner to (x, y). Bounds at (50,40) drawn at (0,0) shift
            // every piece by (-50,-40).
            matrix.Translate(-_bounds.X + x, -_bounds.Y + y);
            foreach (GraphicsPath path in drawPaths) {
                path.Transform(matrix);
            }

            foreach (GraphicsPath path in drawPaths) {
                // The arrowhead path is built here as a new instance, so this reference check
                // against fillPaths only matches because InitPath added the same object to it.
                if (fillPaths.Contains(path)) {
                    g.FillPath(SysConst.LineBrush, path);
                }
                else {
                    g.DrawPath(GetPen(), path);
                }
                // The arrowhead path appears once in drawPaths, so each rebuilt path is disposed
                // exactly once.
                path.Dispose();
            }
            matrix.Dispose();
        }

        /// <summary>
        /// ハンドル描画
        /// </summary>
        /// <param name="g"></param>
        public override void PaintHandle(Graphics g)
        {
            // Handles are drawn only at the two endpoints, the same points GetHandle tests.
            PaintHandleEllipse(g, _start.X, _start.Y);
            PaintHandleEllipse(g, _end.X, _end.Y);
        }

        /// <summary>
        /// 接続アンカー描画
        /// </summary>
        /// <param name="g"></param>
        public void PaintConnectedAnchor(Graphics g, bool start, bool end)
        {
            // Each flag marks one end on its own, so either end, both or neither can be shown as
            // connected.
            if (start) {
                PaintAnchorEllipse(g, _start.X, _start.Y);
            }
            if (end) {
                PaintAnchorEllipse(g, _end.X, _end.Y);
            }
        }

        /// <summary>
        /// プレビュー
        /// </summary>
        /// <param name="g"></param>
        /// <param name="lineWidth"></param>
        /// <param name="lineType"></param>
        /// <param name="lineRelationType"></param>
        /// <param name="lineArrow"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public static void PaintPreview(Graphics g, int lineWidth, LineType lineType, LineRelationType lineRelationType, LineArrow lineArrow, Point start, Point end)
        {
            List<GraphicsPath> drawPaths = new List<GraphicsPath>();
            List<GraphicsPath> fillPaths = new List<GraphicsPath>();;
            // This builds the same geometry as Draw at absolute coordinates with no translation.
            // The fill list is local, so preview arrowheads never reach _fillPaths.
            InitPath(drawPaths, fillPaths, start, end, lineWidth, lineRelationType, lineArrow);
            Pen pen = GetPreviewPen(lineWidth, lineType);

            foreach (GraphicsPath path in drawPaths) {
                if (fillPaths.Contains(path)) {
                    g.FillPath(SysConst.LinePreviewBrushColor, path);
                }
                else {
                    g.DrawPath(pen, path);
                }
                path.Dispose();
            }
        }

        /// <summary>
        /// 指定座標からハンドル位置を取得
        /// </summary>
        /// <param name="xy"></param>
        /// <returns></returns>
        public override HandlePoint GetHandle(Point xy)
        {
            // Start is tested first, so when the endpoints lie within HandleRadius of each other,
            // a point in the overlap returns Start.
            if (PointHelper.InCircle(xy, _start, SysConst.HandleRadius)) {
                return HandlePoint.Start;
            }
            if (PointHelper.InCircle(xy, _end, SysConst.HandleRadius)) {
                return HandlePoint.End;
            }
            return HandlePoint.None;
        }

        /// <summary>
        /// 指定座標に大きさを変更
        /// </summary>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        public void Resize(Point start, Point end)
        {
            // Unlike ResetBounds, this takes the new endpoints directly and recomputes _bounds
            // from the rebuilt paths.
            _start = start;
            _end = end;

            ClearPaths();
            InitPath(_drawPaths);
            InitPath(_checkPaths);
            SetWiden(_checkPaths, GetSelectBorderPen());
            _bounds = GetBounds();
        }

        #endregion
    }
}
