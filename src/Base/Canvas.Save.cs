/*
 * Converts the canvas to and from SaveData snapshots, both for loading and for undo and redo.
 * GetSaveData captures the canvas size and every icon, line, text and anchor. LoadSave rebuilds
 * the canvas from a snapshot and skips, with a warning, any entry that fails a check. History is a
 * list of snapshots, with _historyIdx marking the current one. Each edit calls PushHistory, while
 * Undo and Redo move the index and LoadHistory rebuilds the canvas from that entry.
 */
using KantanEcomapCore.Objects;
using KantanEcomapCore.Save;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using KantanEcomapCore.Config;

namespace KantanEcomapCore.Base
{
    partial class Canvas
    {
        /// <summary>
        /// 保存データを取得する
        /// </summary>
        /// <returns>保存データ</returns>
        internal SaveData GetSaveData()
        {
            // The same snapshot serves for saving and for each history entry, so selection and
            // hover state are not kept across undo or redo.
            return new SaveData(_canvasSize, GetIconSave(), GetLineSave(), GetTextSave(), GetAnchorSave());
        }

        /// <summary>
        /// IconObject⇒IconSave変換
        /// </summary>
        /// <returns></returns>
        private List<IconSave> GetIconSave()
        {
            List<IconSave> iconSaves = new List<IconSave>();
            foreach(IconObject icon in _icons)
            {
                iconSaves.Add(new IconSave(icon));
            }
            return iconSaves;
        }

        /// <summary>
        /// LineObject⇒LineSave変換
        /// </summary>
        /// <returns></returns>
        private List<LineSave> GetLineSave()
        {
            List<LineSave> lineSaves = new List<LineSave>();
            foreach (var line in _lines)
            {
                // Lines of any other type are left out of the snapshot.
                if (line is LineFreeObject)
                {
                    lineSaves.Add(new LineFreeSave((LineFreeObject)line));
                }
                else if (line is LineFrameObject)
                {
                    lineSaves.Add(new LineFrameSave((LineFrameObject)line));
                }
                else if (line is LineRelationObject)
                {
                    lineSaves.Add(new LineRelationSave((LineRelationObject)line));
                }
            }
            return lineSaves;
        }

        /// <summary>
        /// List&lt;TextObject&gt;⇒List&lt;TextSave&gt;変換
        /// </summary>
        /// <returns></returns>
        private List<TextSave> GetTextSave()
        {
            List<TextSave> textSaves = new List<TextSave>();
            foreach(TextObject text in _texts)
            {
                textSaves.Add(new TextSave(text));
            }
            return textSaves;
        }

        /// <summary>
        /// AnchorObject⇒AnchorSave変換
        /// </summary>
        /// <returns></returns>
        private List<AnchorSave> GetAnchorSave()
        {
            List <AnchorSave> saves = new List<AnchorSave>();
            foreach (AnchorObject ao in _anchorManager.AnchorObjects)
            {
                saves.Add(new AnchorSave(ao));
            }
            return saves;
        }

        /// <summary>
        /// 保存データを読み込む
        /// </summary>
        /// <param name="saveData">保存データ</param>
        public void LoadSave(SaveData saveData)
        {
            // The arguments mean refresh false and loadMode true: the canvas is emptied without a
            // repaint, and history is left for ClearHistory at the end.
            Clear(false, true);
            // Icon生成
            foreach (var s in saveData.IconSaves)
            {
                // アイコンが見つからない場合はスキップ
                IconSetting iconSetting = SysConfig.FindIconSetting(s.Id);
                // Entries with a missing icon setting, or with a cell outside the current canvas,
                // are skipped.
                if (iconSetting == null)
                {
                    Logger.Write(Logger.Lv.Warn, "アイコン設定が見つかりませんでした。 " + s);
                    continue;
                }
                // 座標が範囲外の場合はスキップ
                if (!_iconRange.Contains(s.IconX, s.IconY))
                {
                    Logger.Write(Logger.Lv.Warn, "アイコンの座標が範囲外です。 " + s);
                    continue;
                }
                // 既に配置されているアイコンと重複している場合は削除
                RemoveObject(GetIconObject(s.IconX, s.IconY));

                // An earlier icon on the same cell was just removed, so when two entries share a
                // cell the later one wins.
                IconObject icon = new IconObject(s.ObjectId, iconSetting);
                icon.X = s.IconX * 48;
                icon.Y = s.IconY * 48;
                icon.IconX = s.IconX;
                icon.IconY = s.IconY;
                // The saved id is registered with Common instead of a new one being issued, so
                // anchors that refer to it by id can find it.
                Common.AddObjectId(s.ObjectId);
                _icons.Add(icon);

                icon.Paint(_gIcon);
            }

            // Line生成
            foreach (var s in saveData.LineSaves)
            {
                if (s is LineFreeSave)
                {
                    LineFreeSave save = (LineFreeSave)s;
                    // 線座標不足ならスキップ
                    if (!LineFreeObject.CheckFreeLine(save.LineFreeType, save.LinePoints))
                    {
                        Logger.Write(Logger.Lv.Warn, "線の座標が不足しています。 " + save);
                        continue;
                    }
                    LineFreeObject line = new LineFreeObject(save.ObjectId, save.LineFreeType, save.LineWidth, save.LineType, save.LinePoints);
                    // 座標が範囲外の場合はスキップ
                    if (!_gridRange.Contains(line.Bounds))
                    {
                        Logger.Write(Logger.Lv.Warn, "線の座標が範囲外です。 " + save);
                        continue;
                    }
                    Common.AddObjectId(save.ObjectId);
                    _lines.Add(line);

                    line.Paint(_gLine);
                }
                else if (s is LineFrameSave)
                {
                    LineFrameSave save = (LineFrameSave)s;
                    // Frames are rebuilt from the saved Range corners and must pass the same
                    // CheckFrameLine test as when drawn.
                    Point p1 = new Point(save.Range.Left, save.Range.Top);
                    Point p2 = new Point(save.Range.Right, save.Range.Bottom);
                    // 線座標不足ならスキップ
                    if (!LineFrameObject.CheckFrameLine(p1, p2))
                    {
                        Logger.Write(Logger.Lv.Warn, "線の座標が不足しています。 " + save);
                        continue;
                    }
                    LineFrameObject line = new LineFrameObject(save.ObjectId, save.LineFrameType, save.LineWidth, save.LineType, p1, p2);
                    // 座標が範囲外の場合はスキップ
                    if (!_gridRange.Contains(line.Bounds))
                    {
                        Logger.Write(Logger.Lv.Warn, "線の座標が範囲外です。 " + save);
                        continue;
                    }
                    Common.AddObjectId(save.ObjectId);
                    _lines.Add(line);

                    line.Paint(_gLine);
                }
                else if (s is LineRelationSave)
                {
                    LineRelationSave save = (LineRelationSave)s;
                    // Relation lines get no shape check, only the grid bounds check below.
                    LineRelationObject line = new LineRelationObject(save.ObjectId, save.LineRelationType, save.LineArrow, save.LineWidth, save.LineType, save.Start, save.End);
                    // 座標が範囲外の場合はスキップ
                    if (!_gridRange.Contains(line.Bounds))
                    {
                        Logger.Write(Logger.Lv.Warn, "線の座標が範囲外です。 " + save);
                        continue;
                    }
                    Common.AddObjectId(save.ObjectId);
                    _lines.Add(line);

                    line.Paint(_gLine);
                }
            }

            // Text生成
            foreach (var s in saveData.TextSaves)
            {
                TextObject text = new TextObject(s.ObjectId, s.Text, "MS UI Gothic", s.FontSize, s.VerticalWriting);
                text.X = s.X;
                text.Y = s.Y;
                // 座標が範囲外の場合はスキップ
                if (!_gridRange.Contains(text.Bounds))
                {
                    Logger.Write(Logger.Lv.Warn, "テキストの座標が範囲外です。 " + s);
                    continue;
                }
                Common.AddObjectId(s.ObjectId);
                _texts.Add(text);

                text.Paint(_gText);
            }

            // Anchor生成
            foreach (var s in saveData.AnchorSaves)
            {
                // 線オブジェクトがなければスキップ
                LineObject line = _lines.Find(o => o is LineRelationObject && o.ObjectId == s.LineRelationObjectId);
                // アイコンを選択、なければ線がターゲット
                BaseObject icon = _icons.Find(o => o.ObjectId == s.TargetObjectId);
                // The target is sought among icons first, then among frame lines. An anchor whose
                // line or target was skipped above is dropped too.
                if (icon == null) icon = _lines.Find(o => o is LineFrameObject && o.ObjectId == s.TargetObjectId);
                if (line == null || icon == null)
                {
                    Logger.Write(Logger.Lv.Warn, "アンカーの対象が見つかりませんでした。 " + s);
                    continue;
                }
                AnchorObject ao = new AnchorObject((LineRelationObject)line, s.AnchorPoint, icon, s.TargetAnchorIdx);
                _anchorManager.AnchorObjects.Add(ao);
            }

            this.Refresh();
            // The loaded state becomes the only history entry, so Undo cannot go back past the
            // load, and the canvas counts as unedited.
            ClearHistory();
            _editStatus = false;
        }

        /// <summary>
        /// 履歴を初期化
        /// </summary>
        private void ClearHistory()
        {
            // History restarts with one snapshot of the current state at index 0.
            _historyIdx = 0;
            _historys.Clear();
            _historys.Add(GetSaveData());
        }

        /// <summary>
        /// 履歴を追加
        /// </summary>
        private void PushHistory()
        {
            // Entries after the current index are dropped, ending any redo path. With 5 entries at
            // index 2, entries 3 and 4 are removed and the new snapshot becomes entry 3.
            if (_historyIdx + 1 < _historys.Count)
            {
                _historys.RemoveRange(_historyIdx + 1, _historys.Count - _historyIdx - 1);
            }
            _historys.Add(GetSaveData());
            _historyIdx = _historys.Count - 1;
        }

        /// <summary>
        /// 直前の履歴にロールバック
        /// </summary>
        /// <returns>履歴にロールバックできたか</returns>
        public bool Undo()
        {
            // Index 0 is the oldest snapshot. Before the first ClearHistory the index is -1, and
            // Undo also returns false.
            if (_historyIdx - 1 < 0) return false;

            _historyIdx -= 1;
            LoadHistory();

            return true;
        }

        /// <summary>
        /// 次の履歴にロールフォワード
        /// </summary>
        /// <returns>履歴にロールフォワードできたか</returns>
        public bool Redo()
        {
            // Needs an entry after the current one, which exists only after an Undo with no edit
            // since.
            if (_historys.Count <= _historyIdx + 1) return false;

            _historyIdx += 1;
            LoadHistory();

            return true;
        }

        /// <summary>
        /// Rebuilds the canvas from the snapshot at _historyIdx without the checks LoadSave makes,
        /// since entries come from GetSaveData on this canvas. Clear runs in load mode so the
        /// history list survives, and _editStatus is left unchanged.
        /// </summary>
        private void LoadHistory()
        {
            // 履歴のLoadBackup
            SaveData saveData = _historys[_historyIdx];
            Clear(false, true);

            // Icon生成
            foreach (var s in saveData.IconSaves)
            {
                IconSetting iconSetting = SysConfig.FindIconSetting(s.Id);
                IconObject icon = new IconObject(s.ObjectId, iconSetting);
                icon.X = s.IconX * 48;
                icon.Y = s.IconY * 48;
                icon.IconX = s.IconX;
                icon.IconY = s.IconY;
                Common.AddObjectId(s.ObjectId);
                _icons.Add(icon);

                icon.Paint(_gIcon);
            }

            // Line生成
            foreach (var s in saveData.LineSaves)
            {
                if (s is LineFreeSave)
                {
                    LineFreeSave save = (LineFreeSave)s;
                    LineFreeObject line = new LineFreeObject(save.ObjectId, save.LineFreeType, save.LineWidth, save.LineType, save.LinePoints);
                    Common.AddObjectId(save.ObjectId);
                    _lines.Add(line);

                    line.Paint(_gLine);
                }
                else if (s is LineFrameSave)
                {
                    LineFrameSave save = (LineFrameSave)s;
                    Point p1 = new Point(save.Range.Left, save.Range.Top);
                    Point p2 = new Point(save.Range.Right, save.Range.Bottom);
                    LineFrameObject line = new LineFrameObject(save.ObjectId, save.LineFrameType, save.LineWidth, save.LineType, p1, p2);
                    Common.AddObjectId(save.ObjectId);
                    _lines.Add(line);

                    line.Paint(_gLine);
                }
                else if (s is LineRelationSave)
                {
                    LineRelationSave save = (LineRelationSave)s;
                    LineRelationObject line = new LineRelationObject(save.ObjectId, save.LineRelationType, save.LineArrow, save.LineWidth, save.LineType, save.Start, save.End);
                    Common.AddObjectId(save.ObjectId);
                    _lines.Add(line);

                    line.Paint(_gLine);
                }
            }

            // Text生成
            foreach (var s in saveData.TextSaves)
            {
                TextObject text = new TextObject(s.ObjectId, s.Text, "MS UI Gothic", s.FontSize, s.VerticalWriting);
                text.X = s.X;
                text.Y = s.Y;
                Common.AddObjectId(s.ObjectId);
                _texts.Add(text);

                text.Paint(_gText);
            }

            // Anchor生成
            foreach (var s in saveData.AnchorSaves)
            {
                // 線オブジェクトを選択
                LineObject line = _lines.Find(o => o is LineRelationObject && o.ObjectId == s.LineRelationObjectId);
                // アイコンを選択、なければ線がターゲット
                BaseObject icon = _icons.Find(o => o.ObjectId == s.TargetObjectId);
                if (icon == null) icon = _lines.Find(o => o is LineFrameObject && o.ObjectId == s.TargetObjectId);
                // Anchors are rebuilt last, because they refer by id to lines and targets created
                // above.
                AnchorObject ao = new AnchorObject((LineRelationObject)line, s.AnchorPoint, icon, s.TargetAnchorIdx);
                _anchorManager.AnchorObjects.Add(ao);
            }

            this.Refresh();
        }
    }
}
