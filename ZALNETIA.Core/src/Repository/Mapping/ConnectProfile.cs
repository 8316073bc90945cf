/*
 * Translates integration connection settings between the Connect domain object and its
 * TableItgConnect row, renaming members whose names differ on each side, such as IntegrationId to
 * InstanceId and OnlyUpdatedAfter to SkipOlderThen. Sync type enums are stored as integers and
 * turned back into BulkSyncType when read.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Common.Domain.Connector.Constants;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class ConnectProfile : Profile
    {
        public ConnectProfile()
        {
            CreateMap<Connect, TableItgConnect>()
                .ForMember(d => d.InstanceId, o => { o.MapFrom(s => s.IntegrationId); })
                .ForMember(d => d.InternalProjectId, o => { o.MapFrom(s => s.ProjectId); })
                .ForMember(d => d.InternalFilter, o => { o.MapFrom(s => s.Filter); })
                .ForMember(d => d.ExternalEntityCode, o => { o.MapFrom(s => s.ExternalIssueType); })
                .ForMember(d => d.Direction, o => { o.MapFrom(s => s.ConnectDirection); })
                .ForMember(d => d.SkipOlderThen, o => { o.MapFrom(s => s.OnlyUpdatedAfter); })
                .ForMember(d => d.IncomingSyncType, o => { o.MapFrom(s => (int)s.IncomingSyncType); })
                .ForMember(d => d.OutgoingSyncType, o => { o.MapFrom(s => (int)s.OutgoingSyncType); })
            ;

            CreateMap<TableItgConnect, Connect>()
                .ForMember(d => d.ProjectId, o => { o.MapFrom(s => s.InternalProjectId); })
                .ForMember(d => d.EntityCode, o => { o.Ignore(); })
                .ForMember(d => d.Filter, o => { o.MapFrom(s => s.InternalFilter); })
                .ForMember(d => d.Integration, o => { o.Ignore(); })
                .ForMember(d => d.IntegrationId, o => { o.MapFrom(s => s.InstanceId); })
                .ForMember(d => d.ExternalIssueType, o => { o.MapFrom(s => s.ExternalEntityCode); })
                .ForMember(d => d.ConnectDirection, o => { o.MapFrom(s => s.Direction); })
                .ForMember(d => d.FieldMappings, o => { o.Ignore(); })
                .ForMember(d => d.OnlyUpdatedAfter, o => { o.MapFrom(s => s.SkipOlderThen); })
                .ForMember(d => d.OneToManyStatus, o => { o.Ignore(); })
                .ForMember(d => d.IncomingSyncType, o => { o.MapFrom(s => (BulkSyncType)(s.IncomingSyncType ?? 0)); })
                .ForMember(d => d.OutgoingSyncType, o => { o.MapFrom(s => (BulkSyncType)(s.OutgoingSyncType ?? 0)); })
            ;

        }
    }

}
