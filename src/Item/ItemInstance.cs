using UnityEngine;

namespace Undying.Item
{
    /// <summary>
    /// An item lying in the scene, found through its game object's collider.
    /// </summary>
    public class ItemInstance : MonoBehaviour, IItemInstance
    {
        public ItemInfo item = ItemInfo.Null;

        public ItemInfo Item => item;
        public GameObject Entity => gameObject;
    }
}
