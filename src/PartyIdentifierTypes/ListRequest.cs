/*
 * Empty request body for listing party identifier types; it has no fields.
 */
using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.PartyIdentifierTypes
{
    public sealed class ListRequest
    {
    }
}
