/*
 * Processes an item-changed webhook request asynchronously and returns a Task.
 */
using System.Threading.Tasks;
using evsaRio.WebHooks.DTO;

namespace evsaRio.Contracts
{
    public interface IWebHookHandler
    {
        Task ProcessWebHook(ItemChangedRequest request);
    }
}
