/*
 * Depo account data; it adds nothing to BaseAccountContract beyond its own type.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.SettlementSchemes.DepoAccounts
{
    public class DepoAccountContract : BaseAccountContract
    {
        public DepoAccountContract()
        {
        }
    }
}
