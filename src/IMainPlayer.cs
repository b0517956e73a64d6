namespace Undying
{
    /// <summary>
    /// The player that focuses interaction points; the interaction scripts never read it.
    /// </summary>
    public interface IMainPlayer
    {
    }

    /// <summary>
    /// A scene object that can enter and leave the player's sight.
    /// </summary>
    public interface ISightTarget
    {
    }
}
