/*
 * Delete reply that adds nothing to Response, so its outcome lies only in the inherited members.
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.SettlementSchemes
{
	public class BaseDeleteResponse : Response
	{
	}
}
