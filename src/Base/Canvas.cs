/*
 * Sets up the canvas control, switches it into the line drawing modes, resizes it and clears it.
 * Four layer bitmaps (icons, lines, line preview and texts) are sized from the canvas size in
 * cells and recreated by ResizeCanvas. The constructor calls ResizeCanvas so the layers exist
 * before the first paint. CancelDrawLine is the shared way back to Normal mode. Clear empties
 * every list and layer and resets history unless it runs in load mode.
 */
using System;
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
        /// コンストラクタ
        /// </summary>
        public Canvas()
        {
            this.SuspendLayout();

            this.BackColor = Color.White;
            // Double buffering composes the four layers off screen before they are shown.
            this.DoubleBuffered = true;
            ResizeCanvas(SysConst.CanvasSmallSize);

            this.ResumeLayout();
        }

        /// <summary>
        /// 線自由描画設定
        /// </summary>
        /// <param name="lineFreeType">線自由描画モード</param>
        /// <param name="lineWidth">線の太さ</param>
        /// <param name="lineType">線の種類</param>
        public void ChangeDrawLineMode(LineFreeType lineFreeType, int lineWidth, LineType lineType)
        {
            // The selection is dropped without its own repaint; the single RePaint at the end also
            // shows the Line mode background tint.
            UnselectAllObject(false);

            _canvasMode = CanvasMode.Line;
            _drawLineMode = LineMode.Free;
            _drawLineFreeType = lineFreeType;
            _drawLineWidth = lineWidth;
            _drawLineType = lineType;
            // Points left from an earlier drawing are discarded, so the new mode starts empty.
            _drawLinePoints.Clear();
            RePaint();
        }

        /// <summary>
        /// 線枠線描画設定
        /// </summary>
        /// <param name="lineFrameType">線枠線描画モード</param>
        /// <param name="lineWidth">線の太さ</param>
        /// <param name="lineType">線の種類</param>
        public void ChangeDrawLineMode(LineFrameType lineFrameType, int lineWidth, LineType lineType)
        {
            UnselectAllObject(false);

            _canvasMode = CanvasMode.Line;
            _drawLineMode = LineMode.Frame;
            _drawLineFrameType = lineFrameType;
            _drawLineWidth = lineWidth;
            _drawLineType = lineType;
            _drawLinePoints.Clear();
            RePaint();
        }

        /// <summary>
        /// 線関連描画設定
        /// </summary>
        /// <param name="lineRelationType">線関連描画モード</param>
        /// <param name="lineWidth">線の太さ</param>
        /// <param name="lineType">線の種類</param>
        /// <param name="lineArrow">矢印モード</param>
        public void ChangeDrawLineMode(LineRelationType lineRelationType, LineArrow lineArrow, int lineWidth, LineType lineType)
        {
            UnselectAllObject(false);

            _canvasMode = CanvasMode.Line;
            _drawLineMode = LineMode.Relation;
            _drawLineRelationType = lineRelationType;
            _drawLineArrow = lineArrow;
            _drawLineWidth = lineWidth;
            _drawLineType = lineType;
            _drawLinePoints.Clear();
            RePaint();
        }

        /// <summary>
        /// 線描画を中止
        /// </summary>
        public void CancelDrawLine()
        {
            CancelDrawLine(true);
        }

        /// <summary>
        /// 線描画を中止
        /// </summary>
        /// <param name="rePaint">再描画フラグ</param>
        private void CancelDrawLine(bool rePaint)
        {
            // Every anchor target flag set by AnchorHover is cleared, so no object stays flagged
            // after drawing stops.
            foreach (BaseObject obj in LoopObject())
            {
                obj.AnchorTarget = false;
            }

            _canvasMode = CanvasMode.Normal;
            _drawLinePoints.Clear();
            // Only the preview layer is cleared here; the other layers are redrawn only when
            // rePaint is true.
            _gLinePreview.Clear(Color.Transparent);

            if (rePaint)
            {
                RePaint();
            }
        }

        /// <summary>
        /// キャンバスのサイズを変更し画像を再描画
        /// </summary>
        /// <param name="size">キャンバスサイズ</param>
        public void ResizeCanvas(Size size)
        {
            _canvasSize = size;
            // size is in cells: 20 by 15 cells gives a grid of 960 by 720 pixels.
            _iconRange = new Rectangle(0, 0, _canvasSize.Width, _canvasSize.Height);
            _gridRange = new Rectangle(0, 0, _canvasSize.Width * 48, _canvasSize.Height * 48);

            // Each layer becomes a new blank bitmap, which loses what was drawn, so the RePaint at
            // the end draws the remaining objects again.
            ImgHelper.RunDispose(_imgIcon, _gIcon);
            _imgIcon = new Bitmap(_gridRange.Width, _gridRange.Height);
            _gIcon = Graphics.FromImage(_imgIcon);

            ImgHelper.RunDispose(_imgLine, _gLine);
            _imgLine = new Bitmap(_gridRange.Width, _gridRange.Height);
            _gLine = Graphics.FromImage(_imgLine);
            _gLine.SmoothingMode = SmoothingMode.AntiAlias;

            ImgHelper.RunDispose(_imgLinePreview, _gLinePreview);
            _imgLinePreview = new Bitmap(_gridRange.Width, _gridRange.Height);
            _gLinePreview = Graphics.FromImage(_imgLinePreview);
            _gLinePreview.SmoothingMode = SmoothingMode.AntiAlias;

            ImgHelper.RunDispose(_imgText, _gText);
            _imgText = new Bitmap(_gridRange.Width, _gridRange.Height);
            _gText = Graphics.FromImage(_imgText);
            _gText.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            AutoScrollMinSize = _gridRange.Size;

            UnselectAllObject(false);
            foreach (BaseObject obj in LoopObject())
            {
                // Objects that no longer fit the new grid are gathered in the selection and
                // removed with the same loop used for deletion. No history entry is added.
                if (!_gridRange.Contains(obj.Bounds))
                {
                    _selected.Add(obj);
                }
            }
            while (0 < _selected.Count)
            {
                RemoveObject(_selected[0]);
            }
            _selected.Clear();

            // Any line drawing in progress is ended.
            CancelDrawLine(false);

            RePaint();
        }

        /// <summary>
        /// 描画内容をリセットする
        /// </summary>
        public void Clear()
        {
            // A full clear: the control repaints afterwards, and history and the edited flag are
            // reset.
            Clear(true, false);
        }

        /// <summary>
        /// 描画内容をリセットする
        /// </summary>
        /// <param name="loadMode">ロード中か</param>
        /// <param name="refresh">再描画するか</param>
        private void Clear(bool refresh, bool loadMode)
        {
            // The first argument is the refresh flag and the second the load flag.
            CancelDrawLine(false);
            _selected.Clear();
            while (0 < _icons.Count) RemoveObject(_icons[0]);
            while (0 < _lines.Count) RemoveObject(_lines[0]);
            while (0 < _texts.Count) RemoveObject(_texts[0]);
            // Anchors are dropped along with the objects they connect.
            _anchorManager.AnchorObjects.Clear();

            _gIcon.Clear(Color.Transparent);
            _gLine.Clear(Color.Transparent);
            _gLinePreview.Clear(Color.Transparent);
            _gText.Clear(Color.Transparent);

            // In load mode the history list is kept, so LoadHistory can rebuild from it and
            // LoadSave can reset it afterwards.
            if (!loadMode)
            {
                ClearHistory();
                _editStatus = false;
            }

            // Ids registered with Common are reset; loading registers the saved ids again.
            Common.ClearObjectId();

            if (refresh)
            {
                this.Refresh();
            }
        }
    }
}
