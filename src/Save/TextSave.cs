/*
 * Holds the saved form of a text object: its id, text, font size, vertical-writing flag and
 * position. One constructor takes each value directly and the other reads them from a TextObject;
 * ToString joins them into a single labelled line.
 */
using System.Windows.Forms;

namespace KantanEcomapCore.Save
{
    class TextSave
    {
        private string _objectId = string.Empty;
        /// <summary>オブジェクトID</summary>
        public string ObjectId => _objectId;

        private string _text = string.Empty;
        /// <summary>テキスト内容</summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        private float _fontSize = 12;
        /// <summary>フォントサイズ</summary>
        public float FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }

        private bool _verticalWriting = false;
        /// <summary>縦書き表示</summary>
        public bool VerticalWriting
        {
            get { return _verticalWriting; }
            set { _verticalWriting = value; }
        }

        private int _x = 0;
        /// <summary>X座標</summary>
        public int X
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y = 0;
        /// <summary>Y座標</summary>
        public int Y
        {
            get { return _y; }
            set { _y = value; }
        }

        public TextSave(string objectId
                , string text
                , float fontSize
                , bool verticalWriting
                , int x, int y)
        {
            _objectId = objectId;
            _text = text;
            _fontSize = fontSize;
            _verticalWriting = verticalWriting;
            _x = x;
            _y = y;
        }

        /// <summary>
        /// Reads each value once at construction; later changes to the TextObject are not reflected
        /// here.
        /// </summary>
        public TextSave(Objects.TextObject text)
        {
            _objectId = text.ObjectId;
            _text = text.Text;
            _fontSize = text.FontSize;
            _verticalWriting = text.VerticalWriting;
            _x = text.X;
            _y = text.Y;
        }

        public override string ToString()
        {
            // For id a1, text hello, size 12, horizontal, at (5,7) this gives
            // OID:a1,T:hello,FS:12,VW:False,[X:5,Y:7]. The float uses default ToString formatting,
            // so a size such as 12.5 prints with the current culture's decimal separator.
            return "OID:" + _objectId
                + ",T:" + _text
                + ",FS:" + _fontSize
                + ",VW:" + _verticalWriting.ToString()
                + ",[X:" + _x + ",Y:" + _y + "]";
        }
    }
}
