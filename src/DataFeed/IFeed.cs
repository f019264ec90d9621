/*
 * Gives feeds a common asynchronous hook to run after the connection is re-established.
 */
using System.Threading.Tasks;

namespace SELLATIX.ClientAPI.DataFeed
{
    internal interface IFeed
    {
        Task OnReconnectedAsync();
    }
}
