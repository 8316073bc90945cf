/*
 * Maps products to and from their table entity by matching member names.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using AutoMapper;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class ProductProfile : Profile
    {
        public ProductProfile()
        {
            CreateMap<Product, TableProduct>();

            // User name is ignored and stays at its default.
            CreateMap<TableProduct, Product>()
               .ForMember(d => d.UserName, o => o.Ignore());
        }
    }
}
