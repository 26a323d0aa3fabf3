/*
 * Container that SaveManager fills on load and reads on save. It holds the canvas size plus
 * separate lists of icon, line, text and anchor snapshots.
 */
namespace KantanEcomapCore.Save;

using System.Collections.Generic;
using System.Drawing;

internal class SaveData
{
    private Size _canvasSize;
    public Size CanvasSize { get => _canvasSize; set => _canvasSize = value; }
    
    /// <summary>
    /// The list properties return these live lists and the loaders add to them directly, so they
    /// are created here and never replaced.
    /// </summary>
    private List<IconSave> _iconSaves = new List<IconSave>();
    public List<IconSave> IconSaves => _iconSaves;
    
    private List<LineSave> _lineSaves = new List<LineSave>();
    public List<LineSave> LineSaves => _lineSaves;

    private List<TextSave> _textSaves = new List<TextSave>();
    public List<TextSave> TextSaves => _textSaves;
    
    private List<AnchorSave> _anchorSaves = new List<AnchorSave>();
    public List<AnchorSave> AnchorSaves => _anchorSaves;

    public SaveData()
    {
    }

    /// <summary>
    /// Copies the items of the given lists, so the caller's lists stay separate from these.
    /// </summary>
    public SaveData(Size canvasSize, List<IconSave> iconSaves,
        List<LineSave> lineSaves, List<TextSave> textSaves,
        List<AnchorSave> anchorSaves)
    {
        _canvasSize = canvasSize;
        _iconSaves.AddRange(iconSaves);
        _lineSaves.AddRange(lineSaves);
        _textSaves.AddRange(textSaves);
        _anchorSaves.AddRange(anchorSaves);
    }
}
