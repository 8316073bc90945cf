/*
 * Converts gallery items between the domain GalleryItem and the TableGalleryItem row in both
 * directions, using AutoMapper. Booleans are stored as "Y"/"N" flags and ProjectId is stored as
 * ProjId. Extended attributes are never written to the row; when a row is read, they are parsed
 * from its string form.
 */
using ZALNETIA.Core.Repository.Entity.DbModels;
using AutoMapper;
using ZALNETIA.Common.Domain;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ZALNETIA.Core.Repository.Mapping {
    public class GalleryItemProfile : Profile {

        public GalleryItemProfile() {
            CreateMap<GalleryItem, TableGalleryItem>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.IsPublic, o => o.MapFrom(s => s.IsPublic ? "Y" : "N"))
                .ForMember(d => d.ExtendAttributes, o => o.Ignore())
                .ForMember(d => d.FormatVersion, o => o.Ignore());
            // A null ProjId becomes 0. A flag counts as true only if it is exactly "Y", so "y",
            // "N" and null all map to false.
            CreateMap<TableGalleryItem, GalleryItem>().ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => (s.IsActive == "Y")))
                .ForMember(d => d.IsPublic, o => o.MapFrom(s => (s.IsPublic == "Y")))
                .ForMember(d => d.ExtendAttributes, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .AfterMap((source, destination) => {
                    destination.ExtendAttributes = new Dictionary<string, string>();
                    // Picks out name='value' pairs, where the name is letters only and the value
                    // is a non-empty run without a single quote; "a='x' b='y'" yields a→x, b→y. A
                    // null string makes Regex.Matches throw.
                    var atts = Regex.Matches(source.ExtendAttributes, @"([A-Za-z]+)\=\'([^\']+)\'");
                    foreach (Match att in atts) {
                        // Dictionary.Add throws if the same name appears twice.
                        destination.ExtendAttributes.Add(att.Groups[1].Value, att.Groups[2].Value);
                    }
                });
        }
    }
}
