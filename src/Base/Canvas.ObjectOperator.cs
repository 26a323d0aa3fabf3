/*
 * Runs selection, hit testing, moving, handle resizing, line point entry, repainting and mouse
 * handling for the canvas. Objects live in three lists, each drawn on its own layer bitmap.
 * LoopObject walks them bottom-up (icons, lines, texts) and LoopBackObject top-down, so hit tests
 * return the topmost object. The mouse handlers branch on CanvasMode: Normal selects, drags and
 * runs area selection; Line feeds points to AddLinePoint and draws the preview; Handle resizes the
 * single selected line between HandleStart and HandleEnd. Content edits finish with RePaint,
 * PushHistory and setting _editStatus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using KantanEcomapCore.Objects;
using KantanEcomapCore.Save;

namespace KantanEcomapCore.Base
{
    partial class Canvas
    {
        /// <summary>
        /// 表示されているアイコンを返す
        /// </summary>
        /// <param name="iconX">configのX番目</param>
        /// <param name="iconY">configのY番目</param>
        /// <returns>アイコンオブジェクト</returns>
        private IconObject GetIconObject(int iconX, int iconY)
        {
            // Matches on cell indices, not pixels. Returns null for an empty cell, which
            // RemoveObject accepts.
            return _icons.Find(i => i.IconX == iconX && i.IconY == iconY);
        }

        /// <summary>
        /// オブジェクトを全走査する
        /// </summary>
        private IEnumerable<BaseObject> LoopObject()
        {
            // アイコン
            foreach (IconObject icon in _icons)
            {
                // This order matches the layer order in OnPaint, so drawing objects in this order
                // reproduces the stacking seen on screen.
                yield return icon;
            }

            // 線
            foreach (LineObject line in _lines)
            {
                yield return line;
            }

            // テキスト
            foreach (TextObject text in _texts)
            {
                yield return text;
            }
        }

        /// <summary>
        /// オブジェクトを逆走査する
        /// </summary>
        private IEnumerable<BaseObject> LoopBackObject()
        {
            // テキスト
            for (int i = _texts.Count - 1; -1 < i; i--)
            {
                // Walks texts, lines and icons from last added to first, the reverse of
                // LoopObject, so the first match is the object drawn on top.
                yield return _texts[i];
            }

            // 線
            for (int i = _lines.Count - 1; -1 < i; i--)
            {
                yield return _lines[i];
            }

            // アイコン
            for (int i = _icons.Count - 1; -1 < i; i--)
            {
                yield return _icons[i];
            }
        }

        /// <summary>
        /// 指定座標のオブジェクトを取得
        /// </summary>
        /// <returns>対象のオブジェクト</returns>
        private BaseObject FindObject(Point xy)
        {
            foreach (BaseObject obj in LoopBackObject())
            {
                // The first hit wins, so with a text over an icon the text is returned; null when
                // nothing contains the point.
                if (obj.Contains(xy)) return obj;
            }
            return null;
        }

        /// <summary>
        /// 指定した状態のオブジェクトを取得
        /// </summary>
        /// <returns>対象のオブジェクト</returns>
        private BaseObject FindObject(ObjectState state)
        {
            foreach (BaseObject obj in LoopBackObject())
            {
                // Returns the topmost object in the given state, such as the hovered one, or null.
                if (obj.State == state) return obj;
            }
            return null;
        }

        /// <summary>
        /// 指定座標のアンカーが有効なオブジェクトを取得
        /// </summary>
        /// <returns>対象のオブジェクト</returns>
        private BaseObject FindAnchorObject(Point xy)
        {
            foreach (BaseObject obj in LoopBackObject())
            {
                if (obj.AnchorContains(xy)) return obj;
            }
            return null;
        }

        /// <summary>
        /// アンカー対象状態のオブジェクトを取得
        /// </summary>
        /// <returns>対象のオブジェクト</returns>
        private BaseObject FindNowAnchorObject()
        {
            foreach (BaseObject obj in LoopBackObject())
            {
                // The flag is set by AnchorHover. The topmost flagged object, or null, is what the
                // anchor manager receives when a line end is placed.
                if (obj.AnchorTarget) return obj;
            }
            return null;
        }

        /// <summary>
        /// オブジェクトを削除
        /// </summary>
        /// <param name="target">対象オブジェクト</param>
        private void RemoveObject(BaseObject target)
        {
            // Null is accepted, so callers can pass a lookup result straight in.
            if (target == null) return;

            // The object is taken out of whichever list matches its type and out of the selection,
            // then disposed. No layer is repainted and no history is pushed, so callers do both.
            if (target is IconObject)
            {
                IconObject obj = (IconObject)target;
                if (_icons.Contains(obj)) _icons.Remove(obj);
            }

            if (target is LineObject)
            {
                LineObject obj = (LineObject)target;
                if (_lines.Contains(obj)) _lines.Remove(obj);
            }

            if (target is TextObject)
            {
                TextObject obj = (TextObject)target;
                if (_texts.Contains(obj)) _texts.Remove(obj);
            }

            if (_selected.Contains(target)) _selected.Remove(target);
            target.Dispose();
        }

        /// <summary>
        /// 選択オブジェクトを削除
        /// </summary>
        /// <returns>削除できたか</returns>
        public bool RemoveSelectObject()
        {
            // 配置禁止なら除外
            if (_canvasMode != CanvasMode.Normal) return false;

            // RemoveObject takes each object out of _selected, so removing index 0 until the list
            // is empty walks the whole selection without changing a list inside a foreach.
            while (0 < _selected.Count)
            {
                RemoveObject(_selected[0]);
            }

            // Returns true and records a history entry even when nothing was selected.
            RePaint();
            PushHistory();
            _editStatus = true;
            return true;
        }

        /// <summary>
        /// ドラッグ範囲を取得
        /// </summary>
        /// <returns>ドラッグ範囲</returns>
        private Rectangle GetDragBounds()
        {
            // Starts from an empty rectangle and takes the first object's bounds as they are.
            // Rectangle.Union with an empty rectangle at the origin would stretch the result to
            // (0, 0). An empty selection gives an empty rectangle.
            Rectangle bounds = new Rectangle();
            foreach (BaseObject obj in _selected)
            {
                bounds = bounds.IsEmpty ? obj.Bounds : Rectangle.Union(bounds, obj.Bounds);
            }
            return bounds;
        }

        /// <summary>
        /// ドラッグ範囲の描画イメージを取得
        /// </summary>
        /// <returns>ドラッグ範囲の描画イメージ</returns>
        public Bitmap GetDragImg()
        {
            Rectangle bounds = GetDragBounds();

            // One extra pixel in each direction leaves room for the right and bottom edge pixels
            // of the bounds. The caller owns the returned bitmap.
            Bitmap img = new Bitmap(bounds.Width + 1, bounds.Height + 1);
            using (Graphics g = Graphics.FromImage(img))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                // A transparent background means only the selected objects show in the drag image.
                g.Clear(Color.Transparent);
                // Drawing in LoopObject order keeps the on-screen stacking. Each object is shifted
                // so the top-left of the bounds lands at (0, 0).
                foreach (BaseObject obj in LoopObject())
                {
                    if (_selected.Contains(obj))
                    {
                        int x = obj.X - bounds.X;
                        int y = obj.Y - bounds.Y;
                        obj.Draw(g, x, y);
                    }
                }
            }
            return img;
        }

        /// <summary>
        /// 画像として出力する
        /// </summary>
        /// <returns>出力画像</returns>
        public Bitmap GetImg()
        {
            // 描画範囲を取得
            Rectangle bounds = new Rectangle();
            foreach (BaseObject obj in LoopObject())
            {
                bounds = bounds.IsEmpty ? obj.Bounds : Rectangle.Union(bounds, obj.Bounds);
            }
            if (bounds.IsEmpty)
            {
                // Null when the canvas has no objects, so callers must check for it.
                return null;
            }

            // 描画範囲の画像を取得
            Bitmap img = new Bitmap(bounds.Width + 1, bounds.Height + 1);
            using (Graphics g = Graphics.FromImage(img))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                // White background, unlike the transparent drag image.
                g.Clear(Color.White);
                foreach (BaseObject obj in LoopObject())
                {
                    // With bounds (96, 48, 100, 50) the bitmap is 101 by 51, and an object at X
                    // 96, Y 48 is drawn at (0, 0).
                    int x = obj.X - bounds.X;
                    int y = obj.Y - bounds.Y;
                    obj.Draw(g, x, y);
                }
            }
            return img;
        }

        /// <summary>
        /// 選択オブジェクトを移動する
        /// </summary>
        /// <param name="dragStart">ドラッグ開始座標</param>
        /// <param name="dragEnd">ドラッグ終了座標</param>
        /// <returns>ドラッグできたか</returns>
        public bool MoveSelectObject(Point dragStart, Point dragEnd)
        {
            // 配置禁止なら除外
            if (_canvasMode != CanvasMode.Normal) return false;

            // 少しのドラッグは移動と判定しない
            if (PointHelper.GetLength(dragStart, dragEnd) <= 5) return false;

            // アイコン判定
            bool iconOnly = _selected.Exists(o => o is IconObject);

            // 画面をスクロールしている場合の位置補正
            dragStart = PointHelper.Minus(dragStart, AutoScrollPosition);
            // Both ends get the same scroll correction, so their difference is in canvas pixels.
            dragEnd = PointHelper.Minus(dragEnd, AutoScrollPosition);

            // 移動量を算出
            Point iconXYStart = GetIconXY(dragStart);
            Point iconXYEnd = GetIconXY(dragEnd);
            int dIconX = iconXYEnd.X - iconXYStart.X;
            int dIconY = iconXYEnd.Y - iconXYStart.Y;
            // When the selection holds any icon, every selected object moves by whole cells so
            // icons stay on the grid; otherwise it moves by the raw pixel difference. A drag from
            // (50, 10) to (150, 20) goes from cell (1, 0) to cell (3, 0). That gives dx 96 and dy
            // 0 with an icon selected, or dx 100 and dy 10 without one.
            int dx = iconOnly ? dIconX * 48 : dragEnd.X - dragStart.X;
            int dy = iconOnly ? dIconY * 48 : dragEnd.Y - dragStart.Y;

            // 範囲外なら除外
            Rectangle selectRange = GetDragBounds();
            selectRange.Offset(dx, dy);
            // The whole selection is tested after the offset. If any object would leave the grid,
            // nothing moves and no history is pushed.
            if (!_gridRange.Contains(selectRange)) return false;

            foreach (BaseObject obj in _selected)
            {
                obj.Offset(dx, dy);
                if (obj is IconObject)
                {
                    IconObject iconObj = (IconObject)obj;
                    // An icon already on the destination cell that is not selected is removed, so
                    // the moved icon replaces it. A selected icon there is moving too and is kept.
                    // A null lookup reaches RemoveObject, which ignores it.
                    IconObject target = GetIconObject(iconObj.IconX + dIconX, iconObj.IconY + dIconY);
                    if (!_selected.Contains(target))
                    {
                        RemoveObject(target);
                    }
                    // The cell indices change only after the lookup, so the search uses the
                    // destination cell. With a zero cell move the lookup finds this icon itself,
                    // which is selected and so is kept.
                    iconObj.IconX += dIconX;
                    iconObj.IconY += dIconY;
                }
                // The anchor manager receives each moved object together with the whole selection.
                _anchorManager.UpdateAnchor(obj,_selected);
            }

            RePaint();
            PushHistory();
            _editStatus = true;
            return true;
        }

        /// <summary>
        /// 内容を再描画します
        /// </summary>
        private void RePaint()
        {
            // テキスト
            _gText.Clear(Color.Transparent);
            // The text, line and icon layers are cleared and redrawn from the lists, so afterwards
            // each layer matches its list.
            foreach (TextObject obj in _texts)
            {
                obj.Paint(_gText);
            }
            // 線・枠線
            RePaintLine(false);

            // アイコン
            _gIcon.Clear(Color.Transparent);
            foreach (IconObject obj in _icons)
            {
                obj.Paint(_gIcon);
            }

            // アンカー
            foreach (BaseObject obj in LoopBackObject())
            {
                // Anchor marks go onto the line layer after RePaintLine has cleared it; drawn
                // earlier, they would be wiped.
                obj.PaintAnchor(_gLine);
            }
            // Handles appear only when exactly one line is selected. A single relation line also
            // gets the connection marks drawn below.
            if (_selected.Count == 1 && _selected[0] is LineObject)
            {
                LineObject l = (LineObject)_selected[0];
                l.PaintHandle(_gLine);
            }
            if (_selected.Count == 1 && _selected[0] is LineRelationObject)
            {
                LineRelationObject l = (LineRelationObject)_selected[0];
                l.PaintConnectedAnchor(_gLine, _anchorManager.IsStartConnected(l), _anchorManager.IsEndConnected(l));
            }

            // A single Refresh after every layer is rebuilt repaints the control once.
            this.Refresh();
        }

        /// <summary>
        /// 線・枠線を再描画します
        /// </summary>
        private void RePaintLine(bool refresh)
        {
            // Clears the whole line layer, so anchor marks and handles that RePaint drew there are
            // gone until the next RePaint.
            _gLine.Clear(Color.Transparent);
            foreach (LineObject obj in _lines)
            {
                obj.Paint(_gLine);
            }
            // Callers pass false when a later step refreshes anyway, which avoids a second
            // repaint.
            if (refresh)
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// 線・枠線のプレビューを再描画します
        /// </summary>
        private void RePaintLinePreview(bool refresh)
        {
            _gLinePreview.Clear(Color.Transparent);
            // 描画済の座標
            foreach (Point p in _drawLinePoints)
            {
                // Each placed point gets a 6-pixel circle centred on it.
                _gLinePreview.DrawEllipse(SysConst.LinePointBorderPen, p.X - 3, p.Y - 3, 6, 6);
            }
            // 描画中の座標
            if (_canvasMode == CanvasMode.Line || _canvasMode == CanvasMode.Handle)
            {
                // Shape previews are drawn only in Line or Handle mode; in other modes only the
                // point circles are drawn.
                if (_drawLineMode == LineMode.Free)
                {
                    LineFreeObject.PaintPreview(_gLinePreview, _drawLineWidth, _drawLineType, _drawLineFreeType, _drawLinePoints, _drawMousePoint);
                }
                if (_drawLineMode == LineMode.Frame)
                {
                    LineFrameObject.PaintPreview(_gLinePreview, _drawLineWidth, _drawLineType, _drawLineFrameType, _drawLinePoints, _drawMousePoint);
                }
                if (_drawLineMode == LineMode.Relation)
                {
                    if (0 < _drawLinePoints.Count)
                    {
                        // ハンドル操作中の場合はドラッグ進行させる
                        bool start = _canvasMode == CanvasMode.Handle && _handlePoint == HandlePoint.Start;
                        // In Handle mode, _drawLinePoints[0] holds the fixed opposite end. When
                        // the start handle is dragged, the mouse is the start and the stored point
                        // is the end; otherwise the stored point is the start and the mouse the
                        // end.
                        Point p1 = start ? _drawMousePoint : _drawLinePoints[0];
                        Point p2 = start ? _drawLinePoints[0] : _drawMousePoint;
                        LineRelationObject.PaintPreview(_gLinePreview, _drawLineWidth, _drawLineType, _drawLineRelationType, _drawLineArrow, p1, p2);
                    }
                }
            }
            if (refresh)
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// Putではなくnotに置き換える
        /// </summary>
        /// <param name="p1">開始点</param>
        /// <param name="p2">終了点</param>
        private void DrawReversibleFrame(Point p1, Point p2)
        {
            // ControlPaint.DrawReversibleFrame takes screen coordinates and inverts pixels, so
            // drawing the same rectangle twice erases it. OnMouseMove and OnMouseUp rely on this
            // to remove the previous frame.
            p1 = this.PointToScreen(p1);
            p2 = this.PointToScreen(p2);
            ControlPaint.DrawReversibleFrame(PointHelper.MakeRectangle(p1, p2), Color.Cyan, FrameStyle.Dashed);
        }

        /// <summary>
        /// 全てのオブジェクトの選択を解除
        /// </summary>
        public void UnselectAllObject()
        {
            UnselectAllObject(true);
        }

        /// <summary>
        /// 全てのオブジェクトの選択を解除
        /// </summary>
        /// <param name="rePaint">再描画フラグ</param>
        private void UnselectAllObject(bool rePaint)
        {
            // Each object's own selected flag is cleared before the list is emptied, keeping the
            // objects and _selected in step.
            foreach (BaseObject obj in _selected)
            {
                obj.SelectObject(false);
            }
            _selected.Clear();

            if (rePaint)
            {
                RePaint();
            }
        }

        /// <summary>
        /// オブジェクトのホバーイベント
        /// </summary>
        /// <param name="xy">対象座標</param>
        private void ObjectHover(Point xy)
        {
            // Repaints only when the topmost object under the point differs from the one now
            // marked as hovered, so moves over the same object cost little.
            BaseObject target = FindObject(xy);
            BaseObject now = FindObject(ObjectState.Over);
            if (target == now) return;

            foreach (BaseObject obj in LoopObject())
            {
                // Every object is updated, so only the target is marked hovered, or no object when
                // the target is null.
                obj.Hover(obj == target);
            }
            RePaint();
        }

        /// <summary>
        /// ハンドル上でのカーソル形状
        /// </summary>
        /// <param name="xy">対象座標</param>
        private void HandleHover(Point xy)
        {
            // The cursor follows the handle under the point on a single selected line and is
            // assigned only when it differs.
            if (_selected.Count == 1 && _selected[0] is LineObject)
                switch (((LineObject)_selected[0]).GetHandle(xy))
                {
                    case HandlePoint.LeftTop:
                    case HandlePoint.RightBottom:
                        if (Cursor != Cursors.SizeNWSE) Cursor = Cursors.SizeNWSE;
                        break;
                    case HandlePoint.LeftBottom:
                    case HandlePoint.RightTop:
                        if (Cursor != Cursors.SizeNESW) Cursor = Cursors.SizeNESW;
                        break;
                    case HandlePoint.Left:
                    case HandlePoint.Right:
                        if (Cursor != Cursors.SizeWE) Cursor = Cursors.SizeWE;
                        break;
                    case HandlePoint.Top:
                    case HandlePoint.Bottom:
                        if (Cursor != Cursors.SizeNS) Cursor = Cursors.SizeNS;
                        break;
                    case HandlePoint.Start:
                    case HandlePoint.End:
                        if (Cursor != Cursors.SizeNWSE) Cursor = Cursors.SizeNWSE;
                        break;
                    case HandlePoint.None:
                    default:
                        if (Cursor != Cursors.Default) Cursor = Cursors.Default;
                        break;
                }
            else
            {
                if (Cursor != Cursors.Default) Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// ハンドル操作開始
        /// </summary>
        /// <param name="xy">対象座標</param>
        /// <returns>ハンドル操作開始したか</returns>
        private bool HandleStart(Point xy)
        {
            // Resizing needs exactly one selected line, with the point on one of its handles.
            if (_selected.Count != 1) return false;
            if (!(_selected[0] is LineObject)) return false;

            _handlePoint = ((LineObject)_selected[0]).GetHandle(xy);
            if (_handlePoint == HandlePoint.None) return false;

            if (_selected[0] is LineFrameObject)
            {
                LineFrameObject l = (LineFrameObject)_selected[0];
                _drawLineMode = LineMode.Frame;
                _drawLineFrameType = l.LineFrameType;
                _drawLineWidth = l.LineWidth;
                _drawLineType = l.LineType;

                Point p1 = Point.Empty;
                // p1 becomes the fixed corner opposite the dragged handle. With Range (100, 50,
                // 200, 80), the LeftTop handle fixes (300, 130) and the RightBottom handle fixes
                // (100, 50).
                if (_handlePoint == HandlePoint.Left || _handlePoint == HandlePoint.LeftTop || _handlePoint == HandlePoint.LeftBottom || _handlePoint == HandlePoint.Top)
                    p1.X = l.Range.X + l.Range.Width;
                if (_handlePoint == HandlePoint.Right || _handlePoint == HandlePoint.RightTop || _handlePoint == HandlePoint.RightBottom || _handlePoint == HandlePoint.Bottom)
                    p1.X = l.Range.X;
                if (_handlePoint == HandlePoint.Left || _handlePoint == HandlePoint.LeftTop || _handlePoint == HandlePoint.RightTop || _handlePoint == HandlePoint.Top)
                    p1.Y = l.Range.Y + l.Range.Height;
                if (_handlePoint == HandlePoint.LeftBottom || _handlePoint == HandlePoint.Right || _handlePoint == HandlePoint.RightBottom || _handlePoint == HandlePoint.Bottom)
                    p1.Y = l.Range.Y;

                // Edge handles also pin one mouse coordinate for GetHandleMousePoint. With the
                // same Range, Left fixes p1 at (300, 130) and pins Y to 50. Top fixes p1 at (300,
                // 130) and pins X to 100.
                if (_handlePoint == HandlePoint.Left)
                    _handleFixY = l.Range.Y;
                if (_handlePoint == HandlePoint.Right)
                    _handleFixY = l.Range.Y + l.Range.Height;
                if (_handlePoint == HandlePoint.Top)
                    _handleFixX = l.Range.X;
                if (_handlePoint == HandlePoint.Bottom)
                    _handleFixX = l.Range.X + l.Range.Width;

                // The fixed point goes into _drawLinePoints and the mouse into _drawMousePoint, so
                // RePaintLinePreview draws the resized frame with the same code used for a new
                // one.
                _drawLinePoints.Add(p1);
                _drawMousePoint = xy;
            }
            else if (_selected[0] is LineRelationObject)
            {
                // The anchor manager's start and end state is reset before a relation end is
                // dragged.
                _anchorManager.InitStartEnd();

                LineRelationObject l = (LineRelationObject)_selected[0];
                _drawLineMode = LineMode.Relation;
                _drawLineRelationType = l.LineRelationType;
                _drawLineWidth = l.LineWidth;
                _drawLineType = l.LineType;
                _drawLineArrow = l.LineArrow;

                Point p1 = Point.Empty;
                // The end opposite the dragged handle stays fixed and is stored as the first
                // point.
                if (_handlePoint == HandlePoint.Start)
                    p1 = l.End;
                if (_handlePoint == HandlePoint.End)
                    p1 = l.Start;

                _drawLinePoints.Add(p1);
                _drawMousePoint = xy;
            }
            else
            {
                return false;
            }

            // In Handle mode, later mouse moves and presses go to the handle code instead of to
            // selection.
            _canvasMode = CanvasMode.Handle;
            return true;
        }

        /// <summary>
        /// ハンドル操作中のマウス位置を修正
        /// </summary>
        /// <param name="xy">対象座標</param>
        /// <returns>修正した座標</returns>
        private Point GetHandleMousePoint(Point xy)
        {
            if (_canvasMode != CanvasMode.Handle) return xy;
            if (_handlePoint == HandlePoint.None) return xy;

            // Left and Right handles pin Y and Top and Bottom pin X, so an edge drag changes only
            // one dimension of the frame.
            if (_handlePoint == HandlePoint.Left || _handlePoint == HandlePoint.Right) xy.Y = _handleFixY;
            if (_handlePoint == HandlePoint.Top || _handlePoint == HandlePoint.Bottom) xy.X = _handleFixX;
            return xy;
        }

        /// <summary>
        /// ハンドル操作を中止
        /// </summary>
        public void CancelHandle()
        {
            // Acts only during a handle drag. CancelDrawLine returns to Normal mode, and RePaint
            // shows the selection handles again.
            if (_canvasMode != CanvasMode.Handle) return;
            CancelDrawLine(false);
            RePaint();
        }

        /// <summary>
        /// ハンドル操作終了
        /// </summary>
        /// <param name="xy">対象座標</param>
        /// <returns>ハンドル操作終了したか</returns>
        private bool HandleEnd(Point xy)
        {
            if (_canvasMode != CanvasMode.Handle) return false;
            if (_handlePoint == HandlePoint.None) return false;

            xy = GetHandleMousePoint(xy);
            // A press on the fixed point would give a zero-size shape, so it is ignored and Handle
            // mode continues.
            if (_drawLinePoints[0].Equals(xy))
            {
                return false;
            }

            if (_selected[0] is LineFrameObject)
            {
                // An invalid frame shape is refused, and Handle mode continues.
                if (!LineFrameObject.CheckFrameLine(_drawLinePoints[0], xy))
                {
                    return false;
                }
                ((LineFrameObject)_selected[0]).Resize(_drawLinePoints[0], xy);
            }
            else if (_selected[0] is LineRelationObject)
            {
                LineRelationObject l = (LineRelationObject)_selected[0];
                // The anchor manager may move the new end onto an anchor of the object marked as
                // target. The order below then keeps start and end on their original sides.
                xy = _anchorManager.ResetLineRelationObjectAnchor(_handlePoint, l, xy, FindNowAnchorObject());
                bool start = _handlePoint == HandlePoint.Start;
                Point p1 = start ? xy : _drawLinePoints[0];
                Point p2 = start ? _drawLinePoints[0] : xy;
                ((LineRelationObject)_selected[0]).Resize(p1, p2);
            }
            else
            {
                return false;
            }

            // Handle mode ends but the selection stays, so RePaint shows the handles at the new
            // size.
            CancelDrawLine(false);
            RePaint();

            PushHistory();
            _editStatus = true;
            return true;
        }

        /// <summary>
        /// アンカー上でのカーソル形状
        /// </summary>
        /// <param name="xy">対象座標</param>
        private void AnchorHover(Point xy)
        {
            // 関連線描画中・関連線選択中以外は除外
            if (_canvasMode != CanvasMode.Line || _drawLineMode != LineMode.Relation)
                if (_selected.Count != 1 || !(_selected[0] is LineRelationObject))
                    return;

            // Runs while a relation line is being drawn, or while exactly one relation line is
            // selected, which also covers dragging its handle. Repaints only when the anchor
            // target under the point changes.
            BaseObject target = FindAnchorObject(xy);
            BaseObject now = FindNowAnchorObject();

            if (target == now) return;

            foreach (BaseObject obj in LoopObject())
            {
                // At most one object is flagged: the topmost one whose anchor contains the point.
                // FindNowAnchorObject reads the flag when a line end is placed.
                obj.AnchorTarget = obj == target;
            }
            RePaint();
        }

        /// <summary>
        /// 線の座標を追加
        /// </summary>
        /// <param name="xy">対象座標</param>
        /// <returns>追加できたか</returns>
        public bool AddLinePoint(Point xy)
        {
            // 線描画中以外は除外
            if (_canvasMode != CanvasMode.Line) return false;

            // 画面スクロール補正
            xy = PointHelper.Minus(xy, AutoScrollPosition);

            // 範囲外は除外
            if (!_gridRange.Contains(xy)) return false;

            // 重複座標は除外
            if (0 < _drawLinePoints.Count)
            {
                // Clicking the same spot twice in a row adds nothing.
                if (_drawLinePoints[_drawLinePoints.Count - 1].Equals(xy))
                {
                    return false;
                }
            }

            // 自由描画
            if (_drawLineMode == LineMode.Free)
            {
                // A free line collects points until EndLinePoint finishes it.
                _drawLinePoints.Add(xy);
                RePaintLinePreview(true);
                return true;
            }

            // 枠線描画
            if (_drawLineMode == LineMode.Frame)
            {
                // end
                if (1 <= _drawLinePoints.Count)
                {
                    // The second click completes the frame from the stored first point. An invalid
                    // shape is refused, and the first point is kept.
                    if (!LineFrameObject.CheckFrameLine(_drawLinePoints[0], xy))
                        return false;
                    return AddFrameLineObject(_drawLineFrameType, _drawLineWidth, _drawLineType, _drawLinePoints[0], xy);
                }

                // 四角・丸四角の場合はセット
                if (LineFrameObject.IsFixingSize(_drawLineFrameType))
                {
                    // Fixed-size frame types finish on one click: the type is converted, and the
                    // second corner is computed from the clicked point.
                    LineFrameType fixType = LineFrameObject.GetFixingFrameType(_drawLineFrameType);
                    Point p2 = LineFrameObject.GetFixingPoint2(_drawLineFrameType, xy);
                    return AddFrameLineObject(fixType, _drawLineWidth, _drawLineType, xy, p2);
                }

                // start
                _drawLinePoints.Add(xy);
                RePaintLinePreview(true);
                return true;
            }

            // 関連描画
            if (_drawLineMode == LineMode.Relation)
            {
                // end
                if (1 <= _drawLinePoints.Count)
                {
                    // The second click ends the relation line. The anchor manager may move this
                    // end onto the anchor of the flagged object, as it may have done with the
                    // start.
                    xy = _anchorManager.SetEnd(xy, FindNowAnchorObject());
                    return AddRelationLineObject(_drawLineRelationType, _drawLineArrow, _drawLineWidth, _drawLineType, _drawLinePoints[0], xy);
                }
                // start
                xy = _anchorManager.SetStart(xy, FindNowAnchorObject());
                // The start point, possibly moved onto an anchor, is stored, and the preview then
                // runs from it to the mouse.
                _drawLinePoints.Add(xy);
                RePaintLinePreview(true);
                return true;
            }
            // Reached only if _drawLineMode matches none of the three modes.
            return false;
        }

        /// <summary>
        /// 線の座標を取り消し
        /// </summary>
        public void UndoLinePoint()
        {
            // 線描画中以外は除外
            if (_canvasMode != CanvasMode.Line) return;

            if (1 <= _drawLinePoints.Count)
            {
                // Removes the last placed point; with no points it does nothing.
                _drawLinePoints.RemoveAt(_drawLinePoints.Count - 1);
                RePaintLinePreview(true);
            }
        }

        /// <summary>
        /// 線の座標を終了し、線を確定します
        /// </summary>
        /// <returns>確定できたか</returns>
        public bool EndLinePoint()
        {
            // 線描画中以外は除外
            if (_canvasMode != CanvasMode.Line) return false;

            // 自由描画
            if (_drawLineMode == LineMode.Free)
            {
                // 形に合わない場合は除外
                if (!LineFreeObject.CheckFreeLine(_drawLineFreeType, _drawLinePoints))
                {
                    // Points that CheckFreeLine rejects for the chosen free type leave the canvas
                    // in Line mode.
                    return false;
                }
                AddFreeLineObject(_drawLineFreeType, _drawLineWidth, _drawLineType, _drawLinePoints);
                return true;
            }

            // 枠線描画(変則的に線を引けちゃうので除外)

            return false;

        }

        /// <summary>
        /// マウス押下処理
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A press handled in Normal mode, including one that starts a handle drag and switches
            // to Handle mode, stops here, so that same press does not also end the drag.
            if (OnMouseDownNormal(e)) return;
            OnMouseDownHandle(e);
        }

        /// <summary>
        /// マウス押下処理(通常)
        /// </summary>
        private bool OnMouseDownNormal(MouseEventArgs e)
        {
            if (_canvasMode != CanvasMode.Normal) return false;

            // 画面をスクロールしている場合の位置補正
            Point clickPoint = PointHelper.Minus(e.Location, AutoScrollPosition);

            // ハンドル操作チェック
            if (HandleStart(clickPoint))
            {
                return true;
            }

            // クリックしたオブジェクトを取得
            BaseObject clicked = FindObject(clickPoint);

            // オブジェクトクリック
            if (e.Button == MouseButtons.Left && clicked != null)
            {
                // Exact comparison, so Ctrl must be the only modifier held; Ctrl plus Shift counts
                // as a plain click.
                if (Control.ModifierKeys == Keys.Control)
                {
                    // オブジェクトを複数選択
                    clicked.SelectObject(!_selected.Contains(clicked));
                    // Toggles membership: the object's flag is set from the old state, then the
                    // list is changed to match it.
                    if (_selected.Contains(clicked))
                    {
                        _selected.Remove(clicked);
                    }
                    else
                    {
                        _selected.Add(clicked);
                    }
                    RePaint();
                }
                else if (!_selected.Contains(clicked))
                {
                    // オブジェクトを単体選択
                    UnselectAllObject(false);
                    clicked.SelectObject(true);
                    _selected.Add(clicked);
                    RePaint();
                }

                // A click on an already selected object keeps the multi-selection. Without Ctrl, a
                // drag start is reported with the click's offset from the top-left of the
                // selection bounds in place of the mouse position. Bounds at (96, 48) and a click
                // at (120, 60) give (24, 12). The sender is the clicked object.
                if (Control.ModifierKeys != Keys.Control)
                {
                    // 上部ドラッグイベントを発生する
                    Rectangle dragBounds = GetDragBounds();
                    int excessX = clickPoint.X - dragBounds.X;
                    int excessY = clickPoint.Y - dragBounds.Y;
                    if (ObjectDragStart != null) ObjectDragStart(clicked, new MouseEventArgs(e.Button, e.Clicks, excessX, excessY, e.Delta));
                }

                return true;
            }

            // オブジェクト未クリック
            if (e.Button == MouseButtons.Left && clicked == null)
            {
                // Without Ctrl, a click on empty space clears the selection; with Ctrl, the area
                // selection adds to the current one. The start point stays in control coordinates
                // until OnMouseUp.
                if (Control.ModifierKeys != Keys.Control)
                {
                    // オブジェクトの選択を全て解除
                    UnselectAllObject();
                }

                // エリア選択開始
                _areaStart = e.Location;

                return true;
            }

            // Other buttons fall through, and OnMouseDown then tries the Handle path, which
            // returns at once in Normal mode.
            return false;
        }

        /// <summary>
        /// マウス押下処理(操作中)
        /// </summary>
        private bool OnMouseDownHandle(MouseEventArgs e)
        {
            if (_canvasMode != CanvasMode.Handle) return false;

            // 画面をスクロールしている場合の位置補正
            Point clickPoint = PointHelper.Minus(e.Location, AutoScrollPosition);

            // ハンドル操作チェック
            if (HandleEnd(clickPoint))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// マウス移動処理
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_canvasMode == CanvasMode.Normal)
            {
                if (e.Button == MouseButtons.Left && _areaStart.HasValue)
                {
                    // エリア選択中
                    Point hoverPoint = PointHelper.GetPointInRange(e.Location, this.ClientSize);
                    // The pointer is clamped to the client area, the previous frame is erased by
                    // drawing it again, and the new frame is drawn. Both points stay in control
                    // coordinates.
                    if (_areaLast.HasValue)
                    {
                        DrawReversibleFrame(_areaStart.Value, _areaLast.Value);
                    }
                    DrawReversibleFrame(_areaStart.Value, hoverPoint);
                    _areaLast = hoverPoint;
                    return;
                }

                // 画面をスクロールしている場合の位置補正
                Point hoverPoint2 = PointHelper.Minus(e.Location, AutoScrollPosition);

                // Outside an area drag, a move updates hover highlighting and the cursor shape
                // over handles.
                ObjectHover(hoverPoint2);

                // ハンドル上でのカーソル制御
                HandleHover(hoverPoint2);

            }
            else if (_canvasMode == CanvasMode.Line)
            {
                // 線描画中

                // 画面をスクロールしている場合の位置補正
                _drawMousePoint = PointHelper.Minus(e.Location, AutoScrollPosition);
                // In Line mode the preview follows the mouse, and anchor targets are updated on
                // each move.
                AnchorHover(_drawMousePoint);
                RePaintLinePreview(true);
            }
            else if (_canvasMode == CanvasMode.Handle)
            {
                // ハンドル操作中

                // ハンドル操作中の移動を補正
                _drawMousePoint = GetHandleMousePoint(PointHelper.Minus(e.Location, AutoScrollPosition));
                // Handle drags use the pinned mouse point, so the preview matches what HandleEnd
                // will apply.
                AnchorHover(_drawMousePoint);
                RePaintLinePreview(true);
            }
        }

        /// <summary>
        /// マウス離脱処理
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // マウス押下中は除外
            if (_canvasMode != CanvasMode.Normal) return;

            // In Normal mode only, hover is recomputed at PointHelper.Minus1 when the pointer
            // leaves the control.
            ObjectHover(PointHelper.Minus1);
        }

        /// <summary>
        /// マウス解放処理
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left && _areaStart.HasValue)
            {
                // エリア選択終了
                if (_areaLast.HasValue)
                {
                    // The last frame drawn is erased before the selection is worked out.
                    DrawReversibleFrame(_areaStart.Value, _areaLast.Value);
                }
                Point hoverPoint = PointHelper.GetPointInRange(e.Location, this.ClientSize);

                // 画面をスクロールしている場合の位置補正
                _areaStart = PointHelper.Minus(_areaStart.Value, AutoScrollPosition);
                // Start and end were stored in control coordinates; both now get the current
                // scroll correction.
                _areaLast = PointHelper.Minus(hoverPoint, AutoScrollPosition);
                Rectangle range = PointHelper.MakeRectangle(_areaStart.Value, _areaLast.Value);

                // 範囲内のオブジェクトを選択
                foreach (BaseObject obj in LoopObject())
                {
                    // Only objects whose bounds lie entirely inside the rectangle are added;
                    // objects already selected stay selected.
                    if (!_selected.Contains(obj) && range.Contains(obj.Bounds))
                    {
                        obj.SelectObject(true);
                        _selected.Add(obj);
                    }
                }

                // Clearing both points ends the area drag, so later moves go back to hover
                // handling.
                _areaStart = null;
                _areaLast = null;
                RePaint();
            }
        }

        /// <summary>
        /// 描画処理
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Layers are drawn in stacking order (icon, line, text, preview), each offset by
            // AutoScrollPosition, which is zero or negative when scrolled.
            e.Graphics.DrawImage(_imgIcon, AutoScrollPosition.X, AutoScrollPosition.Y, _imgIcon.Width, _imgIcon.Height);
            e.Graphics.DrawImage(_imgLine, AutoScrollPosition.X, AutoScrollPosition.Y, _imgLine.Width, _imgLine.Height);
            e.Graphics.DrawImage(_imgText, AutoScrollPosition.X, AutoScrollPosition.Y, _imgText.Width, _imgText.Height);
            e.Graphics.DrawImage(_imgLinePreview, AutoScrollPosition.X, AutoScrollPosition.Y, _imgLinePreview.Width, _imgLinePreview.Height);
        }

        /// <summary>
        /// 背景描画処理
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // Grid lines are offset by the scroll remainder within one cell: an
            // AutoScrollPosition.X of -100 gives -4. The number of cells that fit in the control
            // plus one is capped at the canvas size in cells. Each cell is drawn 47 wide because
            // DrawRectangle covers width plus one pixel, so the grid repeats every 48 pixels.
            Point scrollXY = new Point(AutoScrollPosition.X % 48, AutoScrollPosition.Y % 48);
            Point maxXY = new Point(this.Width / 48 + 1, this.Height / 48 + 1);
            if (_canvasSize.Width < maxXY.X) maxXY.X = _canvasSize.Width;
            if (_canvasSize.Height < maxXY.Y) maxXY.Y = _canvasSize.Height;

            // Line mode tints the cell area that the grid covers.
            if (_canvasMode == CanvasMode.Line)
            {
                // 線描画中は背景を色付け
                using (SolidBrush brush = new SolidBrush(SysConst.LineModeBackColor))
                    e.Graphics.FillRectangle(brush, 0, 0, maxXY.X * 48, maxXY.Y * 48);
            }

            // 描画範囲のグリッド範囲のみ表示する
            for (int x = 0; x < maxXY.X; x++)
                for (int y = 0; y < maxXY.Y; y++)
                    e.Graphics.DrawRectangle(SysConst.IconBorderPen, scrollXY.X + x * 48, scrollXY.Y + y * 48, 47, 47);
        }

        /// <summary>
        /// スクロールバー操作処理
        /// </summary>
        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            // Layers are painted with the scroll offset, so any scroll needs a full repaint.
            this.Refresh();
        }

        /// <summary>
        /// ホイール回転処理
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // A wheel turn can scroll the control, so the layers are repainted at the new offset.
            this.Refresh();
        }

        /// <summary>
        /// リサイズ時処理
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Writes the scrollbar values back into AutoScrollPosition, whose setter takes
            // positive offsets.
            AutoScrollPosition = new Point(HorizontalScroll.Value, VerticalScroll.Value);
        }

    }
}
