/*
 * Maps email batches both ways between the view and table models and the domain object by member
 * name.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using AutoMapper;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class EmailBatchProfile : Profile
    {
        public EmailBatchProfile()
        {
            CreateMap<ViewEmailBatch, EmailBatch>();

            CreateMap<EmailBatch, ViewEmailBatch>();

            CreateMap<TableEmailBatch, EmailBatch>()
                .ForMember(d => d.UserName, o => o.Ignore());

            CreateMap<EmailBatch, TableEmailBatch>();
        }
    }
}
