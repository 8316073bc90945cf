/*
 * Defines AutoMapper maps in both directions between the data-object TestRunItem and
 * ZALNETIA.Common.Domain.TestRunItem. Along the way it renames the identity, project and sequence
 * fields. Outbound, zero counts and DateTime.MinValue dates become null and the "Y" flag string
 * becomes a bool. Inbound reverses those conversions. Domain members with no source here are
 * ignored so the outbound map configures without unmapped-member gaps, and the reverse map ignores
 * only Title.
 */
using AutoMapper;
using welvoDor.Service.Entity.DataObjects;
using System;
using welvoDor.Service.Entity.Mapping.Utils;

namespace welvoDor.Service.Entity.Mapping
{
    /// <summary>
    /// The maps exist only once this profile is added to a mapper configuration, and the types are
    /// then converted through that mapper instead of by hand.
    /// </summary>
    public class TestRunItemProfile : Profile
    {
        /// <summary>
        /// Zero and MinValue act as the "no value" markers on the data side, so a round trip is
        /// lossy for a real zero. For example, TestSetId 0 maps out to null and back in to 0, while
        /// RunTime 5 stays 5 both ways. IsStoppedOnFail is true only for exactly "Y", so "y" or "N"
        /// map to false and then return as "N". Inbound, both null and false become "N". Ignored
        /// members are not written by the map, so a new destination keeps its defaults and an
        /// existing one keeps its values. IgnoreCustomField is applied last, after every explicit
        /// member rule of the outbound map.
        /// </summary>
        public TestRunItemProfile()
        {

            // modeltowcf
            CreateMap<TestRunItem, ZALNETIA.Common.Domain.TestRunItem>()

                .ForMember(x => x.Id, o => { o.MapFrom(s => s.TestRunItemId); })
                .ForMember(x => x.ProjectId, o => { o.MapFrom(s => s.ProjId); })
                .ForMember(x => x.SequenceNumber, o => { o.MapFrom(s => s.Seq); })
                .ForMember(x => x.TestSetId, o => { o.MapFrom(s => s.TestSetId == 0 ? (int?)null : (int?)s.TestSetId); })
                .ForMember(x => x.Version, o => { o.MapFrom(s => s.Version == 0 ? (int?)null : (int?)s.Version); })
                .ForMember(x => x.RunTime, o => { o.MapFrom(s => s.RunTime == 0 ? (int?)null : (int?)s.RunTime); })
                .ForMember(x => x.AvgRunTime, o => { o.MapFrom(s => s.AvgRunTime == 0 ? (int?)null : (int?)s.AvgRunTime); })
                .ForMember(x => x.DateStarted, o => { o.MapFrom(s => s.DateStarted == DateTime.MinValue ? (System.Nullable<DateTime>)null : (System.Nullable<DateTime>)s.DateStarted); })
                .ForMember(x => x.DateFinished, o => { o.MapFrom(s => s.DateFinished == DateTime.MinValue ? (System.Nullable<DateTime>)null : (System.Nullable<DateTime>)s.DateFinished); })
                .ForMember(x => x.IsStoppedOnFail, o => { o.MapFrom(s => s.IsStoppedOnFail == "Y"); })

                .ForMember(x => x.SeqToken, o => { o.Ignore(); })
                .ForMember(x => x.LastRunByName, o => { o.Ignore(); })
                .ForMember(x => x.ReleaseId, o => { o.Ignore(); })
                .ForMember(x => x.TestConfigId, o => { o.Ignore(); })
                .ForMember(x => x.FolderName, o => { o.Ignore(); })
                .ForMember(x => x.TestDescription, o => { o.Ignore(); })
                .ForMember(x => x.LastRunDate, o => { o.Ignore(); })
                .ForMember(x => x.IterationCnt, o => { o.Ignore(); })
                .ForMember(x => x.IsTokenized, o => { o.Ignore(); })

                .ForMember(x => x.TestRunStarted, o => { o.Ignore(); })
                .ForMember(x => x.RunByUserId, o => { o.Ignore(); })
                .ForMember(x => x.LastRunStatus, o => { o.Ignore(); })
                .ForMember(x => x.StatusUpdatedBy, o => { o.Ignore(); })
                .ForMember(x => x.StatusUpdatedByUserName, o => { o.Ignore(); })
                .ForMember(x => x.TestRunResults, o => { o.Ignore(); })
                .ForMember(x => x.Automations, o => { o.Ignore(); })
                .ForMember(x => x.HostId, o => { o.Ignore(); })
                .ForMember(x => x.FileReport, o => { o.Ignore(); })
                .ForMember(x => x.FileLog, o => { o.Ignore(); })
                .ForMember(x => x.Automated, o => { o.Ignore(); })
                .ForMember(x => x.TestHost, o => { o.Ignore(); })
                .ForMember(x => x.AllowRestartRun, o => { o.Ignore(); })
                .ForMember(x => x.AllowViewRun, o => { o.Ignore(); })
                .ForMember(x => x.AllowContinueRun, o => { o.Ignore(); })
                .ForMember(x => x.CustomValues, o => { o.Ignore(); })
                .ForMember(d => d.TestPriority, o => { o.Ignore(); })
                .ForMember(d => d.NbrActualResultFiles, o => { o.Ignore(); })

                // ignore custom fields
                .IgnoreCustomField<TestRunItem, ZALNETIA.Common.Domain.TestRunItem>()
            ;

            // wcftomodel
            CreateMap<ZALNETIA.Common.Domain.TestRunItem, TestRunItem>()
                .ForMember(x => x.TestRunItemId, o => { o.MapFrom(s => s.Id); })
                .ForMember(x => x.ProjId, o => { o.MapFrom(s => s.ProjectId); })
                .ForMember(x => x.Seq, o => { o.MapFrom(s => s.SequenceNumber); })
                .ForMember(x => x.TestSetId, o => { o.MapFrom(s => s.TestSetId ?? 0); })
                .ForMember(x => x.Version, o => { o.MapFrom(s => s.Version ?? 0); })
                .ForMember(x => x.RunTime, o => { o.MapFrom(s => s.RunTime ?? 0); })
                .ForMember(x => x.AvgRunTime, o => { o.MapFrom(s => s.AvgRunTime ?? 0); })
                .ForMember(x => x.DateFinished, o => { o.MapFrom(s => s.DateFinished ?? DateTime.MinValue); })
                .ForMember(x => x.DateStarted, o => { o.MapFrom(s => s.DateStarted ?? DateTime.MinValue); })
                .ForMember(x => x.IsStoppedOnFail, o => { o.MapFrom(s => s.IsStoppedOnFail == true ? "Y" : "N"); })

                .ForMember(x => x.Title, o => { o.Ignore(); })
            ;
        }
    }
}
