/*
 * Tracks which line ends are attached to which anchor on which object. While a line is being
 * drawn, SetStart and SetEnd remember the object and anchor index under each click and snap the
 * returned point to that anchor; AddAnchor then turns these pending choices into AnchorObject
 * records and clears them. Dragging a line handle goes through ResetLineRelationObjectAnchor,
 * which swaps the record for that one end. When objects move, UpdateAnchor either drops a line's
 * records or pulls attached line ends onto the target's current anchor points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace KantanEcomapCore.Objects
{
    /// <summary>
    /// 端点を管理するクラス
    /// </summary>
    class AnchorManager
    {
        /// <summary>接続オブジェクト：始点</summary>
        private BaseObject _startObject = null;
        /// <summary>
        /// Pending start anchor index; -1 means the start is not attached, and AddAnchor then
        /// records nothing for it.
        /// </summary>
        private int _startAnchorIdx = -1;
        /// <summary>接続オブジェクト：終点</summary>
        private BaseObject _endObject = null;
        private int _endAnchorIdx = -1;
        /// <summary>接続先を始点に設定する</summary>
        /// <param name="xy">クリックした位置</param>
        /// <param name="startObject">対象オブジェクト</param>
        /// <returns>接続先端点</returns>
        public Point SetStart(Point xy, BaseObject startObject)
        {
            _startObject = startObject;
            // A null object or a click outside every anchor circle both leave -1. For example, a
            // click at (11,21) within the radius of an icon corner at (10,20) gives index 0 and
            // returns (10,20); a click far from any anchor returns the click point unchanged.
            _startAnchorIdx = _startObject == null ? -1 : _startObject.GetAnchorIdx(xy);
            if (-1 >= _startAnchorIdx) return xy;
            return _startObject.GetAnchor(_startAnchorIdx);
        }

        /// <summary>接続先を終点に設定する</summary>
        /// <param name="xy">クリックした位置</param>
        /// <param name="endObject">対象オブジェクト</param>
        /// <returns>接続先端点</returns>
        public Point SetEnd(Point xy, BaseObject endObject)
        {
            _endObject = endObject;
            // Same rule as SetStart, applied to the end point.
            _endAnchorIdx = _endObject == null ? -1 : _endObject.GetAnchorIdx(xy);
            if (-1 >= _endAnchorIdx) return xy;
            return _endObject.GetAnchor(_endAnchorIdx);
        }

        /// <summary>接続先の初期化</summary>
        public void InitStartEnd()
        {
            _startObject = null;
            _startAnchorIdx = -1;
            _endObject = null;
            _endAnchorIdx = -1;
        }

        private List<AnchorObject> _anchorObjects = new List<AnchorObject>();
        /// <summary>接続先リスト</summary>
        public List<AnchorObject> AnchorObjects => _anchorObjects;

        /// <summary>接続先を追加する</summary>
        /// <param name="lineRelationObject">対象オブジェクト</param>
        public void AddAnchor(LineRelationObject lineRelationObject)
        {
            // Each end is recorded only if its pending index is valid, so one call adds zero, one
            // or two records; the pending state is then cleared so the next line starts fresh.
            if (-1 < _startAnchorIdx) _anchorObjects.Add(new AnchorObject(lineRelationObject
                    , AnchorPoint.Start
                    , _startObject
                    , _startAnchorIdx
                    ));
            if (-1 < _endAnchorIdx) _anchorObjects.Add(new AnchorObject(lineRelationObject
                    , AnchorPoint.End
                    , _endObject
                    , _endAnchorIdx
                    ));
            InitStartEnd();
        }

        /// <summary>接続先を削除する</summary>
        /// <param name="lineRelationObject">対象オブジェクト</param>
        /// <param name="point">接続先端点</param>
        public void RemoveAnchor(LineRelationObject lineRelationObject, AnchorPoint point)
        {
            // Matching is by reference, so only records of this exact line instance and this end
            // are removed.
            _anchorObjects.RemoveAll(o => object.ReferenceEquals(o.LineRelationObject, lineRelationObject)
                    && o.AnchorPoint == point
                    );
        }

        /// <summary>端点接続のリセット</summary>
        /// <param name="handlePoint">接続先端点</param>
        /// <param name="lineRelationObject">対象オブジェクト</param>
        /// <param name="xy">クリックした位置</param>
        /// <param name="targetObject">クリックしたオブジェクト</param>
        public Point ResetLineRelationObjectAnchor(HandlePoint handlePoint
                    , LineRelationObject lineRelationObject
                    , Point xy
                    , BaseObject targetObject
                    )
        {
            // The old record for the dragged end is removed before the new target is chosen, so
            // that end's record is replaced rather than duplicated.
            if (HandlePoint.Start == handlePoint)
            {
                RemoveAnchor(lineRelationObject, AnchorPoint.Start);
                xy = SetStart(xy, targetObject);
            }
            else if (HandlePoint.End == handlePoint)
            {
                RemoveAnchor(lineRelationObject, AnchorPoint.End);
                xy = SetEnd(xy, targetObject);
            }
            // Runs for any handle value; if neither branch ran, it adds only whatever was already
            // pending and then clears it.
            AddAnchor(lineRelationObject);
            return xy;
        }

        /// <summary>線オブジェクトに接続先があるか調べる</summary>
        /// <param name="lineRelationObject">判定する対象オブジェクト</param>
        /// <returns>判定結果</returns>
        public bool IsStartConnected(LineRelationObject lineRelationObject)
        {
            return null != _anchorObjects.Find(o => object.ReferenceEquals(o.LineRelationObject, lineRelationObject)
                    && o.AnchorPoint == AnchorPoint.Start
                    );
        }

        /// <summary>線オブジェクトに接続先があるか調べる</summary>
        /// <param name="lineRelationObject">判定する対象オブジェクト</param>
        /// <returns>判定結果</returns>
        public bool IsEndConnected(LineRelationObject lineRelationObject)
        {
            return null != _anchorObjects.Find(o => object.ReferenceEquals(o.LineRelationObject, lineRelationObject)
                    && o.AnchorPoint == AnchorPoint.End
                    );
        }

        /// <summary>端点接続のリセット</summary>
        /// <param name="targetObject">移動したオブジェクト</param>
        /// <param name="movedObjects">移動が必要なオブジェクト</param>
        public void UpdateAnchor(BaseObject targetObject, List<BaseObject> movedObjects)
        {
            // A moved line keeps its records only for targets that are also in movedObjects; links
            // to objects left behind are dropped.
            if (targetObject is LineRelationObject)
            {
                _anchorObjects.RemoveAll(o => object.ReferenceEquals(o.LineRelationObject, targetObject)
                        && !movedObjects.Contains(o.TargetObject)
                        );
            }
            else
            {
                foreach (AnchorObject anchorObject in _anchorObjects)
                {
                    // Only records attached to the moved object count, and a line that is itself
                    // in movedObjects is skipped.
                    if (!object.ReferenceEquals(anchorObject.TargetObject, targetObject)) continue;
                    if (movedObjects.Contains(anchorObject.LineRelationObject)) continue;

                    // The stored index is looked up again on the moved object, so the attached end
                    // follows the anchor's new position while the other end keeps the line's
                    // current coordinate.
                    Point xy = targetObject.GetAnchor(anchorObject.TargetAnchorIdx);
                    Point start = anchorObject.AnchorPoint == AnchorPoint.Start
                            ? xy
                            : anchorObject.LineRelationObject.Start;
                    Point end = anchorObject.AnchorPoint == AnchorPoint.End
                            ? xy
                            : anchorObject.LineRelationObject.End;

                    anchorObject.LineRelationObject.Resize(start, end);
                }
            }
        }
    }

    /// <summary>
    /// One attachment: which end of which line sits on which anchor index of which object. Storing
    /// the index instead of a point lets UpdateAnchor recompute the position after the target
    /// moves.
    /// </summary>
    class AnchorObject
    {
        private LineRelationObject _lineRelationObject = null;
        public LineRelationObject LineRelationObject => _lineRelationObject;
        private AnchorPoint _anchorPoint = AnchorPoint.Start;
        public AnchorPoint AnchorPoint => _anchorPoint;
        private BaseObject _targetObject = null;
        public BaseObject TargetObject => _targetObject;
        private int _targetAnchorIdx = 0;
        public int TargetAnchorIdx => _targetAnchorIdx;

        public AnchorObject(LineRelationObject lineRelationObject
                    , AnchorPoint anchorPoint
                    , BaseObject targetObject
                    , int targetAnchorIdx
                    )
        {
            _lineRelationObject = lineRelationObject;
            _anchorPoint = anchorPoint;
            _targetObject = targetObject;
            _targetAnchorIdx = targetAnchorIdx;
        }
    }
}
