/*
 * Converts list records between the domain List type and two database shapes, ViewList and
 * TableList, in both directions through AutoMapper. The database shapes carry nullable dates, user
 * ids and counts, while List uses non-nullable ones, so a null coming in becomes DateTime.MinValue
 * or 0, and going out those same values turn back into null. The database member OpenedBy and the
 * domain member CreateUserId hold the same value under different names in all four maps. Members
 * not listed are copied by AutoMapper's same-name convention, and ignored members are never
 * assigned by the mapper.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System;
using System.Collections.Generic;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// Profile class for mapping List entities to DbModel Entities and vice Versa
    /// </summary>
    public class ListProfile : Profile
    {
        /// <summary>
        /// Registers all four maps once, when the profile is added to a mapper configuration. The
        /// maps do not depend on each other, so their order here has no effect. Each ForMember
        /// overrides or suppresses only the named destination member; anything else still follows
        /// name matching, so renaming a member on one side changes what gets copied.
        /// </summary>
        public ListProfile()
        {
            // Reads a view row into the domain type. Each nullable source value is collapsed with
            // ?? so List never sees null: a ViewList with NbrFiles null and OpenedBy 7 yields
            // NbrFiles 0 and CreateUserId 7, and a null DateOpened yields DateTime.MinValue. The
            // domain loses any difference between a stored null and a stored 0 or MinValue. Title,
            // ProjectName and CustomValues are ignored, so the mapper never writes them and they
            // keep whatever value the List already had or was constructed with.
            CreateMap<ViewList, List>()
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated ?? DateTime.MinValue))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated ?? DateTime.MinValue))
                .ForMember(d => d.DateOpened, o => o.MapFrom(s => s.DateOpened ?? DateTime.MinValue))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId ?? 0))
                .ForMember(d => d.NbrEvents, o => o.MapFrom(s => s.NbrEvents ?? 0))
                .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles ?? 0))
                .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes ?? 0))
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.OpenedBy ?? 0))
                .ForMember(d => d.Title, o=>o.Ignore())
                .ForMember(d => d.ProjectName, o => o.Ignore())
                .ForMember(d => d.CustomValues, o=>o.Ignore())
                ;
            // Mirrors the map above for writing back to the view shape: a sentinel becomes null
            // and any other value is wrapped in the nullable type. Tracing a round trip, ViewList
            // NbrEvents null becomes List NbrEvents 0 and then null again, while 3 stays 3 both
            // ways. A genuine count of 0 or a date equal to DateTime.MinValue also comes out as
            // null, because the two cases look the same at this point.
            CreateMap<List, ViewList>()
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated == DateTime.MinValue ? null : (DateTime?)s.DateCreated))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated == DateTime.MinValue ? null : (DateTime?)s.DateUpdated))
                .ForMember(d => d.DateOpened, o => o.MapFrom(s => s.DateOpened == DateTime.MinValue ? null : (DateTime?)s.DateOpened))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId == 0 ? null : (int?)s.UpdateUserId))
                .ForMember(d => d.NbrEvents, o => o.MapFrom(s => s.NbrEvents == 0 ? null : (int?)s.NbrEvents))
                .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles == 0 ? null : (int?)s.NbrFiles))
                .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes == 0 ? null : (int?)s.NbrNotes))
                .ForMember(d => d.OpenedBy, o => o.MapFrom(s => s.CreateUserId == 0 ? null : (int?)s.CreateUserId))
                ;
            // Reads a table row into the domain type, converting dates, UpdateUserId and OpenedBy
            // with the same null-to-sentinel rule as the view map. Many more destination members
            // are ignored here than in the view map, including the three counts, the OpenedBy
            // name, email and company, NotesDescription, CustomValues, and Custom11 through
            // Custom90 (80 members). A List filled only from a TableList therefore keeps those
            // members at their prior or default values. Any of them that needs a value must be set
            // separately.
            CreateMap<TableList, List>()
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated ?? DateTime.MinValue))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated ?? DateTime.MinValue))
                .ForMember(d => d.DateOpened, o => o.MapFrom(s => s.DateOpened ?? DateTime.MinValue))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId ?? 0))
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.OpenedBy ?? 0))
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.ProjectName, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.OpenedByName, o => o.Ignore())
                .ForMember(d => d.OpenedByEmail, o => o.Ignore())
                .ForMember(d => d.OpenedByCompany, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.Custom11, o => o.Ignore())
                .ForMember(d => d.Custom12, o => o.Ignore())
                .ForMember(d => d.Custom13, o => o.Ignore())
                .ForMember(d => d.Custom14, o => o.Ignore())
                .ForMember(d => d.Custom15, o => o.Ignore())
                .ForMember(d => d.Custom16, o => o.Ignore())
                .ForMember(d => d.Custom17, o => o.Ignore())
                .ForMember(d => d.Custom18, o => o.Ignore())
                .ForMember(d => d.Custom19, o => o.Ignore())
                .ForMember(d => d.Custom20, o => o.Ignore())
                .ForMember(d => d.Custom21, o => o.Ignore())
                .ForMember(d => d.Custom22, o => o.Ignore())
                .ForMember(d => d.Custom23, o => o.Ignore())
                .ForMember(d => d.Custom24, o => o.Ignore())
                .ForMember(d => d.Custom25, o => o.Ignore())
                .ForMember(d => d.Custom26, o => o.Ignore())
                .ForMember(d => d.Custom27, o => o.Ignore())
                .ForMember(d => d.Custom28, o => o.Ignore())
                .ForMember(d => d.Custom29, o => o.Ignore())
                .ForMember(d => d.Custom30, o => o.Ignore())
                .ForMember(d => d.Custom31, o => o.Ignore())
                .ForMember(d => d.Custom32, o => o.Ignore())
                .ForMember(d => d.Custom33, o => o.Ignore())
                .ForMember(d => d.Custom34, o => o.Ignore())
                .ForMember(d => d.Custom35, o => o.Ignore())
                .ForMember(d => d.Custom36, o => o.Ignore())
                .ForMember(d => d.Custom37, o => o.Ignore())
                .ForMember(d => d.Custom38, o => o.Ignore())
                .ForMember(d => d.Custom39, o => o.Ignore())
                .ForMember(d => d.Custom40, o => o.Ignore())
                .ForMember(d => d.Custom41, o => o.Ignore())
                .ForMember(d => d.Custom42, o => o.Ignore())
                .ForMember(d => d.Custom43, o => o.Ignore())
                .ForMember(d => d.Custom44, o => o.Ignore())
                .ForMember(d => d.Custom45, o => o.Ignore())
                .ForMember(d => d.Custom46, o => o.Ignore())
                .ForMember(d => d.Custom47, o => o.Ignore())
                .ForMember(d => d.Custom48, o => o.Ignore())
                .ForMember(d => d.Custom49, o => o.Ignore())
                .ForMember(d => d.Custom50, o => o.Ignore())
                .ForMember(d => d.Custom51, o => o.Ignore())
                .ForMember(d => d.Custom52, o => o.Ignore())
                .ForMember(d => d.Custom53, o => o.Ignore())
                .ForMember(d => d.Custom54, o => o.Ignore())
                .ForMember(d => d.Custom55, o => o.Ignore())
                .ForMember(d => d.Custom56, o => o.Ignore())
                .ForMember(d => d.Custom57, o => o.Ignore())
                .ForMember(d => d.Custom58, o => o.Ignore())
                .ForMember(d => d.Custom59, o => o.Ignore())
                .ForMember(d => d.Custom60, o => o.Ignore())
                .ForMember(d => d.Custom61, o => o.Ignore())
                .ForMember(d => d.Custom62, o => o.Ignore())
                .ForMember(d => d.Custom63, o => o.Ignore())
                .ForMember(d => d.Custom64, o => o.Ignore())
                .ForMember(d => d.Custom65, o => o.Ignore())
                .ForMember(d => d.Custom66, o => o.Ignore())
                .ForMember(d => d.Custom67, o => o.Ignore())
                .ForMember(d => d.Custom68, o => o.Ignore())
                .ForMember(d => d.Custom69, o => o.Ignore())
                .ForMember(d => d.Custom70, o => o.Ignore())
                .ForMember(d => d.Custom71, o => o.Ignore())
                .ForMember(d => d.Custom72, o => o.Ignore())
                .ForMember(d => d.Custom73, o => o.Ignore())
                .ForMember(d => d.Custom74, o => o.Ignore())
                .ForMember(d => d.Custom75, o => o.Ignore())
                .ForMember(d => d.Custom76, o => o.Ignore())
                .ForMember(d => d.Custom77, o => o.Ignore())
                .ForMember(d => d.Custom78, o => o.Ignore())
                .ForMember(d => d.Custom79, o => o.Ignore())
                .ForMember(d => d.Custom80, o => o.Ignore())
                .ForMember(d => d.Custom81, o => o.Ignore())
                .ForMember(d => d.Custom82, o => o.Ignore())
                .ForMember(d => d.Custom83, o => o.Ignore())
                .ForMember(d => d.Custom84, o => o.Ignore())
                .ForMember(d => d.Custom85, o => o.Ignore())
                .ForMember(d => d.Custom86, o => o.Ignore())
                .ForMember(d => d.Custom87, o => o.Ignore())
                .ForMember(d => d.Custom88, o => o.Ignore())
                .ForMember(d => d.Custom89, o => o.Ignore())
                .ForMember(d => d.Custom90, o => o.Ignore())
                ;

            // Writes the domain type back to the table shape, turning DateTime.MinValue and 0 into
            // null for the dates, UpdateUserId and OpenedBy. FormatVersion is ignored, so the
            // mapper leaves whatever the destination TableList already holds in it.
            CreateMap<List, TableList>()
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => s.DateCreated == DateTime.MinValue ? null : (DateTime?)s.DateCreated))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => s.DateUpdated == DateTime.MinValue ? null : (DateTime?)s.DateUpdated))
                .ForMember(d => d.DateOpened, o => o.MapFrom(s => s.DateOpened == DateTime.MinValue ? null : (DateTime?)s.DateOpened))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => s.UpdateUserId == 0 ? null : (int?)s.UpdateUserId))
                .ForMember(d => d.OpenedBy, o => o.MapFrom(s => s.CreateUserId == 0 ? null : (int?)s.CreateUserId))
                .ForMember(d => d.FormatVersion, o => o.Ignore())
                ;
        }
    }
}
