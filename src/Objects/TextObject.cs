/*
 * Shows a text label in black in a chosen font, either horizontal on one line or vertical. The
 * constructor rejects empty text, creates the StringFormat and Font the object owns, and sizes the
 * inherited bounds by measuring the text once. Draw renders at a given origin, while Paint renders
 * at the object's own position and adds the border. After Dispose, the font is null, so FontFamily
 * and FontSize can no longer be read.
 */
#region

using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

#endregion

namespace KantanEcomapCore.Objects
{
    internal class TextObject : BaseObject
    {
        #region フィールド

        /// <summary>テキスト</summary>
        private string _text;

        /// <summary>フォント</summary>
        private Font _font;
        
        /// <summary>縦書きフラグ</summary>
        private bool _verticalWriting;

        /// <summary>文書書式</summary>
        private StringFormat _format;

        #endregion

        #region プロパティ

        /// <summary>テキスト</summary>
        public string Text => _text;

        /// <summary>フォント</summary>
        public string FontFamily => _font.FontFamily.Name;

        /// <summary>フォントサイズ</summary>
        public float FontSize => _font.Size;

        /// <summary>縦書きフラグ</summary>
        public bool VerticalWriting => _verticalWriting;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="objectId">オブジェクトID</param>
        /// <param name="text">テキスト</param>
        /// <param name="fontFamily">フォントファミリー</param>
        /// <param name="fontSize">フォントサイズ</param>
        /// <param name="verticalWriting">縦書きフラグ</param>
        public TextObject(string objectId, string text, string fontFamily, float fontSize, bool verticalWriting)
            : base(objectId)
        {
            // Null and empty text both throw; text of only whitespace is accepted.
            if (string.IsNullOrEmpty(text)) {
                throw new ApplicationException("テキストを空にできません。");
            }

            _verticalWriting = verticalWriting;
            _format = new StringFormat();
            // NoWrap keeps horizontal text on one line, so the measured width is the full text
            // width. Vertical text sets DirectionVertical alone.
            _format.FormatFlags = _verticalWriting ? StringFormatFlags.DirectionVertical : StringFormatFlags.NoWrap;
            _text = text;
            _font = new Font(fontFamily, fontSize);
            // Only the size is set here; the position stays as the base class set it.
            _bounds.Size = GetSize();
        }

        #endregion

        #region メソッド

        /// <summary>
        /// テキストの大きさを取得
        /// </summary>
        /// <returns>テキストの大きさ</returns>
        private Size GetSize()
        {
            // A 1x1 bitmap supplies a Graphics for measuring outside any paint event.
            using (Bitmap bitmap = new Bitmap(1, 1)) {
                using (Graphics graphics = Graphics.FromImage(bitmap)) {
                    SizeF sizeF = graphics.MeasureString(_text, _font, Point.Empty, _format);
                    // Adding 0.9 before truncating rounds up any fraction above 0.1. For example,
                    // 52.3 becomes 53 but 52.05 becomes 52.
                    return new Size((int)(sizeF.Width + 0.9f), (int)(sizeF.Height + 0.9f));
                }
            }
        }

        /// <summary>
        /// 指定座標を基準にしたテキストを描画
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void Draw(Graphics g, int x, int y)
        {
            // The stored position is ignored here; the text is drawn at the given coordinates.
            g.DrawString(_text, _font, Brushes.Black, x, y, _format);
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="g"></param>
        public override void Paint(Graphics g)
        {
            // Paint uses the stored X and Y and then draws the border over the text.
            g.DrawString(_text, _font, Brushes.Black, X, Y, _format);
            PaintBorder(g);
        }

        /// <summary>
        /// フォントを含む要素を破棄する
        /// </summary>
        public override void Dispose()
        {
            if (_format != null) {
                _format.Dispose();
                // Fields are set to null after disposal, so a second Dispose call does nothing.
                _format = null;
            }
            if (_font != null) {
                _font.Dispose();
                _font = null;
            }
        }

        #endregion
    }
}
