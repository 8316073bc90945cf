/*
 * Maps the domain Combobox to the shared ComboboxItem, carrying over only Value, Caption and
 * Items.
 */
using System;
using AutoMapper;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;

namespace ralbeRio.Service.Entity.Mapping
{
    public class ComboboxProfile: Profile
    {
        public ComboboxProfile()
        {
            // Type, IsActive, HasFolder, Actions, SingularItemName and Description are explicitly
            // ignored so they keep their defaults and AutoMapper's configuration validation does
            // not report them as unmapped.
            CreateMap<Combobox, ComboboxItem>()
                .ForMember(d => d.Value, o => { o.MapFrom(s => s.Value); })
                .ForMember(d => d.Caption, o => { o.MapFrom(s => s.Caption); })
                .ForMember(d => d.Type, o => { o.Ignore(); })
                .ForMember(d => d.Items, o => { o.MapFrom(s => s.Items); })
                .ForMember(d => d.IsActive, o => { o.Ignore(); })
                .ForMember(d => d.HasFolder, o => { o.Ignore(); })
                .ForMember(d => d.Actions, o => { o.Ignore(); })
                .ForMember(d => d.SingularItemName, o => { o.Ignore(); })
                .ForMember(d => d.Description, o => { o.Ignore(); })
            ;
        }
    }
}
