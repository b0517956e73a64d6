/*
 * Serves as a Unity component base for one interaction option. Subclasses override its virtual
 * properties and OnInteract, and ConvertToInteractOptionInstance copies those values into an
 * InteractOptionInstance. The instance's Action is bound to this component's OnInteract, so
 * running the instance calls back into the provider.
 */
using System;
using System.Threading;
using UnityEngine;

namespace Undying.Interaction
{
    public abstract class InteractOptionProvider : MonoBehaviour, IInteractOptionProvider
    {
        /// <summary>
        /// Filled on the first read of Name, so later renames of the GameObject are not reflected.
        /// </summary>
        private string nameCache;

        [Obsolete]
        protected virtual string ButtonString => InteractButton.FirstAction.ToString();

        public virtual bool IsHold => false;
        /// <summary>
        /// The base getter throws, so GetInteractOptionTitle and ConvertToInteractOptionInstance
        /// throw unless a subclass overrides Description.
        /// </summary>
        public virtual string Description => throw new NotImplementedException();
        public virtual bool BusyCanInteract => false;
        public virtual bool SneakCanInteract => false;
        public virtual bool Hide => false;

        public string Name
        {
            get
            {
                if (nameCache == null)
                {
                    nameCache = gameObject.name;
                }

                return nameCache;
            }
        }

        public string GetInteractOptionTitle() => Description;

        public virtual string GetButtonString(IInteractTarget interactTarget) => ButtonString;

        public virtual bool CheckInteract(IInteractTarget interactTarget) => true;

        public virtual void OnInteract(IInteractTarget interactTarget, CancellationTokenSource tokenSource)
        {
        }

        /// <summary>
        /// IsHold and Description are read once here, so changes made afterwards do not reach an
        /// instance already built.
        /// </summary>
        public virtual InteractOptionInstance ConvertToInteractOptionInstance(IInteractTarget interactTarget)
        {
            var instance = new InteractOptionInstance
            {
                IsHold = IsHold,
                Description = Description,
                Target = interactTarget,
                Action = OnInteract,
            };

            // A subclass that also implements IInteractItemProvider is attached as the item
            // provider; otherwise that field is left unset.
            if (this is IInteractItemProvider interactItemProvider)
            {
                instance.InteractItemProvider = interactItemProvider;
            }

            instance.Provider = this;
            return instance;
        }
    }
}
