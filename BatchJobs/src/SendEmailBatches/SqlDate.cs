using System;

namespace BatchJobs.SendEmailBatches
{
    /// <summary>
    /// The smallest date the database's datetime columns hold; an e-mail log whose DateSent is
    /// this value was not sent.
    /// </summary>
    public static class SqlDate
    {
        public static readonly DateTime MinValue = new DateTime(1753, 1, 1);
    }
}
