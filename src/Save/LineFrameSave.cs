/*
 * Extends the common line snapshot with a frame type and its bounding rectangle. The values come
 * from a LineFrameObject or are supplied when SaveManager reads a frame element.
 */
namespace KantanEcomapCore.Save;

using System.Drawing;
using System.Text;

using KantanEcomapCore.Objects;

internal class LineFrameSave : LineSave
{
    private LineFrameType _lineFrameType;
    public LineFrameType LineFrameType => _lineFrameType;
    
    private Rectangle _range;
    public Rectangle Range => _range;
    
    public LineFrameSave(string objectId, LineFrameType lineFrameType,
        int lineWidth, LineType lineType, Rectangle range)
        : base(objectId, lineWidth, lineType)
    {
        _lineFrameType = lineFrameType;
        _range = range;
    }
    
    public LineFrameSave(LineFrameObject lineFrame) : base(lineFrame)
    {
        _lineFrameType = lineFrame.LineFrameType;
        _range = lineFrame.Range;
    }

    /// <summary>
    /// Appends to the base text; for example, a range of (10, 20, 30, 40) adds
    /// ",R[X:10,Y:20,W:30,H:40]".
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append($",LFT:{_lineFrameType}");
        sb.Append($",R[X:{_range.X},Y:{_range.Y},W:{_range.Width},H:{_range.Height}]");
        return sb.ToString();
    }
}
