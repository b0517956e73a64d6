namespace Undying.Actor
{
    /// <summary>
    /// An object a partner can be called to gather.
    /// </summary>
    public interface IGatherableObject
    {
    }
}
