using System.Collections.Generic;
using System.Linq;

namespace evsaRio.Models
{
    /// <summary>
    /// Item counts of a connect's queues, keyed by queue key.
    /// </summary>
    public class QueuesStat
    {
        public Dictionary<string, int> Queues { get; private set; }

        public int Total
        {
            get { return Queues.Values.Sum(); }
        }

        public QueuesStat(Dictionary<string, int> queues)
        {
            Queues = queues ?? new Dictionary<string, int>();
        }
    }
}
