namespace RockPaperScissors.GCInterface
{
    /// <summary>
    /// The base class of what FieldSerialisation stores.
    /// </summary>
    public abstract class CompositeField
    {
    }
}
