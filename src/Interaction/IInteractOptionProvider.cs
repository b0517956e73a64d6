namespace Undying.Interaction
{
    /// <summary>
    /// Something the player can interact with.
    /// </summary>
    public interface IInteractTarget
    {
    }

    /// <summary>
    /// A provider that also supplies items shown with its option.
    /// </summary>
    public interface IInteractItemProvider
    {
    }

    /// <summary>
    /// Gives the title of the options offered at an interaction point.
    /// </summary>
    public interface ILegacyInteractionOptionsProvider
    {
        string GetInteractOptionTitle();
    }

    /// <summary>
    /// Offers an interaction option to a target.
    /// </summary>
    public interface IInteractOptionProvider : ILegacyInteractionOptionsProvider
    {
    }
}
