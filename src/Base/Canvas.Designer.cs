using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using KantanEcomapCore.Config;
using KantanEcomapCore.Objects;
using KantanEcomapCore.Save;

namespace KantanEcomapCore.Base
{
    partial class Canvas : ScrollableControl
    {
        private CanvasMode _canvasMode;
        private LineMode _drawLineMode;
        private LineFreeType _drawLineFreeType;
        private LineFrameType _drawLineFrameType;
        private LineRelationType _drawLineRelationType;
        private LineArrow _drawLineArrow;
        private LineType _drawLineType;

        private Size _canvasSize = SysConst.CanvasSmallSize;
        private int _drawLineWidth = 1;
        private List<Point> _drawLinePoints = new List<Point>();
        private Point _drawMousePoint = Point.Empty;
        private HandlePoint _handlePoint = HandlePoint.None;
        private int _handleFixX;
        private int _handleFixY;

        private Bitmap _imgText;
        private Bitmap _imgLine;
        private Bitmap _imgLinePreview;
        private Bitmap _imgIcon;
        private Graphics _gText;
        private Graphics _gLine;
        private Graphics _gLinePreview;
        private Graphics _gIcon;
        private Rectangle _iconRange;
        private Rectangle _gridRange;

        private List<IconObject> _icons = new List<IconObject>();
        private List<LineObject> _lines = new List<LineObject>();
        private List<TextObject> _texts = new List<TextObject>();
        private List<BaseObject> _selected = new List<BaseObject>();
        private AnchorManager _anchorManager = new AnchorManager();

        private Point? _areaStart;
        private Point? _areaLast;

        private int _historyIdx = -1;
        private List<SaveData> _historys = new List<SaveData>();

        public event MouseEventHandler ObjectDragStart;

        //-------------------------
        // プロパティ
        //-------------------------

        /// <summary>
        /// キャンバスの状態
        /// </summary>
        public CanvasMode Mode
        {
            get { return _canvasMode; }
        }

        /// <summary>
        /// キャンバスの大きさ
        /// </summary>
        public Size CanvasSize
        {
            get { return _canvasSize; }
        }

        /// <summary>
        /// 編集状態フラグ
        /// </summary>
        public bool EditStatus
        {
            get { return _editStatus; }
            set { _editStatus = value; }
        }
        private bool _editStatus;
    }
}
