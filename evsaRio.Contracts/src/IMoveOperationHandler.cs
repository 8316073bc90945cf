/*
 * Handles an item-changed webhook request and returns a bool result.
 */
using evsaRio.WebHooks.DTO;

namespace evsaRio.Contracts
{
    public interface IMoveOperationHandler
    {
        bool HanldeItemChangedRequest(ItemChangedRequest request);
    }
}
