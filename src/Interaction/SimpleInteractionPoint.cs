/*
 * A bare interaction point, and Unity requires a Collider on its object.
 */
using UnityEngine;

namespace Undying.Interaction
{
    [RequireComponent(typeof(Collider))]
    public class SimpleInteractionPoint : InteractionPointBase
    {
    }
}
