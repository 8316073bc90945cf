/*
 * Maps email batch log rows both ways between the table model and the domain object, matching
 * members purely by name.
 */
using System.Linq.Expressions;
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class EmailBatchLogProfile : Profile
    {
        public EmailBatchLogProfile()
        {
            CreateMap<TableEmailBatchLog, EmailBatchLog>();
            CreateMap<EmailBatchLog, TableEmailBatchLog>();
        }
    }
}
