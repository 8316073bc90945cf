/*
 * Builds a partial-update ("patch") rule for AutoMapper maps from a request DTO onto a domain
 * entity. The rule covers the ninety custom fields Custom1 through Custom90. Each field is copied
 * only when the request carries a non-null value for it, so a null leaves the entity's field
 * unchanged. The single extension method adds this behaviour to a map that a profile is already
 * building with CreateMap. It returns the same expression, so further configuration can follow in
 * the chain. No state is kept between calls; the conditions are stored inside the AutoMapper
 * configuration and are checked each time a mapping runs.
 */
using AutoMapper;

using ralbeRio.Service.Entity.Common.Interfaces;

using System.Linq.Expressions;

namespace ralbeRio.Service.Entity.Mapping.Utils
{
    /// <summary>
    /// Being internal, the extension method can only be used inside this mapping assembly. Profiles
    /// there bring it into scope with a using for this namespace and call it on the result of
    /// CreateMap, for example CreateMap&lt;SomeRequest, SomeEntity&gt;().PatchCustomsToDomain().
    /// </summary>
    internal static class MapCustoms
    {
        /// <summary>
        /// The constraints are what make the lambdas compile. ICustomSpecificDto must supply
        /// Custom1..Custom90 on the request side, and CustomSpecificDomainEntityBase must supply
        /// members of the same names on the entity side. A type that lacks any of the ninety cannot
        /// be used here. The method registers configuration only and does no mapping itself. It
        /// changes only these ninety members; the names of the other members of the map keep
        /// whatever rules the caller sets. Because a null source value is skipped, a request cannot
        /// clear a custom field back to null through a map configured this way.
        /// </summary>
        public static IMappingExpression<TRequestDto, TDomainEntity> PatchCustomsToDomain<TRequestDto, TDomainEntity>(this IMappingExpression<TRequestDto, TDomainEntity> mappingExpression)
            where TRequestDto : IRequestDto, ICustomSpecificDto
            where TDomainEntity : ZALNETIA.Common.Domain.CustomSpecificDomainEntityBase, ZALNETIA.Common.Contracts.IEntity
        {
            // Each ForMember targets one destination member and attaches a Condition on the
            // matching source member. Condition is evaluated per mapping call after the source
            // value is read; when it is false, AutoMapper does not assign that destination member.
            // Worked case: an entity holds Custom1 = A and Custom3 = B, and is mapped in place
            // with mapper.Map(request, entity) from a request where only Custom3 = C is set.
            // Custom3 becomes C, Custom1 stays A, and the other 88 fields are untouched. Mapping
            // into a new entity instead leaves the skipped members at whatever the entity's
            // construction gave them. The trailing semicolon ends the chain, and the configured
            // expression is returned.
            return mappingExpression
                .ForMember(d => d.Custom1, o => o.Condition(s => s.Custom1 != null))
                .ForMember(d => d.Custom2, o => o.Condition(s => s.Custom2 != null))
                .ForMember(d => d.Custom3, o => o.Condition(s => s.Custom3 != null))
                .ForMember(d => d.Custom4, o => o.Condition(s => s.Custom4 != null))
                .ForMember(d => d.Custom5, o => o.Condition(s => s.Custom5 != null))
                .ForMember(d => d.Custom6, o => o.Condition(s => s.Custom6 != null))
                .ForMember(d => d.Custom7, o => o.Condition(s => s.Custom7 != null))
                .ForMember(d => d.Custom8, o => o.Condition(s => s.Custom8 != null))
                .ForMember(d => d.Custom9, o => o.Condition(s => s.Custom9 != null))
                .ForMember(d => d.Custom10, o => o.Condition(s => s.Custom10 != null))
                .ForMember(d => d.Custom11, o => o.Condition(s => s.Custom11 != null))
                .ForMember(d => d.Custom12, o => o.Condition(s => s.Custom12 != null))
                .ForMember(d => d.Custom13, o => o.Condition(s => s.Custom13 != null))
                .ForMember(d => d.Custom14, o => o.Condition(s => s.Custom14 != null))
                .ForMember(d => d.Custom15, o => o.Condition(s => s.Custom15 != null))
                .ForMember(d => d.Custom16, o => o.Condition(s => s.Custom16 != null))
                .ForMember(d => d.Custom17, o => o.Condition(s => s.Custom17 != null))
                .ForMember(d => d.Custom18, o => o.Condition(s => s.Custom18 != null))
                .ForMember(d => d.Custom19, o => o.Condition(s => s.Custom19 != null))
                .ForMember(d => d.Custom20, o => o.Condition(s => s.Custom20 != null))
                .ForMember(d => d.Custom21, o => o.Condition(s => s.Custom21 != null))
                .ForMember(d => d.Custom22, o => o.Condition(s => s.Custom22 != null))
                .ForMember(d => d.Custom23, o => o.Condition(s => s.Custom23 != null))
                .ForMember(d => d.Custom24, o => o.Condition(s => s.Custom24 != null))
                .ForMember(d => d.Custom25, o => o.Condition(s => s.Custom25 != null))
                .ForMember(d => d.Custom26, o => o.Condition(s => s.Custom26 != null))
                .ForMember(d => d.Custom27, o => o.Condition(s => s.Custom27 != null))
                .ForMember(d => d.Custom28, o => o.Condition(s => s.Custom28 != null))
                .ForMember(d => d.Custom29, o => o.Condition(s => s.Custom29 != null))
                .ForMember(d => d.Custom30, o => o.Condition(s => s.Custom30 != null))
                .ForMember(d => d.Custom31, o => o.Condition(s => s.Custom31 != null))
                .ForMember(d => d.Custom32, o => o.Condition(s => s.Custom32 != null))
                .ForMember(d => d.Custom33, o => o.Condition(s => s.Custom33 != null))
                .ForMember(d => d.Custom34, o => o.Condition(s => s.Custom34 != null))
                .ForMember(d => d.Custom35, o => o.Condition(s => s.Custom35 != null))
                .ForMember(d => d.Custom36, o => o.Condition(s => s.Custom36 != null))
                .ForMember(d => d.Custom37, o => o.Condition(s => s.Custom37 != null))
                .ForMember(d => d.Custom38, o => o.Condition(s => s.Custom38 != null))
                .ForMember(d => d.Custom39, o => o.Condition(s => s.Custom39 != null))
                .ForMember(d => d.Custom40, o => o.Condition(s => s.Custom40 != null))
                .ForMember(d => d.Custom41, o => o.Condition(s => s.Custom41 != null))
                .ForMember(d => d.Custom42, o => o.Condition(s => s.Custom42 != null))
                .ForMember(d => d.Custom43, o => o.Condition(s => s.Custom43 != null))
                .ForMember(d => d.Custom44, o => o.Condition(s => s.Custom44 != null))
                .ForMember(d => d.Custom45, o => o.Condition(s => s.Custom45 != null))
                .ForMember(d => d.Custom46, o => o.Condition(s => s.Custom46 != null))
                .ForMember(d => d.Custom47, o => o.Condition(s => s.Custom47 != null))
                .ForMember(d => d.Custom48, o => o.Condition(s => s.Custom48 != null))
                .ForMember(d => d.Custom49, o => o.Condition(s => s.Custom49 != null))
                .ForMember(d => d.Custom50, o => o.Condition(s => s.Custom50 != null))
                .ForMember(d => d.Custom51, o => o.Condition(s => s.Custom51 != null))
                .ForMember(d => d.Custom52, o => o.Condition(s => s.Custom52 != null))
                .ForMember(d => d.Custom53, o => o.Condition(s => s.Custom53 != null))
                .ForMember(d => d.Custom54, o => o.Condition(s => s.Custom54 != null))
                .ForMember(d => d.Custom55, o => o.Condition(s => s.Custom55 != null))
                .ForMember(d => d.Custom56, o => o.Condition(s => s.Custom56 != null))
                .ForMember(d => d.Custom57, o => o.Condition(s => s.Custom57 != null))
                .ForMember(d => d.Custom58, o => o.Condition(s => s.Custom58 != null))
                .ForMember(d => d.Custom59, o => o.Condition(s => s.Custom59 != null))
                .ForMember(d => d.Custom60, o => o.Condition(s => s.Custom60 != null))
                .ForMember(d => d.Custom61, o => o.Condition(s => s.Custom61 != null))
                .ForMember(d => d.Custom62, o => o.Condition(s => s.Custom62 != null))
                .ForMember(d => d.Custom63, o => o.Condition(s => s.Custom63 != null))
                .ForMember(d => d.Custom64, o => o.Condition(s => s.Custom64 != null))
                .ForMember(d => d.Custom65, o => o.Condition(s => s.Custom65 != null))
                .ForMember(d => d.Custom66, o => o.Condition(s => s.Custom66 != null))
                .ForMember(d => d.Custom67, o => o.Condition(s => s.Custom67 != null))
                .ForMember(d => d.Custom68, o => o.Condition(s => s.Custom68 != null))
                .ForMember(d => d.Custom69, o => o.Condition(s => s.Custom69 != null))
                .ForMember(d => d.Custom70, o => o.Condition(s => s.Custom70 != null))
                .ForMember(d => d.Custom71, o => o.Condition(s => s.Custom71 != null))
                .ForMember(d => d.Custom72, o => o.Condition(s => s.Custom72 != null))
                .ForMember(d => d.Custom73, o => o.Condition(s => s.Custom73 != null))
                .ForMember(d => d.Custom74, o => o.Condition(s => s.Custom74 != null))
                .ForMember(d => d.Custom75, o => o.Condition(s => s.Custom75 != null))
                .ForMember(d => d.Custom76, o => o.Condition(s => s.Custom76 != null))
                .ForMember(d => d.Custom77, o => o.Condition(s => s.Custom77 != null))
                .ForMember(d => d.Custom78, o => o.Condition(s => s.Custom78 != null))
                .ForMember(d => d.Custom79, o => o.Condition(s => s.Custom79 != null))
                .ForMember(d => d.Custom80, o => o.Condition(s => s.Custom80 != null))
                .ForMember(d => d.Custom81, o => o.Condition(s => s.Custom81 != null))
                .ForMember(d => d.Custom82, o => o.Condition(s => s.Custom82 != null))
                .ForMember(d => d.Custom83, o => o.Condition(s => s.Custom83 != null))
                .ForMember(d => d.Custom84, o => o.Condition(s => s.Custom84 != null))
                .ForMember(d => d.Custom85, o => o.Condition(s => s.Custom85 != null))
                .ForMember(d => d.Custom86, o => o.Condition(s => s.Custom86 != null))
                .ForMember(d => d.Custom87, o => o.Condition(s => s.Custom87 != null))
                .ForMember(d => d.Custom88, o => o.Condition(s => s.Custom88 != null))
                .ForMember(d => d.Custom89, o => o.Condition(s => s.Custom89 != null))
                .ForMember(d => d.Custom90, o => o.Condition(s => s.Custom90 != null))
                ;
        }
    }
}
