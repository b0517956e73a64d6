/*
 * Serves as a Unity component base for an interaction point. It tracks sight and focus flags and
 * raises the matching events when the player system calls the enter, exit, focus and lose-focus
 * methods. It holds one legacy option provider, set from outside through
 * SetInteractOptionProvider, and that provider supplies the dialog title. Priority and interaction
 * distance are fixed at 0 and 10.
 */
using System;
using UnityEngine;

namespace Undying.Interaction
{
    public abstract class InteractionPointBase : MonoBehaviour, IInteractionPoint, ISightTarget
    {
        private string interactTitle;
        private ILegacyInteractionOptionsProvider interactionOptionProvider;

        public bool Available
        {
            // The this != null check uses Unity's overloaded equality, so a destroyed component
            // reports false, as do an inactive hierarchy and a cleared _available flag.
            get => this != null && gameObject != null && gameObject.activeInHierarchy && _available;
            set => _available = value;
        }

        public bool InSight { get; private set; }
        public bool IsFocus { get; private set; }

        public event Action OnEnterSight;
        public event Action OnExitSight;
        public event Action OnFocus;
        public event Action OnLoseFocus;
        public int Priority => 0;
        public float InteractDistance => 10;

        /// <summary>
        /// Explicit interface implementations, so these can only be called through an
        /// IInteractionPoint reference.
        /// </summary>
        void IInteractionPoint.Focus(IMainPlayer player)
        {
            IsFocus = true;
            OnFocus?.Invoke();
        }

        void IInteractionPoint.LoseFocus(IMainPlayer player)
        {
            IsFocus = false;
            OnLoseFocus?.Invoke();
        }

        public virtual void EnterSight()
        {
            InSight = true;
            OnEnterSight?.Invoke();
        }

        public virtual void ExitSight()
        {
            InSight = false;
            OnExitSight?.Invoke();
        }

        public Vector3 GetOperationTipPosition() => transform.position;

        /// <summary>
        /// Always returns false with a null target, whatever T is.
        /// </summary>
        public bool TryCast<T>(out T target) where T : class
        {
            target = default;
            return false;
        }

        public void SetInteractOptionProvider(ILegacyInteractionOptionsProvider provider)
        {
            interactionOptionProvider = provider;
        }

        public ILegacyInteractionOptionsProvider GetInteractOptionProvider() => interactionOptionProvider;

        public string GetDialogTitle()
        {
            // Requires SetInteractOptionProvider to have been called first, because a null
            // provider throws here.
            return interactionOptionProvider.GetInteractOptionTitle();
        }

        private bool _available = true;
    }
}
