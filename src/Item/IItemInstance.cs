using UnityEngine;

namespace Undying.Item
{
    /// <summary>
    /// Describes an item; Null marks an empty slot.
    /// </summary>
    public class ItemInfo
    {
        public static readonly ItemInfo Null = new ItemInfo();
    }

    /// <summary>
    /// An item lying in the scene.
    /// </summary>
    public interface IItemInstance
    {
        ItemInfo Item { get; }
        GameObject Entity { get; }
    }
}
