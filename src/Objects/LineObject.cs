/*
 * Base for line shapes: it holds the width, the dash style and three path lists that subclasses
 * fill. _drawPaths are painted and _checkPaths are hit-tested, while _fillPaths marks which of
 * those paths are filled rather than stroked, by holding the same path objects. Paint draws a
 * hover or selection halo with a wider pen first and then the line on top. Contains and
 * AnchorContains test the check paths. Handle painting and lookup do nothing here so subclasses
 * can override them, and Dispose releases the paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace KantanEcomapCore.Objects
{
    /// <summary>
    /// 線オブジェクト
    /// </summary>
    class LineObject : BaseObject
    {
        /// <summary>
        /// 線の太さ
        /// </summary>
        protected int _lineWidth;
        /// <summary>
        /// 線の太さ
        /// </summary>
        public int LineWidth
        {
            get { return _lineWidth; }
        }

        /// <summary>
        /// 線の種別
        /// </summary>
        protected LineType _lineType;
        /// <summary>
        /// 線の種別
        /// </summary>
        public LineType LineType
        {
            get { return _lineType; }
        }

        /// <summary>
        /// 描画パス
        /// </summary>
        protected List<GraphicsPath> _drawPaths = new List<GraphicsPath>();

        /// <summary>
        /// チェックパス
        /// </summary>
        protected List<GraphicsPath> _checkPaths = new List<GraphicsPath>();

        /// <summary>
        /// 塗りつぶしパス
        /// </summary>
        protected List<GraphicsPath> _fillPaths = new List<GraphicsPath>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="lineWidth"></param>
        /// <param name="lineType"></param>
        public LineObject(string objectId, int lineWidth, LineType lineType)
            : base(objectId)
        {
            this._lineWidth = lineWidth;
            this._lineType = lineType;
        }

        /// <summary>
        /// ペンの取得
        /// </summary>
        /// <returns></returns>
        protected Pen GetPen()
        {
            // Dotted and Dashed map to the GDI+ dash styles; any other type gets a pen built
            // without a dash style argument.
            if (this._lineType == LineType.Dotted)
            {
                return Common.GetPen(SysConst.LinePenColor, _lineWidth, DashStyle.Dot);
            }
            else if (this._lineType == LineType.Dashed)
            {
                return Common.GetPen(SysConst.LinePenColor, _lineWidth, DashStyle.Dash);
            }

            return Common.GetPen(SysConst.LinePenColor, _lineWidth);
        }

        /// <summary>
        /// 選択中枠線用ペン取得
        /// </summary>
        /// <returns></returns>
        protected Pen GetSelectBorderPen()
        {
            // Wider than the line by SysConst.LineBorderWidth, so when drawn beneath the line it
            // shows as a border. The same pen also sets the hit-test tolerance.
            return Common.GetPen(SysConst.SelectBorderPenColor, this._lineWidth + SysConst.LineBorderWidth);
        }

        /// <summary>
        /// マウスオーバ中枠線用ペン取得
        /// </summary>
        /// <returns></returns>
        protected Pen GetMouseOverBorderPen()
        {
            return Common.GetPen(SysConst.MouseOverBorderPenColor, this._lineWidth + SysConst.LineBorderWidth);
        }


        /// <summary>
        /// プレビュー用ペン取得
        /// </summary>
        /// <param name="lineWidth"></param>
        /// <param name="lineType"></param>
        /// <returns></returns>
        public static Pen GetPreviewPen(int lineWidth, LineType lineType)
        {
            // Static counterpart of GetPen using the preview color, for drawing a line before any
            // line object exists.
            if (lineType == LineType.Dotted)
            {
                return Common.GetPen(SysConst.LinePreviewPenColor, lineWidth, DashStyle.Dot);
            }
            else if (lineType == LineType.Dashed)
            {
                return Common.GetPen(SysConst.LinePreviewPenColor, lineWidth, DashStyle.Dash);
            }

            return Common.GetPen(SysConst.LinePreviewPenColor, lineWidth);
        }

        /// <summary>
        /// パスのクリア
        /// </summary>
        protected void ClearPaths()
        {
            // _fillPaths is only emptied, not disposed; the draw and check paths are disposed
            // before their lists are cleared.
            this._fillPaths.Clear();

            foreach (GraphicsPath path in this._drawPaths)
            {
                path.Dispose();
            }
            this._drawPaths.Clear();

            foreach (GraphicsPath path in this._checkPaths)
            {
                path.Dispose();
            }
            this._checkPaths.Clear();
        }

        /// <summary>
        /// 包括判定
        /// </summary>
        /// <param name="xy"></param>
        /// <returns></returns>
        public override bool Contains(Point xy)
        {
            // A point hits if it lies inside a filled check path, or under any check path's
            // outline stroked with the selection pen; the first hit returns true.
            foreach (GraphicsPath path in this._checkPaths)
            {
                //塗りつぶしの判定
                if (this._fillPaths.Contains(path) && path.IsVisible(xy))
                {
                    return true;
                }

                //線上の判定
                if (path.IsOutlineVisible(xy, this.GetSelectBorderPen()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// アンカー判定（アンカー表示時のみ）
        /// </summary>
        /// <param name="xy"></param>
        /// <returns></returns>
        public override bool AnchorContains(Point xy)
        {
            // Same test as Contains, but only while the object has anchors; with an empty anchor
            // list the result is false.
            if (0 < _anchors.Count)
            {
                foreach (GraphicsPath path in this._checkPaths)
                {
                    //塗りつぶしの判定
                    if (this._fillPaths.Contains(path) && path.IsVisible(xy))
                    {
                        return true;
                    }

                    //線上の判定
                    if (path.IsOutlineVisible(xy, this.GetSelectBorderPen()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="g"></param>
        public override void Paint(Graphics g)
        {
            // Hover and selection draw a wider border (and fill) first, and the normal line is
            // drawn over it afterwards, so the state shows as a halo around the line.
            if (State == ObjectState.Over)
            {
                foreach (GraphicsPath path in _drawPaths)
                {
                    //塗りつぶし
                    if (this._fillPaths.Contains(path))
                    {
                        g.FillPath(SysConst.MouseOverBorderBrush, path);
                    }
                    //線枠
                    g.DrawPath(this.GetMouseOverBorderPen(), path);
                }
            }
            else if (State == ObjectState.Selected)
            {
                foreach (GraphicsPath path in _drawPaths)
                {
                    //塗りつぶし
                    if (this._fillPaths.Contains(path))
                    {
                        g.FillPath(SysConst.SelectBorderBrush, path);
                    }
                    //線枠
                    g.DrawPath(this.GetSelectBorderPen(), path);

                    //点
                    if (path.GetBounds() == Rectangle.Empty)
                    {
                        // A path whose bounds are empty would draw nothing visible, so a tiny
                        // ellipse at its first point marks it.
                        PointF p = path.PathPoints[0];
                        g.DrawEllipse(this.GetSelectBorderPen(), p.X, p.Y, 1, 1);
                    }
                }
            }

            // Filled paths are filled with the line brush instead of stroked; all other paths are
            // stroked with the line's own pen.
            foreach (GraphicsPath path in _drawPaths)
            {
                //塗りつぶし
                if (this._fillPaths.Contains(path))
                {
                    g.FillPath(SysConst.LineBrush, path);
                }
                else
                {
                    //線
                    g.DrawPath(this.GetPen(), path);
                }
            }
        }

        /// <summary>
        /// ハンドル描画
        /// </summary>
        /// <param name="g"></param>
        public virtual void PaintHandle(Graphics g)
        {
        }

        /// <summary>
        /// 楕円描画
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected void PaintHandleEllipse(Graphics g, int x, int y)
        {
            // The handle is a circle of HandleRadius centered on (x, y), filled first and then
            // outlined. For example, radius 4 at (50,50) spans 46 to 54 on each axis.
            int diameter = SysConst.HandleRadius * 2;
            g.FillEllipse(SysConst.HandleBrush, x - SysConst.HandleRadius, y - SysConst.HandleRadius, diameter, diameter);
            g.DrawEllipse(SysConst.HandlePen, x - SysConst.HandleRadius, y - SysConst.HandleRadius, diameter, diameter);
        }

        /// <summary>
        /// 矩形描画
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected void PaintHandleRectangle(Graphics g, int x, int y)
        {
            // Same placement and size as the round handle, but drawn as a square.
            int diameter = SysConst.HandleRadius * 2;
            g.FillRectangle(SysConst.HandleBrush, x - SysConst.HandleRadius, y - SysConst.HandleRadius, diameter, diameter);
            g.DrawRectangle(SysConst.HandlePen, x - SysConst.HandleRadius, y - SysConst.HandleRadius, diameter, diameter);
        }

        /// <summary>
        /// ハンドルの取得
        /// </summary>
        /// <param name="xy"></param>
        /// <returns></returns>
        public virtual HandlePoint GetHandle(Point xy)
        {
            // Lines without handles report none; LineFrameObject overrides this.
            return HandlePoint.None;
        }

        /// <summary>
        /// Dispose用
        /// </summary>
        public override void Dispose()
        {
            // Releases the path objects held in the lists.
            this.ClearPaths();
        }
    }
}
