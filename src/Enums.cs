/*
 * Enumerations shared by the canvas code: canvas modes and sizes, line kinds and styles, arrow
 * ends, handle positions, object states and image export formats. Some members carry explicit
 * numbers, which encode groups.
 */
using System.Drawing.Drawing2D;

namespace KantanEcomapCore
{
    /// <summary>
    /// 描画モード
    /// </summary>
    internal enum CanvasMode
    {
        Normal,
        Line,
        Handle
    }

    /// <summary>
    /// キャンバスのサイズ
    /// </summary>
    public enum CanvasSize
    {
        Small,
        Middle,
        Big
    }

    /// <summary>
    /// Fence values start at 0 and line values at 100, so the hundreds place tells the two groups
    /// apart.
    /// </summary>
    internal enum GenogramLineType
    {
        FenceSolid = 0,
        FenceDash = 1,

        LineSolid = 100,
        LineDash = 101
    }

    public enum HandlePoint
    {
        // ハンドルまなしの場合
        None,
        // オブジェクトがデフォルトだった場合
        Left,
        LeftTop,
        LeftBottom,
        Right,
        RightTop,
        RightBottom,
        Top,
        Bottom,
        // オブジェクトがLineだった場合
        Start,
        End
    }

    public enum ImgType
    {
        JPEG,
        BMP,
        PNG
    }

    internal enum LineFrameType
    {
        Ellipse,
        Square,
        /// <summary>
        /// Sized shapes are numbered in blocks: 100s for ellipses and 200s for squares, with the
        /// last digit running small, medium, large. Plain Ellipse and Square keep 0 and 1.
        /// </summary>
        EllipseSmall = 100,
        EllipseMedium = 101,
        EllipseLarge = 102,
        SquareSmall = 200,
        SquareMedium = 201,
        SquareLarge = 202
    }

    internal enum LineFreeType
    {
        // カーブ、マウスで２回クリック。フェンス。
        FenceCurve = 0,
        // 直線、マウスで２回クリック。フェンス。
        FenceStraight = 1,
        // カーブ、ドラッグで線を引く。連続。
        ContinuousCurve = 2,
        // 直線、ドラッグで線を引く。連続。
        ContinuousStraight = 3
    }

    internal enum LineMode
    {
        Free,
        Frame,
        Relation
    }

    internal enum LineRelationType
    {
        Relation1,
        Relation2,
        Relation3,
        Relation4,
        Relation5,
        Relation6
    }

    /// <summary>
    /// The explicit values 0 to 2 keep integer casts unchanged if members are reordered.
    /// </summary>
    internal enum LineType
    {
        Solid = 0,
        Dotted = 1,
        Dashed = 2
    }

    internal enum LineArrow
    {
        None,
        Start,
        End,
        Both
    }

    /// <summary>
    /// Numbering starts at 1, so a default value of 0 matches neither end.
    /// </summary>
    public enum AnchorPoint
    {
        Start = 1,
        End = 2
    }

    internal enum ObjectState
    {
        None,
        Over,
        Selected,
        Anchor
    }
}
