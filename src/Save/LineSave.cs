/*
 * Base snapshot shared by the free, frame and relation line saves: object id, width and line type.
 * The values are copied from a LineObject or given by a loader.
 */
namespace KantanEcomapCore.Save;

using System.Text;

using KantanEcomapCore.Objects;

internal class LineSave
{
    private string _objectId;
    public string ObjectId => _objectId;
    
    private int _lineWidth;
    public int LineWidth => _lineWidth;

    private LineType _lineType;
    public LineType LineType => _lineType;
    
    public LineSave(string objectId, int lineWidth, LineType lineType)
    {
        _objectId = objectId;
        _lineWidth = lineWidth;
        _lineType = lineType;
    }

    public LineSave(LineObject line)
    {
        _objectId = line.ObjectId;
        _lineWidth = line.LineWidth;
        _lineType = line.LineType;
    }

    /// <summary>
    /// Subclasses call this first and append their own comma-separated fields after it.
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("OID:" + _objectId);
        sb.Append($",LW:{_lineWidth}");
        sb.Append($",LT:{_lineType}");
        return sb.ToString();
    }
}
