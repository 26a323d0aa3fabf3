/*
 * Places new icons, texts and finished lines onto the canvas. Each add method first checks the
 * current CanvasMode, then builds the object with a fresh id from Common and refuses it if it
 * falls outside the grid. An accepted object is appended to its list and painted onto its layer
 * bitmap, a history snapshot is recorded with PushHistory, and the canvas is marked as edited. The
 * line adders run only in Line mode and leave that mode through CancelDrawLine before the line
 * layer is repainted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using KantanEcomapCore.Config;
using KantanEcomapCore.Objects;
using KantanEcomapCore.Save;

namespace KantanEcomapCore.Base
{
    partial class Canvas
    {
        /// <summary>
        /// スクリーンからIcon座標に変換
        /// </summary>
        /// <param name="dropPoint">スクリーンの座標</param>
        /// <returns>Icon座標</returns>
        private Point GetIconXY(Point dropPoint)
        {
            // Cells are 48 pixels square. Dividing as decimal and flooring sends negative
            // coordinates to negative cells: (100, -10) gives (2, -1). Integer division would
            // round -10/48 toward zero, giving 0.
            Point iconXY = new Point(
                (int)Math.Floor(dropPoint.X / 48m),
                (int)Math.Floor(dropPoint.Y / 48m));
            return iconXY;
        }

        /// <summary>
        /// アイコンを配置する
        /// </summary>
        /// <param name="icon">Iconオブジェクト</param>
        /// <param name="dropPoint">スクリーンの座標</param>
        /// <returns>配置できたか</returns>
        public bool AddIconObject(IconObject icon, Point dropPoint)
        {
            // 配置禁止なら除外
            if (_canvasMode != CanvasMode.Normal) return false;

            // This test uses control coordinates, before the scroll correction below, so a drop
            // must land inside the visible client area.
            if (!this.ClientRectangle.Contains(dropPoint)) return false;

            // 画面をスクロールしている場合の位置補正
            dropPoint = PointHelper.Minus(dropPoint, AutoScrollPosition);

            Point iconXY = GetIconXY(dropPoint);
            if (!_iconRange.Contains(iconXY)) return false;

            // 既に配置されているアイコンと重複している場合は削除
            RemoveObject(GetIconObject(iconXY.X, iconXY.Y));

            // The passed icon serves only as a template; the canvas stores a copy with a new
            // object id, placed on the top-left pixel of its cell.
            IconObject addIcon = icon.CopyObject(Common.GetObjectId());
            addIcon.X = iconXY.X * 48;
            addIcon.Y = iconXY.Y * 48;
            addIcon.IconX = iconXY.X;
            addIcon.IconY = iconXY.Y;
            _icons.Add(addIcon);

            // Only the new icon is drawn onto the icon layer, instead of rebuilding every layer.
            addIcon.Paint(_gIcon);
            this.Refresh();

            // PushHistory snapshots the whole canvas after the change, so an undo returns to the
            // state before this drop.
            PushHistory();
            _editStatus = true;
            return true;
        }

        /// <summary>
        /// テキストを配置する
        /// </summary>
        /// <param name="text">文字列</param>
        /// <param name="fontSize">フォントサイズ</param>
        /// <param name="verticalWriting">縦書き</param>
        /// <returns>配置できたか</returns>
        public bool AddTextObject(string text, float fontSize, bool verticalWriting)
        {
            // 配置禁止なら除外
            if (_canvasMode != CanvasMode.Normal) return false;

            TextObject addText = new TextObject(Common.GetObjectId(), text, "MS UI Gothic", fontSize, verticalWriting);
            // Text is first centred on the control's current size, ignoring scrolling: a Width of
            // 400 and a W of 100 give an X of 150.
            addText.X = this.Width / 2 - addText.W / 2;
            addText.Y = this.Height / 2 - addText.H / 2;
            // If the right or bottom edge reaches the grid edge, the text is pulled back inside.
            // With a grid 120 wide, the X of 150 above becomes 20.
            if (_gridRange.Width <= addText.X + addText.W)
            {
                addText.X = _gridRange.Width - addText.W;
            }
            if (_gridRange.Height <= addText.Y + addText.H)
            {
                addText.Y = _gridRange.Height - addText.H;
            }
            // A text larger than the grid ends at a negative position after clamping and is
            // refused here.
            if (!_gridRange.Contains(addText.Bounds)) return false;

            _texts.Add(addText);

            addText.Paint(_gText);
            this.Refresh();

            PushHistory();
            _editStatus = true;
            return true;
        }

        /// <summary>
        /// 線自由を配置する
        /// </summary>
        /// <param name="lineFreeType">線自由描画モード</param>
        /// <param name="lineWidth">線の太さ</param>
        /// <param name="lineType">線の種類</param>
        /// <param name="linePoints">線座標</param>
        /// <returns>配置できたか</returns>
        public bool AddFreeLineObject(LineFreeType lineFreeType, int lineWidth, LineType lineType, List<Point> linePoints)
        {
            // 線描画中しか配置しない
            if (_canvasMode != CanvasMode.Line) return false;

            LineFreeObject addLine = new LineFreeObject(Common.GetObjectId(), lineFreeType, lineWidth, lineType, linePoints);
            // A free line outside the grid is refused and Line mode stays on, so the points
            // already placed are kept.
            if (!_gridRange.Contains(addLine.Bounds)) return false;

            _lines.Add(addLine);

            // Leaving Line mode before the redraw clears the pending points and the preview layer,
            // so the finished line is not also shown as a preview.
            CancelDrawLine(false);
            RePaintLine(true);

            PushHistory();
            _editStatus = true;
            return true;
        }

        /// <summary>
        /// 線枠線を配置する
        /// </summary>
        /// <param name="lineFrameType">線枠線描画モード</param>
        /// <param name="lineWidth">線の太さ</param>
        /// <param name="lineType">線の種類</param>
        /// <param name="p1">開始座標</param>
        /// <param name="p2">終了座標</param>
        /// <returns>配置できたか</returns>
        public bool AddFrameLineObject(LineFrameType lineFrameType, int lineWidth, LineType lineType, Point p1, Point p2)
        {
            // 線描画中しか配置しない
            if (_canvasMode != CanvasMode.Line) return false;

            LineFrameObject addLine = new LineFrameObject(Common.GetObjectId(), lineFrameType, lineWidth, lineType, p1, p2);
            if (!_gridRange.Contains(addLine.Bounds)) return false;

            _lines.Add(addLine);

            CancelDrawLine(false);
            RePaintLine(true);

            PushHistory();
            _editStatus = true;
            return true;
        }

        /// <summary>
        /// 線関連を配置する
        /// </summary>
        /// <param name="lineRelationType">線関連描画モード</param>
        /// <param name="lineWidth">線の太さ</param>
        /// <param name="lineType">線の種類</param>
        /// <param name="lineArrow">矢印モード</param>
        /// <param name="start">開始座標</param>
        /// <param name="end">終了座標</param>
        /// <returns>配置できたか</returns>
        public bool AddRelationLineObject(LineRelationType lineRelationType, LineArrow lineArrow, int lineWidth, LineType lineType, Point start, Point end)
        {
            // 線描画中しか配置しない
            if (_canvasMode != CanvasMode.Line) return false;

            LineRelationObject addLine = new LineRelationObject(Common.GetObjectId(), lineRelationType, lineArrow, lineWidth, lineType, start, end);
            // The anchor is registered after the bounds check, so a line refused here is not
            // handed to the anchor manager and the start it snapped to stays pending.
            if (!_gridRange.Contains(addLine.Bounds)) return false;
            _anchorManager.AddAnchor(addLine);

            _lines.Add(addLine);

            CancelDrawLine(false);
            RePaintLine(true);

            PushHistory();
            _editStatus = true;
            return true;
        }
    }
}
