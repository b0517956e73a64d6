/*
 * Collects the item instances within 0.7 units of a point, skipping any whose item is
 * ItemInfo.Null, and orders them nearest first. Init stores the center and fills the list, Refresh
 * repeats the search at that stored center, and the accessors read the cached result. The static
 * search can also be called directly with any center and radius.
 */
using UnityEngine;
using System.Collections.Generic;
using Undying.Item;

namespace Undying.Interaction
{
    public class PickItemAround
    {
        private const float pickDistance = 0.7f;

        private readonly List<IItemInstance> _items = new List<IItemInstance>();
        private Vector3 _center;

        public void Init(Vector3 center)
        {
            _center = center;
            _items.Clear();
            _items.AddRange(SearchAroundItemInstances(_center, pickDistance));
        }

        /// <summary>
        /// Uses the center from the last Init; without Init it searches around the zero vector.
        /// </summary>
        public void Refresh()
        {
            _items.Clear();
            _items.AddRange(SearchAroundItemInstances(_center, pickDistance));
        }

        public IItemInstance GetItem(int index)
        {
            // Throws ArgumentOutOfRangeException when index is outside 0 to ItemInstanceCount
            // minus one.
            return _items[index];
        }

        public IItemInstance[] GetItems()
        {
            return _items.ToArray();
        }

        public int ItemInstanceCount => _items.Count;

        public static IItemInstance[] SearchAroundItemInstances(Vector3 center, float radius)
        {
            var actorMask = LayerMask.GetMask("Actor");
            // A fixed buffer of 32, so any hits past the first 32 colliders on the Actor layer are
            // dropped.
            var circleRangeColliders = new Collider[32];
            var hitColliderCount = Physics.OverlapSphereNonAlloc(center, radius, circleRangeColliders, actorMask);
            var itemInstances = new List<IItemInstance>();

            for (var i = 0; i < hitColliderCount; i++)
            {
                if (circleRangeColliders[i].gameObject.TryGetComponent(out IItemInstance target))
                {
                    if (!target.Item.Equals(ItemInfo.Null))
                    {
                        itemInstances.Add(target);
                    }
                }
            }

            itemInstances.RemoveAll(x => x == null);

            // Sorts by distance from center in ascending order, so items at 0.5 and 0.2 come out
            // as 0.2 then 0.5. Equal distances compare as 0, and their order is not guaranteed.
            itemInstances.Sort((x, y) =>
            {
                if (x == y)
                {
                    return 0;
                }

                var distance1 = Vector3.Distance(x.Entity.transform.position, center);
                var distance2 = Vector3.Distance(y.Entity.transform.position, center);
                if (distance1 > distance2)
                {
                    return 1;
                }

                if (distance1 < distance2)
                {
                    return -1;
                }

                return 0;
            });

            return itemInstances.ToArray();
        }
    }
}
