/*
 * Runs traceability link operations through TraceabilityLinkManager. The class keeps no fields, so
 * each call takes its own AuthenticationData and hands it to both the Profiler and the manager.
 * Every method starts a profiler named after the method, calls the manager inside try, and calls
 * Finish in finally, so timing closes even when the manager throws.
 */
using zenriVia.Application.DataObjects;
using zenriVia.Application.EntityFactory;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.zenriViaProfiler;
using zenriVia.Application.Services.Interfaces;

namespace zenriVia.Application.Services.Implementations
{
    public class LinksService : ILinksService
    {

        #region "Public methods"

        /// <summary>
        /// Returns the array from TraceabilityLinkManager.Load for the given entity code and FKId.
        /// The result comes back after Finish has run.
        /// </summary>
        public TraceabilityLink[] LoadById(AuthenticationData AuthenticationData, string EntityCode, int FKId)
        {
            TraceabilityLink[] result;
            Profiler objProfiler = new Profiler("LinksService.LoadById", AuthenticationData);
            objProfiler.Start();
            try
            {
                result = TraceabilityLinkManager.Load(AuthenticationData, EntityCode, FKId);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        public int Add(AuthenticationData AuthenticationData, TraceabilityLink Entity)
        {
            int result;
            // The profiler uses the caller's authentication data, so each call is timed under the
            // identity it was made with.
            Profiler objProfiler = new Profiler("LinksService.Add", AuthenticationData);
            objProfiler.Start();
            try
            {
                result = TraceabilityLinkManager.Add(AuthenticationData, Entity);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }

        /// <summary>
        /// Takes the whole link rather than an id and hands it unchanged to
        /// TraceabilityLinkManager.Delete.
        /// </summary>
        public void Delete(AuthenticationData AuthenticationData, TraceabilityLink Entity)
        {
            Profiler objProfiler = new Profiler("LinksService.Delete", AuthenticationData);
            objProfiler.Start();
            try
            {
                TraceabilityLinkManager.Delete(AuthenticationData, Entity);
            }
            finally
            {
                objProfiler.Finish();
            }
        }

        public TraceabilityLink[] LoadByCriteria(AuthenticationData AuthenticationData, string Condition, string Sorting, int? PageSize, int? PageNumber)
        {
            TraceabilityLink[] result;
            Profiler objProfiler = new Profiler("LinksService.LoadByCriteria", AuthenticationData);
            objProfiler.Start();
            try
            {
                // Defaults work as in FoldersService: with both paging values null, the manager is
                // asked for page 1 with a page size of int.MaxValue.
                result = TraceabilityLinkManager.LoadByCriteria(AuthenticationData, Condition, Sorting, PageSize ?? int.MaxValue, PageNumber ?? 1);
            }
            finally
            {
                objProfiler.Finish();
            }
            return result;
        }
        #endregion
    }
}
