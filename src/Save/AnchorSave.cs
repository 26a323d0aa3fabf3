/*
 * Holds one anchor as plain values so it can be written to and read back from the save XML. It
 * keeps the relation line's object id, the anchor point, the target object's id and an anchor
 * index on that target. SaveManager writes these four fields and rebuilds instances from them.
 */
namespace KantanEcomapCore.Save;

using KantanEcomapCore.Objects;

internal class AnchorSave
{
    private string _lineRelationObjectId;
    public string LineRelationObjectId => _lineRelationObjectId;

    private AnchorPoint _anchorPoint;
    public AnchorPoint AnchorPoint => _anchorPoint;

    private string _targetObjectId;
    public string TargetObjectId => _targetObjectId;

    private int _targetAnchorIdx;
    public int TargetAnchorIdx => _targetAnchorIdx;

    public AnchorSave(string lineRelationObjectId, AnchorPoint anchorPoint,
        string targetObjectId, int targetAnchorIdx)
    {
        _lineRelationObjectId = lineRelationObjectId;
        _anchorPoint = anchorPoint;
        _targetObjectId = targetObjectId;
        _targetAnchorIdx = targetAnchorIdx;
    }

    /// <summary>
    /// Reads ObjectId from both the line and the target object, so both must be non-null.
    /// </summary>
    public AnchorSave(AnchorObject anchor)
    {
        _lineRelationObjectId = anchor.LineRelationObject.ObjectId;
        _anchorPoint = anchor.AnchorPoint;
        _targetObjectId = anchor.TargetObject.ObjectId;
        _targetAnchorIdx = anchor.TargetAnchorIdx;
    }

    public override string ToString()
    {
        return $"LID:{_lineRelationObjectId},AP:{_anchorPoint}" +
            $",TID:{_targetObjectId},IDX:{_targetAnchorIdx}";
    }
}
