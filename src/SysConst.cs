using System;
using System.Drawing;
using System.IO;

namespace KantanEcomapCore
{
    /// <summary>
    /// システム定数
    /// </summary>
    internal static class SysConst
    {
        #region キャンバス

        /// <summary>キャンバスサイズ（小）：48pxのマス目の数</summary>
        public static readonly Size CanvasSmallSize = new Size(20, 15);
        /// <summary>キャンバスサイズ（中）</summary>
        public static readonly Size CanvasMiddleSize = new Size(24, 18);
        /// <summary>キャンバスサイズ（大）</summary>
        public static readonly Size CanvasBigSize = new Size(28, 21);
        /// <summary>キャンバスサイズ（横長・小）</summary>
        public static readonly Size CanvasWideSmallSize = new Size(32, 22);
        /// <summary>キャンバスサイズ（横長・中）</summary>
        public static readonly Size CanvasWideMiddleSize = new Size(36, 24);
        /// <summary>キャンバスサイズ（横長・大）</summary>
        public static readonly Size CanvasWideBigSize = new Size(40, 26);

        /// <summary>線描画中のキャンバスの背景色</summary>
        public static readonly Color LineModeBackColor = Color.FromArgb(255, 255, 240);

        #endregion

        #region 描画

        /// <summary>アンカーの半径</summary>
        public const int AnchorRadius = 8;
        /// <summary>ハンドルの半径</summary>
        public const int HandleRadius = 5;

        /// <summary>線の色</summary>
        public static readonly Color LinePenColor = Color.Black;
        /// <summary>線の塗りつぶし</summary>
        public static readonly Brush LineBrush = new SolidBrush(LinePenColor);
        /// <summary>線のプレビューの色</summary>
        public static readonly Color LinePreviewPenColor = Color.RoyalBlue;
        /// <summary>線のプレビューの塗りつぶし</summary>
        public static readonly Brush LinePreviewBrushColor = new SolidBrush(LinePreviewPenColor);
        /// <summary>線の選択・マウスオーバー時に線幅へ足す枠の幅</summary>
        public const int LineBorderWidth = 6;
        /// <summary>線の座標の枠線</summary>
        public static readonly Pen LinePointBorderPen = new Pen(Color.Gray, 1);

        /// <summary>選択時の枠線の色</summary>
        public static readonly Color SelectBorderPenColor = Color.FromArgb(255, 160, 0);
        /// <summary>選択時の枠線の幅</summary>
        public const int SelectBorderPenWidth = 3;
        /// <summary>選択時の枠線</summary>
        public static readonly Pen SelectBorderPen = new Pen(SelectBorderPenColor, SelectBorderPenWidth);
        /// <summary>選択時の塗りつぶし</summary>
        public static readonly Brush SelectBorderBrush = new SolidBrush(SelectBorderPenColor);

        /// <summary>マウスオーバー時の枠線の色</summary>
        public static readonly Color MouseOverBorderPenColor = Color.FromArgb(120, 190, 255);
        /// <summary>マウスオーバー時の枠線の幅</summary>
        public const int MouseOverBorderPenWidth = 2;
        /// <summary>マウスオーバー時の枠線</summary>
        public static readonly Pen MouseOverBorderPen = new Pen(MouseOverBorderPenColor, MouseOverBorderPenWidth);
        /// <summary>マウスオーバー時の塗りつぶし</summary>
        public static readonly Brush MouseOverBorderBrush = new SolidBrush(MouseOverBorderPenColor);

        /// <summary>アイコン・グリッドの枠線</summary>
        public static readonly Pen IconBorderPen = new Pen(Color.Gainsboro, 1);

        /// <summary>ハンドルの枠線</summary>
        public static readonly Pen HandlePen = new Pen(Color.DimGray, 1);
        /// <summary>ハンドルの塗りつぶし</summary>
        public static readonly Brush HandleBrush = Brushes.White;

        /// <summary>アンカーの枠線</summary>
        public static readonly Pen AnchorPen = new Pen(Color.SteelBlue, 1);
        /// <summary>アンカーの塗りつぶし</summary>
        public static readonly Brush AnchorBrush = new SolidBrush(Color.LightSkyBlue);

        #endregion

        #region 印刷のヘッダー・フッター

        /// <summary>ページ番号</summary>
        public const string HeaderFooterPage = "&[ページ番号]";
        /// <summary>ページ数</summary>
        public const string HeaderFooterPageCount = "&[ページ数]";
        /// <summary>日付</summary>
        public const string HeaderFooterDate = "&[日付]";
        /// <summary>時刻</summary>
        public const string HeaderFooterTime = "&[時刻]";
        /// <summary>フォルダ名</summary>
        public const string HeaderFooterFileDir = "&[フォルダ名]";
        /// <summary>ファイル名</summary>
        public const string HeaderFooterFileName = "&[ファイル名]";

        #endregion

        #region パス

        /// <summary>ユーザーごとの設定・ログの保存先</summary>
        private static readonly string UserDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "KantanEcomap");
        /// <summary>ユーザー設定ファイル</summary>
        public static readonly string UserConfigXmlFile = Path.Combine(UserDir, "config.xml");
        /// <summary>ログ出力先</summary>
        public static readonly string LogDir = Path.Combine(UserDir, "log");

        #endregion

        #region 暗号化

        /// <summary>Triple-DESの暗号化キー（24バイト）</summary>
        public const string RgbKey = "q7Lm2Vx9Rt4Kp8Wz3Nc6Hd1F";
        /// <summary>Triple-DESの初期ベクタ（8バイト）</summary>
        public const string RgbIv = "Ue5Jb0Ys";

        #endregion
    }
}
