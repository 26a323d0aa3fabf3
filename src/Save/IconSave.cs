/*
 * Snapshot of an icon for saving: object id, id and position, copied from an IconObject or passed
 * in by a loader.
 */
namespace KantanEcomapCore.Save;

using KantanEcomapCore.Objects;

internal class IconSave
{
    private string _objectId;
    public string ObjectId => _objectId;

    /// <summary>
    /// Unlike ObjectId, the id and both coordinates can be changed after construction.
    /// </summary>
    private string _id;
    public string Id { get => _id; set => _id = value; }
    private int _iconX;
    public int IconX { get => _iconX; set => _iconX = value; }
    private int _iconY;
    public int IconY { get => _iconY; set => _iconY = value; }

    public IconSave(string objectId, string id, int iconX, int iconY)
    {
        _objectId = objectId;
        _id = id;
        _iconX = iconX;
        _iconY = iconY;
    }

    /// <summary>
    /// Copies the values at construction, so later moves of the icon are not reflected here.
    /// </summary>
    public IconSave(IconObject icon)
    {
        _objectId = icon.ObjectId;
        _id = icon.Id;
        _iconX = icon.IconX;
        _iconY = icon.IconY;
    }

    public override string ToString()
    {
        return $"OID:{_objectId}ID:{_id},[IconX:{_iconX},IconY:{_iconY}]";
    }
}
