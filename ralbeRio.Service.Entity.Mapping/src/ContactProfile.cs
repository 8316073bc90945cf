/*
 * Maps a Contact to a contact response and to an item for linking lists.
 */
using AutoMapper;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Contact;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping {
    public class ContactProfile : Profile {
        public ContactProfile() {
            CreateMap<Contact, ContactResponse>()
                .ForMember(d => d.Status, o => o.MapFrom(s => (s as Contact).StatusCode));

            // Title is ContactPerson alone when CompanyName is null or empty, otherwise person "A"
            // with company "B" gives "A - B".
            CreateMap<Contact, ElementsForLinkingResponse>()
                .ForMember(d => d.Title, o => o.MapFrom(s => (s as Contact).ContactPerson + (string.IsNullOrEmpty((s as Contact).CompanyName) != false ? null : " - " + (s as Contact).CompanyName)));
        }

    }

}
