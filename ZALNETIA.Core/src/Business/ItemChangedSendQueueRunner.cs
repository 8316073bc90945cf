using System;
using System.Collections.Concurrent;
using System.Threading;
using zenteRix.Models;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    /// <summary>
    /// Runs the send actions of change notifications one after another on a background thread,
    /// so a request that raises a notification never waits for the notification service. The
    /// batches are handled in the order they were queued; a failing action does not stop the queue.
    /// Registered as a singleton: one queue and one thread per process.
    /// </summary>
    public class ItemChangedSendQueueRunner : IItemChangedSendQueueRunner, IDisposable
    {
        private readonly BlockingCollection<Tuple<ItemChangedRequest[], Action<ItemChangedRequest[]>>> _queue =
            new BlockingCollection<Tuple<ItemChangedRequest[], Action<ItemChangedRequest[]>>>();

        private readonly Thread _worker;

        public ItemChangedSendQueueRunner()
        {
            _worker = new Thread(Run)
            {
                IsBackground = true,
                Name = "ItemChangedSendQueueRunner"
            };
            _worker.Start();
        }

        public void Enqueue(ItemChangedRequest[] changedItems, Action<ItemChangedRequest[]> action)
        {
            if (changedItems == null || changedItems.Length == 0 || action == null)
            {
                return;
            }
            if (!_queue.IsAddingCompleted)
            {
                _queue.Add(Tuple.Create(changedItems, action));
            }
        }

        private void Run()
        {
            foreach (var item in _queue.GetConsumingEnumerable())
            {
                try
                {
                    item.Item2(item.Item1);
                }
                catch (Exception)
                {
                    // Delivery is best effort: the next batch is still sent.
                }
            }
        }

        /// <summary>
        /// Stops taking new batches; the ones already queued are still sent by the background thread.
        /// </summary>
        public void Dispose()
        {
            _queue.CompleteAdding();
        }
    }
}
