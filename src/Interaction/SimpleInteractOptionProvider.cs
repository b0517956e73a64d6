namespace Undying.Interaction
{
    /// <summary>
    /// Offers an option whose description is set on the component.
    /// </summary>
    public class SimpleInteractOptionProvider : InteractOptionProvider
    {
        public string description;

        public override string Description => description;
    }
}
