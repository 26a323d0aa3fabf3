/*
 * Extends the common line snapshot with a free-line type and an ordered point list. The points
 * come from a LineFreeObject or from the p elements that SaveManager reads.
 */
namespace KantanEcomapCore.Save;

using System.Collections.Generic;
using System.Drawing;
using System.Text;

using KantanEcomapCore.Objects;

internal class LineFreeSave : LineSave
{
    private LineFreeType _lineFreeType;
    public LineFreeType LineFreeType => _lineFreeType;
    
    /// <summary>
    /// Both constructors copy points into this list with AddRange, so later edits to the source
    /// list do not reach it. LinePoints returns this same list, so callers can still change it.
    /// </summary>
    private List<Point> _linePoints = new List<Point>();
    public List<Point> LinePoints => _linePoints;
    
    public LineFreeSave(string objectId, LineFreeType lineFreeType,
        int lineWidth, LineType lineType, List<Point> linePoints)
        : base(objectId, lineWidth, lineType)
    {
        _lineFreeType = lineFreeType;
        _linePoints.AddRange(linePoints);
    }

    public LineFreeSave(LineFreeObject lineFree) : base(lineFree)
    {
        _lineFreeType = lineFree.LineFreeType;
        _linePoints.AddRange(lineFree.LinePoints);
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append($",LFT:{_lineFreeType}");
        foreach (var p in _linePoints)
        {
            sb.Append($",[X:{p.X},Y:{p.Y}]");
        }
        return sb.ToString();
    }
}
