/*
 * Lays out icons from a list of settings in a grid of 53-pixel cells with a 5-pixel margin, paints
 * them once into an offscreen bitmap and draws that bitmap shifted by the scroll position. Mouse
 * positions are converted to bitmap coordinates to update hover state, and the bitmap is repainted
 * only when the hovered icon changes. A press on an icon raises IconMouseDown with that icon as
 * sender. AddIcons must run before hover or press can find any icon.
 */
using System;
using System.Collections.Generic;
using KantanEcomapCore.Config;
using System.Drawing;
using KantanEcomapCore.Objects;
using System.Windows.Forms;

namespace KantanEcomapCore.Base
{
    /// <summary>
    /// アイコンパレット内のコンポーネント
    /// </summary>
    class IconPalette : ScrollableControl
    {
        /// <summary>
        /// Icons are inserted at the front, so lookups find the last-added icon first.
        /// </summary>
        List<IconObject> _icons = new List<IconObject>();
        Bitmap _img;
        Graphics _g;

        /// <summary>
        /// アイコン上でマウスボタンが押されたとき
        /// </summary>
        public event MouseEventHandler IconMouseDown;
        /// <summary>
        /// アイコンパレット
        /// </summary>
        public IconPalette()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            VerticalScroll.Visible = true;
        }

        /// <summary>
        /// アイコン用のBitmapを初期化
        /// </summary>
        /// <param name="rows">行数</param>
        /// <param name="cols">列数</param>
        private void Clear(int rows,int cols)
        {
            if (_img != null)
            {
                _g.Dispose();
                _g = null;
                _img.Dispose();
                _img = null;
            }
            _icons.Clear();
            // The bitmap allows 53 pixels per cell plus a 5-pixel margin, so 3 columns by 3 rows
            // give 164 by 164. The scroll height matches it so that every row can be reached.
            _img = new Bitmap(cols * 53 + 5, rows * 53 + 5);
            _g = Graphics.FromImage(_img);
            AutoScrollMinSize = new Size(Width - SystemInformation.VerticalScrollBarWidth, _img.Height);
        }

        /// <summary>
        /// アイコン情報からアイコンを作成する
        /// </summary>
        /// <param name="iconSettings">アイコン情報</param>
        public void AddIcons(List<IconSetting> iconSettings)
        {
            // A width of 200 with a 17-pixel scrollbar gives 183/53 = 3 columns, and 7 icons then
            // need ceil(7/3) = 3 rows.
            int cols = GetCols();
            int rows = GetRows(cols, iconSettings.Count);
            Clear(rows, cols);
            int index = 0;
            foreach (IconSetting i in iconSettings)
            {
                int y = index / cols;
                // Index 4 with 3 columns lands in row 1, column 1, so x = 1*53+5 = 58 and y = 58.
                int x = index % cols * 53 + 5;
                int yy = y * 53 + 5;
                IconObject ico = new IconObject(null, i);
                ico.X = x;
                ico.Y = yy;
                _icons.Insert(0, ico);
                ico.Paint(_g);
                index++;
            }
        }
        /// <summary>
        /// マウス位置を引数にアイコンにマウスが重なっている状態ならば状態/表示を変更する
        /// </summary>
        /// <param name="xy">マウス位置</param>
        private void IconHover(Point xy)
        {
            IconObject ico = _icons.Find(i => i.Contains(xy));
            IconObject over = _icons.Find(i => i.State == ObjectState.Over);
            // Nothing is redrawn unless the hovered icon changes. Before AddIcons the list is
            // empty, so both values are null and the method returns before touching the null
            // Graphics.
            if (ico == over) return;
            // The whole bitmap is cleared and every icon is repainted, with only the icon under
            // the point marked as hovered.
            _g.Clear(Color.Transparent);
            foreach (IconObject i in _icons)
            {
                i.Hover(ico == i);
                i.Paint(_g);
            }
            this.Refresh();
        }
        /// <summary>
        /// 列数を取得
        /// </summary>
        /// <returns>列数 1列以上</returns>
        private int GetCols()
        {
            int cols = (Width - SystemInformation.VerticalScrollBarWidth) / 53;
            if (cols < 1) cols = 1;
            return cols;
        }
        /// <summary>
        /// 行数を取得
        /// </summary>
        /// <param name="cols">列数</param>
        /// <param name="count">アイコン数</param>
        /// <returns>行数 1行以上</returns>
        private int GetRows(int cols, int count)
        {
            int rows = (int)Math.Ceiling((decimal)count / (decimal)cols);
            if (rows < 1) rows = 1;
            return rows;
        }

        /// <summary>
        /// スクロール位置を加味してマウスホバーを算出して表示を変更する
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            IconHover(PointHelper.Minus(e.Location, AutoScrollPosition));
        }
        /// <summary>
        /// マウスホバーを解除する
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // When PointHelper.Minus1 lies in no icon, every icon loses its hover state.
            IconHover(PointHelper.Minus1);
        }
        /// <summary>
        /// アイコンのマウスダウン
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Point p = PointHelper.Minus(e.Location, AutoScrollPosition);
            foreach (IconObject i in _icons)
            {
                if (i.Contains(p))
                {
                    // Only the first matching icon is reported, with the IconObject as sender and
                    // X and Y relative to that icon's top-left corner.
                    if (IconMouseDown != null) IconMouseDown(i, new MouseEventArgs(e.Button, e.Clicks, p.X - i.X, p.Y - i.Y, e.Delta));
                    break;
                }
            }
        }

        /// <summary>
        /// アイコンを描画
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // AutoScrollPosition is zero or negative, so drawing at it shifts the bitmap up as the
            // view scrolls.
            if (_img != null) e.Graphics.DrawImage(_img, AutoScrollPosition.X, AutoScrollPosition.Y, _img.Width, _img.Height);
        }
    }
}
