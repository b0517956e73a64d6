/*
 * Lists the interaction buttons and defines an interaction point that is told when a player gains
 * or loses focus on it and exposes its option provider.
 */
namespace Undying.Interaction
{
    public enum InteractButton
    {
        FirstAction,
        SecondAction,
        ThirdAction,
        FourthAction,
        ForceHoldHands,
        Cancel,
        Bag,
        Shoot,
    }

    public interface IInteractionPoint : IInteractTarget
    {
        void Focus(IMainPlayer player);
        void LoseFocus(IMainPlayer player);
        ILegacyInteractionOptionsProvider GetInteractOptionProvider();
    }
}
