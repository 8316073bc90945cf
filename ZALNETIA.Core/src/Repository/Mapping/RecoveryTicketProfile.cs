/*
 * Maps password recovery tickets between the domain RecoveryTicket and the stored
 * TablePasswordRecoveryTicket with AutoMapper, matching members by name.
 */
using System.Linq.Expressions;
using AutoMapper;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class RecoveryTicketProfile : Profile
    {
        /// <summary>
        /// Token is skipped when a stored row is mapped back to a ticket, so the mapping never
        /// fills it from the table.
        /// </summary>
        public RecoveryTicketProfile()
        {
            //Domain => Data
            CreateMap<RecoveryTicket, TablePasswordRecoveryTicket>();

            //Data => Domain
            CreateMap<TablePasswordRecoveryTicket, RecoveryTicket>()
                .ForMember(
                    d => d.Token,
                    o => o.Ignore()
                )
            ;

        }
    }
}
