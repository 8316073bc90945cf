/*
 * Registers AutoMapper maps in both directions between the stored add-on connect record and its
 * domain AddOnConnect type.
 */
using AutoMapper;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class AddOnConnectProfile : Profile
    {
        public AddOnConnectProfile()
        {
            CreateMap<TableItgAddOnConnect, Common.Domain.Connector.AddOnConnect>();
            CreateMap<Common.Domain.Connector.AddOnConnect, TableItgAddOnConnect>();
        }
    }
}
