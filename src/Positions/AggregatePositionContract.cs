/*
 * Position variant marked with the polymorphic name "AggregatePosition"; it only sets Type to
 * Aggregate and adds no fields.
 */
namespace SELLATIX.ClientAPI.Positions
{
    [PolymorphicJsonType("AggregatePosition")]
    public sealed class AggregatePositionContract : PositionContract
    {
        public AggregatePositionContract()
        {
            Type = PositionTypeContract.Aggregate;
        }
    }
}
