/*
 * Converts quick form settings between the domain QuickForm and the stored TableQuickForm in both
 * directions with AutoMapper. Members not configured here are matched by name, while the four
 * permission and child-form flags are turned from booleans into the strings "Y" and "N" and back.
 */
using System.Linq.Expressions;
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class QuickFormProfile : Profile
    {
        /// <summary>
        /// A flag is written as "Y" only when it compares equal to true, and as "N" otherwise. On
        /// reading, only an exact "Y" gives true, so "y", null or any other text reads as false.
        /// UserName is not filled from the table row.
        /// </summary>
        public QuickFormProfile()
        {
            //Domain => Data
            CreateMap<QuickForm, TableQuickForm>()
                .ForMember(
                    d => d.CanAdd,
                    o => o.MapFrom(s => s.CanAdd == true ? "Y" : "N")
                )
                .ForMember(
                    d => d.CanDelete,
                    o => o.MapFrom(s => s.CanDelete == true ? "Y" : "N")
                )
                .ForMember(
                    d => d.CanUpdate,
                    o => o.MapFrom(s => s.CanUpdate == true ? "Y" : "N")
                )
                .ForMember(
                    d => d.HasChildForm,
                    o => o.MapFrom(s => s.HasChildForm == true ? "Y" : "N")
                )
            ;

            //Data => Domain
            CreateMap<TableQuickForm, QuickForm>()
                .ForMember(
                    d => d.CanAdd,
                    o => o.MapFrom(s => s.CanAdd == "Y")
                )
                .ForMember(
                    d => d.CanDelete,
                    o => o.MapFrom(s => s.CanDelete == "Y")
                )
                .ForMember(
                    d => d.CanUpdate,
                    o => o.MapFrom(s => s.CanUpdate == "Y")
                )
                .ForMember(
                    d => d.HasChildForm,
                    o => o.MapFrom(s => s.HasChildForm == "Y")
                )
                .ForMember(
                    d => d.UserName,
                    o => o.Ignore()
                )
            ;
        }
    }
}
