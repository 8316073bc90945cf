/*
 * Returns Lead sequences filtered by DateTime values. Every method takes a subStartFrom value, and
 * four of them add a start and end period. The reads come in pairs, and each WithFinished variant
 * takes the same parameters as its partner.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IMarketoRepository
    {
        IEnumerable<Lead> GetTrialActivationsByPeriodWithFinished(DateTime subStartFrom, DateTime start, DateTime end);

        IEnumerable<Lead> GetTrialActivationsByPeriod(DateTime subStartFrom, DateTime start, DateTime end);

        IEnumerable<Lead> GetUsageByPeriodWithFinished(DateTime subStartFrom, DateTime start, DateTime end);

        IEnumerable<Lead> GetUsageByPeriod(DateTime subStartFrom, DateTime start, DateTime end);

        IEnumerable<Lead> GetLeadsWithFinished(DateTime subStartFrom);

        IEnumerable<Lead> GetLeads(DateTime subStartFrom);
    }
}
