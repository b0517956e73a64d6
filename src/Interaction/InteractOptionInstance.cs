using System;
using System.Threading;

namespace Undying.Interaction
{
    /// <summary>
    /// One option offered to the player, built by a provider for a target.
    /// </summary>
    public class InteractOptionInstance
    {
        public bool IsHold;
        public string Description;
        public IInteractTarget Target;
        public Action<IInteractTarget, CancellationTokenSource> Action;
        public IInteractItemProvider InteractItemProvider;
        public IInteractOptionProvider Provider;
    }
}
