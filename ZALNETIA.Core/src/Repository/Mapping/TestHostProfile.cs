/*
 * Converts host records between the shared domain TestHost object and two database models,
 * ViewTestHost and TableTestHost, with AutoMapper, registering one map for each direction of each
 * pair. Every direction applies the same encodings, so a value written by one map reads back
 * through its partner: the Agents list becomes a comma-joined string, the IsActive flag becomes
 * "Y" or "N", and zero or minimum values become null. The maps share no state and need no call
 * order; they only take effect once this profile has been added to an AutoMapper configuration.
 * Members listed with Ignore are not set by the map, which also keeps AutoMapper's configuration
 * validation from reporting them as unmapped.
 */
using System;
using System.Linq;
using AutoMapper;
using CommonDomainDomain = ZALNETIA.Common.Domain;

using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// Holds no fields or methods beyond its constructor, because the mapping rules exist only as
    /// registrations made inside it.
    /// </summary>
    public class TestHostProfile : Profile
    {
        /// <summary>
        /// AutoMapper runs this constructor when the profile is loaded into a configuration. Each
        /// CreateMap call there describes one direction only, so a change to an encoding must be
        /// made in the matching reverse map as well.
        /// </summary>
        public TestHostProfile()
        {
            // Maps the domain object to the view row. A null or empty Agents list is stored as the
            // one-character string built from code 160 rather than as null or an empty string, and
            // the reverse maps test for exactly that string. For example, agents ["a", "b"] become
            // "a,b". IsActive true becomes "Y", and zero file or note counts become null.
            // NbrTimesRun and FormatVersion are left unset.
            CreateMap<CommonDomainDomain.TestHost, ViewTestHost>()
                .ForMember(d => d.Agents, o => o.MapFrom(s => (s.Agents != null && s.Agents.Any()) ? String.Join(",", s.Agents) : Convert.ToChar(160).ToString()))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles == 0 ? null : (int?) s.NbrFiles))
                .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes == 0 ? null : (int?) s.NbrNotes))
                .ForMember(d => d.NbrTimesRun, o => o.Ignore())
                .ForMember(d => d.FormatVersion, o => o.Ignore());

            // Reverses the view encoding. Agents equal to the code-160 marker, or null, come back
            // as a null array rather than an empty one, so an empty list does not survive a round
            // trip. Any other text is split on commas, so "a,b" becomes ["a", "b"]. IsActive is
            // true only for exactly "Y"; "N", "y", null or any other value give false. Null counts
            // become 0.
            CreateMap<ViewTestHost, CommonDomainDomain.TestHost>()
                .ForMember(d => d.Agents, o => o.MapFrom(s => (s.Agents != null && s.Agents != Convert.ToChar(160).ToString() ? s.Agents.Split(',') : null)))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => (s.IsActive == "Y" ? true : false)))
                .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles ?? 0))
                .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes ?? 0))
                .ForMember(d => d.NbrTimesRun, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore());


            // Maps the domain object to the table row with the same Agents and IsActive encoding
            // as the view map. A LastActivityDate equal to DateTime.MinValue is stored as null, so
            // the domain's default date is written as an empty column.
            CreateMap<CommonDomainDomain.TestHost, TableTestHost>()
                .ForMember(d => d.Agents, o => o.MapFrom(s => (s.Agents != null && s.Agents.Any()) ? String.Join(",", s.Agents) : Convert.ToChar(160).ToString()))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.LastActivityDate, o => o.MapFrom(s => s.LastActivityDate == DateTime.MinValue ? null : (DateTime?) s.LastActivityDate))
                .ForMember(d => d.FormatVersion, o => o.Ignore());

            // Reads a table row back into the domain object. A null LastActivityDate becomes
            // DateTime.MinValue, which pairs with the null stored by the previous map. Members
            // that the table map does not fill are ignored and keep whatever value the destination
            // object already has. These include the title, names, dates, counts, CustomFields,
            // CustomValues and Custom11 through Custom90.
            CreateMap<TableTestHost, CommonDomainDomain.TestHost>()
                .ForMember(d => d.Agents, o => o.MapFrom(s => (s.Agents != null && s.Agents != Convert.ToChar(160).ToString() ? s.Agents.Split(',') : null)))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => (s.IsActive == "Y" ? true : false)))
                .ForMember(d => d.LastActivityDate, o => o.MapFrom(s => s.LastActivityDate ?? DateTime.MinValue))
                .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.Title, o => o.Ignore())
                .ForMember(d => d.DateOpened, o => o.Ignore())
                .ForMember(d => d.OpenedByName, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.AssignedToName, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrTimesRun, o => o.Ignore())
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
                .ForMember(d => d.Custom90, o => o.Ignore());
        }
    }
}
