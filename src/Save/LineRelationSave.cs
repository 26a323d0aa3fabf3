/*
 * Extends the common line snapshot with a relation line's relation type, arrow setting, and start
 * and end points. AnchorSave refers to such lines by ObjectId, and SaveManager writes both enums
 * as integers.
 */
namespace KantanEcomapCore.Save;

using System.Drawing;
using System.Text;

using KantanEcomapCore.Objects;

internal class LineRelationSave : LineSave
{
    private LineRelationType _lineRelationType;
    public LineRelationType LineRelationType => _lineRelationType;
    
    private LineArrow _lineArrow;
    public LineArrow LineArrow => _lineArrow;

    private Point _start;
    public Point Start => _start;

    private Point _end;
    public Point End => _end;
    
    public LineRelationSave(string objectId, LineRelationType lineRelationType,
        LineArrow lineArrow, int lineWidth, LineType lineType, Point start, Point end)
        : base(objectId, lineWidth, lineType)
    {
        _lineRelationType = lineRelationType;
        _lineArrow = lineArrow;
        _start = start;
        _end = end;
    }
    
    /// <summary>
    /// Point is a value type, so Start and End are copied and later moves of the line do not change
    /// this snapshot.
    /// </summary>
    public LineRelationSave(LineRelationObject lineRelation) : base(lineRelation)
    {
        _lineRelationType = lineRelation.LineRelationType;
        _lineArrow = lineRelation.LineArrow;
        _start = lineRelation.Start;
        _end = lineRelation.End;
    }

    /// <summary>
    /// Each endpoint adds a bracketed pair; for example, a start of (5, 8) gives ",S[X:5,Y:8]"
    /// after the type and arrow fields.
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append($",LRT:{_lineRelationType}");
        sb.Append($",LA:{_lineArrow}");
        sb.Append($",S[X:{_start.X},Y:{_start.Y}]");
        sb.Append($",E[X:{_end.X},Y:{_end.Y}]");
        return sb.ToString();
    }
}
