/*
 * Repo instrument tagged "Repo", carrying only the base InstrumentContract fields.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Instruments
{
	[PolymorphicJsonType("Repo")]
	public sealed class RepoContract : InstrumentContract
	{
	}
}
