/*
 * Wraps an existing TraceabilityLink and exposes six of its properties, reading and writing the
 * wrapped object directly; Status, Title, LinkType and DateUpdated are not reachable here.
 */
namespace zenriVia.Application.DataObjects
{
    public class TraceabilityLinkForUpdate
    {
        #region Members

        private TraceabilityLink _objTraceabilityLink;

        #endregion

         #region Properties

        public int LinkId
        {
            get { return _objTraceabilityLink.LinkId; }
            set { _objTraceabilityLink.LinkId = value; }
        }

        public int ProjId
        {
            get { return _objTraceabilityLink.ProjId; }
            set { _objTraceabilityLink.ProjId = value; }
        }

        /// <summary>
        /// EntityCode, FKId, LinkedEntityCode and LinkedFKId feed TraceabilityLink's Equals and
        /// GetHashCode, so setting them here changes the wrapped link's hash, and a link already
        /// held in a hash-based collection may then no longer be found.
        /// </summary>
        public string EntityCode
        {
            get { return _objTraceabilityLink.EntityCode; }
            set { _objTraceabilityLink.EntityCode = value; }
        }

        public int FKId
        {
            get { return _objTraceabilityLink.FKId; }
            set { _objTraceabilityLink.FKId = value; }
        }

        public string LinkedEntityCode
        {
            get { return _objTraceabilityLink.LinkedEntityCode; }
            set { _objTraceabilityLink.LinkedEntityCode = value; }
        }

        public int LinkedFKId
        {
            get { return _objTraceabilityLink.LinkedFKId; }
            set { _objTraceabilityLink.LinkedFKId = value; }
        }

       
        #endregion

        /// <summary>
        /// Leaves the wrapped link null, so accessors on such an instance throw
        /// NullReferenceException.
        /// </summary>
        private TraceabilityLinkForUpdate()
        {
           
        }

        public TraceabilityLinkForUpdate(TraceabilityLink TraceabilityLink)
        {
            _objTraceabilityLink = TraceabilityLink;
        }
    }
}
