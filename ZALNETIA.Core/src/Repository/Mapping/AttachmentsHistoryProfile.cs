/*
 * Registers two-way AutoMapper conversions between the attachment history table row and its domain
 * model.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class AttachmentsHistoryProfile : Profile
    {
        public AttachmentsHistoryProfile()
        {
            CreateMap<TableAttachmentsHistory, AttachmentsHistory>();
            // FormatVersion stays unmapped when converting toward the table row.
            CreateMap<AttachmentsHistory, TableAttachmentsHistory>().ForMember(d => d.FormatVersion, o => o.Ignore());
        }
    }
}
