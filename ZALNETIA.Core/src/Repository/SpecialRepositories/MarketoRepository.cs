/*
 * Reads lead rows for reporting through six stored procedures, each on a new read connection, and
 * maps every row to Lead. The methods come in pairs: trial activations within a start and end
 * range, usage within a range, and leads overall. Each pair has a plain form and a WithFinished
 * form, and the two forms call separately named procedures.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.SpecialRepositories
{
    public class MarketoRepository : IMarketoRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public MarketoRepository(IConnectionProvider connectionProvider)
        {
            _connectionProvider = connectionProvider;
        }

        /// <summary>
        /// subStartFrom, start and end are passed to the procedure unchanged, with no check that
        /// start comes before end and no time zone conversion.
        /// </summary>
        public IEnumerable<Lead> GetTrialActivationsByPeriodWithFinished(DateTime subStartFrom, DateTime start, DateTime end)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                // Every period method feeds the same three arguments, in the same order, to its
                // procedure, so callers can switch between the four period queries without
                // reordering arguments.
                return con.SpMarketoGetTrialActivationsByPeriodWithFinished(subStartFrom, start, end).ExecuteReturnList<Lead>();
            }
        }

        public IEnumerable<Lead> GetTrialActivationsByPeriod(DateTime subStartFrom, DateTime start, DateTime end)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                return con.SpMarketoGetTrialActivationsByPeriod(subStartFrom, start, end).ExecuteReturnList<Lead>();
            }
        }

        public IEnumerable<Lead> GetUsageByPeriodWithFinished(DateTime subStartFrom, DateTime start, DateTime end)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                return con.SpMarketoGetUsageByPeriodWithFinished(subStartFrom, start, end).ExecuteReturnList<Lead>();
            }
        }

        public IEnumerable<Lead> GetUsageByPeriod(DateTime subStartFrom, DateTime start, DateTime end)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                return con.SpMarketoGetUsageByPeriod(subStartFrom, start, end).ExecuteReturnList<Lead>();
            }
        }

        /// <summary>
        /// Only subStartFrom is taken, so unlike the period queries no range bounds are sent.
        /// </summary>
        public IEnumerable<Lead> GetLeadsWithFinished(DateTime subStartFrom)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                return con.SpMarketoGetLeadsWithFinished(subStartFrom).ExecuteReturnList<Lead>();
            }
        }

        public IEnumerable<Lead> GetLeads(DateTime subStartFrom)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                return con.SpMarketoGetLeads(subStartFrom).ExecuteReturnList<Lead>();
            }
        }
    }
}
