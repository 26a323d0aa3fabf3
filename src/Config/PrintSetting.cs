/*
 * Holds a fixed set of page print options: four page margins, header and footer distances, a flag
 * for printing to fill the margins, and left, center and right texts for the header and the
 * footer. Every value is set once in a constructor, either to the defaults or to the thirteen
 * given arguments. The values are then exposed only through read-only properties, so changing a
 * setting means building a new instance. The margins are stored as decimal values and are not
 * converted here.
 */
#region

using System.Drawing.Printing;

#endregion

namespace KantanEcomapCore.Config
{
    internal class PrintSetting
    {
        #region フィールド

        /// <summary>マージン上</summary>
        private decimal _marginTop;

        /// <summary>マージン左</summary>
        private decimal _marginLeft;

        /// <summary>マージン右</summary>
        private decimal _marginRight;

        /// <summary>マージン下</summary>
        private decimal _marginBottom;

        /// <summary>マージンヘッダー</summary>
        private decimal _marginHeader;

        /// <summary>マージンフッター</summary>
        private decimal _marginFooter;

        /// <summary>余白いっぱいに印刷</summary>
        private bool _resizePrint;

        /// <summary>ヘッダー左</summary>
        private string _headerLeft;

        /// <summary>ヘッダー中央</summary>
        private string _headerCenter;

        /// <summary>ヘッダー右</summary>
        private string _headerRight;

        /// <summary>フッター左</summary>
        private string _footerLeft;

        /// <summary>フッター中央</summary>
        private string _footerCenter;

        /// <summary>フッター右</summary>
        private string _footerRight;

        #endregion

        #region プロパティ

        /// <summary>マージン上</summary>
        public decimal MarginTop => _marginTop;

        /// <summary>マージン左</summary>
        public decimal MarginLeft
        {
            // Block-bodied and expression-bodied getters behave the same here; each one returns
            // its field unchanged.
            get { return _marginLeft; }
        }

        /// <summary>マージン右</summary>
        public decimal MarginRight
        {
            get { return _marginRight; }
        }

        /// <summary>マージン下</summary>
        public decimal MarginBottom => _marginBottom;

        /// <summary>マージンヘッダー</summary>
        public decimal MarginHeader => _marginHeader;

        /// <summary>マージンフッター</summary>
        public decimal MarginFooter => _marginFooter;

        /// <summary>余白いっぱいに印刷</summary>
        public bool ResizePrint
        {
            // No property has a setter, so an instance never changes after construction.
            get { return _resizePrint; }
        }

        /// <summary>ヘッダー左</summary>
        public string HeaderLeft => _headerLeft;

        /// <summary>ヘッダー中央</summary>
        public string HeaderCenter => _headerCenter;

        /// <summary>ヘッダー右</summary>
        public string HeaderRight => _headerRight;

        /// <summary>フッター左</summary>
        public string FooterLeft => _footerLeft;

        /// <summary>フッター中央</summary>
        public string FooterCenter => _footerCenter;

        /// <summary>フッター右</summary>
        public string FooterRight => _footerRight;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrintSetting()
        {
            // The defaults are 1 on each page side, 0.2 for the header and footer distances and
            // fill-the-margins printing switched on. All six texts start as empty strings rather
            // than null, so callers can read or concatenate them directly.
            _marginTop = 1M;
            _marginLeft = 1M;
            _marginRight = 1M;
            _marginBottom = 1M;
            // The header and footer distances default to a fifth of the page margins.
            _marginHeader = 0.2M;
            _marginFooter = 0.2M;
            _resizePrint = true;
            _headerLeft = "";
            _headerCenter = "";
            _headerRight = "";
            _footerLeft = "";
            _footerCenter = "";
            _footerRight = "";
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrintSetting(decimal marginTop, decimal marginLeft, decimal marginRight, decimal marginBottom, 
                            decimal marginHeader, decimal marginFooter, 
                            bool resizePrint, 
                            string headerLeft, string headerCenter, string headerRight, 
                            string footerLeft, string footerCenter, string footerRight)
        {
            // Arguments are stored as given, with no range or null checks. Negative margins or
            // null texts reach the properties unchanged.
            _marginTop = marginTop;
            _marginLeft = marginLeft;
            _marginRight = marginRight;
            _marginBottom = marginBottom;
            _marginHeader = marginHeader;
            _marginFooter = marginFooter;
            _resizePrint = resizePrint;
            _headerLeft = headerLeft;
            _headerCenter = headerCenter;
            _headerRight = headerRight;
            _footerLeft = footerLeft;
            _footerCenter = footerCenter;
            _footerRight = footerRight;
        }

        #endregion
    }
}
