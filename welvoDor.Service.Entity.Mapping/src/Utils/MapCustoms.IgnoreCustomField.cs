/*
 * Configures AutoMapper so that a map from a SOAP-side object to a domain entity leaves the
 * entity's numbered custom members alone. One generic extension method takes an existing mapping
 * expression, marks destination members Custom1 to Custom90 as ignored and hands the same
 * expression back. Callers insert it into a CreateMap chain, before or after their own ForMember
 * calls. The generic constraints decide which entity types can use it.
 */
using AutoMapper;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;

namespace welvoDor.Service.Entity.Mapping.Utils
{
    static partial class MapCustoms
    {

        /// <summary>
        /// Extension on IMappingExpression, so it is called fluently, for example CreateMap&lt;S,
        /// E&gt;().IgnoreCustomField(). TSoapObject must implement ISoapObject, and TDomainEntity
        /// must both derive from CustomSpecificDomainEntityBase and implement IEntity. The
        /// constraint on CustomSpecificDomainEntityBase is what makes the Custom1 to Custom90
        /// member expressions compile against TDomainEntity. A destination type outside that base
        /// fails at compile time rather than at mapping time. Nothing on the source side is
        /// touched: source members with matching names are simply not read for these ninety
        /// destinations.
        /// </summary>
        public static IMappingExpression<TSoapObject, TDomainEntity> IgnoreCustomField<TSoapObject, TDomainEntity>(this IMappingExpression<TSoapObject, TDomainEntity> mappingExpression)
            where TSoapObject : ISoapObject
            where TDomainEntity : CustomSpecificDomainEntityBase, IEntity
        {
            // Each ForMember call with Ignore() tells AutoMapper to skip one destination member,
            // exactly ninety of them, Custom1 through Custom90 with no gaps. When AutoMapper
            // creates a new entity, an ignored member keeps the value the constructor gives it.
            // When mapping onto an existing entity whose Custom7 already holds a value, Custom7
            // still holds it afterwards. Ignored members are also left out of AutoMapper's
            // configuration validation, so they are not reported as unmapped. ForMember returns
            // the same expression, so the chain ends by returning the caller's own configured
            // expression, ready for further calls. A custom member added beyond Custom90 would not
            // be covered until a matching line is appended here.
            return mappingExpression
                    .ForMember(d => d.Custom1, x => x.Ignore())
                    .ForMember(x => x.Custom2, x => x.Ignore())
                    .ForMember(x => x.Custom3, x => x.Ignore())
                    .ForMember(x => x.Custom4, x => x.Ignore())
                    .ForMember(x => x.Custom5, x => x.Ignore())
                    .ForMember(x => x.Custom6, x => x.Ignore())
                    .ForMember(x => x.Custom7, x => x.Ignore())
                    .ForMember(x => x.Custom8, x => x.Ignore())
                    .ForMember(x => x.Custom9, x => x.Ignore())
                    .ForMember(x => x.Custom10, x => x.Ignore())
                    .ForMember(x => x.Custom11, x => x.Ignore())
                    .ForMember(x => x.Custom12, x => x.Ignore())
                    .ForMember(x => x.Custom13, x => x.Ignore())
                    .ForMember(x => x.Custom14, x => x.Ignore())
                    .ForMember(x => x.Custom15, x => x.Ignore())
                    .ForMember(x => x.Custom16, x => x.Ignore())
                    .ForMember(x => x.Custom17, x => x.Ignore())
                    .ForMember(x => x.Custom18, x => x.Ignore())
                    .ForMember(x => x.Custom19, x => x.Ignore())
                    .ForMember(x => x.Custom20, x => x.Ignore())
                    .ForMember(x => x.Custom21, x => x.Ignore())
                    .ForMember(x => x.Custom22, x => x.Ignore())
                    .ForMember(x => x.Custom23, x => x.Ignore())
                    .ForMember(x => x.Custom24, x => x.Ignore())
                    .ForMember(x => x.Custom25, x => x.Ignore())
                    .ForMember(x => x.Custom26, x => x.Ignore())
                    .ForMember(x => x.Custom27, x => x.Ignore())
                    .ForMember(x => x.Custom28, x => x.Ignore())
                    .ForMember(x => x.Custom29, x => x.Ignore())
                    .ForMember(x => x.Custom30, x => x.Ignore())
                    .ForMember(x => x.Custom31, x => x.Ignore())
                    .ForMember(x => x.Custom32, x => x.Ignore())
                    .ForMember(x => x.Custom33, x => x.Ignore())
                    .ForMember(x => x.Custom34, x => x.Ignore())
                    .ForMember(x => x.Custom35, x => x.Ignore())
                    .ForMember(x => x.Custom36, x => x.Ignore())
                    .ForMember(x => x.Custom37, x => x.Ignore())
                    .ForMember(x => x.Custom38, x => x.Ignore())
                    .ForMember(x => x.Custom39, x => x.Ignore())
                    .ForMember(x => x.Custom40, x => x.Ignore())
                    .ForMember(x => x.Custom41, x => x.Ignore())
                    .ForMember(x => x.Custom42, x => x.Ignore())
                    .ForMember(x => x.Custom43, x => x.Ignore())
                    .ForMember(x => x.Custom44, x => x.Ignore())
                    .ForMember(x => x.Custom45, x => x.Ignore())
                    .ForMember(x => x.Custom46, x => x.Ignore())
                    .ForMember(x => x.Custom47, x => x.Ignore())
                    .ForMember(x => x.Custom48, x => x.Ignore())
                    .ForMember(x => x.Custom49, x => x.Ignore())
                    .ForMember(x => x.Custom50, x => x.Ignore())
                    .ForMember(x => x.Custom51, x => x.Ignore())
                    .ForMember(x => x.Custom52, x => x.Ignore())
                    .ForMember(x => x.Custom53, x => x.Ignore())
                    .ForMember(x => x.Custom54, x => x.Ignore())
                    .ForMember(x => x.Custom55, x => x.Ignore())
                    .ForMember(x => x.Custom56, x => x.Ignore())
                    .ForMember(x => x.Custom57, x => x.Ignore())
                    .ForMember(x => x.Custom58, x => x.Ignore())
                    .ForMember(x => x.Custom59, x => x.Ignore())
                    .ForMember(x => x.Custom60, x => x.Ignore())
                    .ForMember(x => x.Custom61, x => x.Ignore())
                    .ForMember(x => x.Custom62, x => x.Ignore())
                    .ForMember(x => x.Custom63, x => x.Ignore())
                    .ForMember(x => x.Custom64, x => x.Ignore())
                    .ForMember(x => x.Custom65, x => x.Ignore())
                    .ForMember(x => x.Custom66, x => x.Ignore())
                    .ForMember(x => x.Custom67, x => x.Ignore())
                    .ForMember(x => x.Custom68, x => x.Ignore())
                    .ForMember(x => x.Custom69, x => x.Ignore())
                    .ForMember(x => x.Custom70, x => x.Ignore())
                    .ForMember(x => x.Custom71, x => x.Ignore())
                    .ForMember(x => x.Custom72, x => x.Ignore())
                    .ForMember(x => x.Custom73, x => x.Ignore())
                    .ForMember(x => x.Custom74, x => x.Ignore())
                    .ForMember(x => x.Custom75, x => x.Ignore())
                    .ForMember(x => x.Custom76, x => x.Ignore())
                    .ForMember(x => x.Custom77, x => x.Ignore())
                    .ForMember(x => x.Custom78, x => x.Ignore())
                    .ForMember(x => x.Custom79, x => x.Ignore())
                    .ForMember(x => x.Custom80, x => x.Ignore())
                    .ForMember(x => x.Custom81, x => x.Ignore())
                    .ForMember(x => x.Custom82, x => x.Ignore())
                    .ForMember(x => x.Custom83, x => x.Ignore())
                    .ForMember(x => x.Custom84, x => x.Ignore())
                    .ForMember(x => x.Custom85, x => x.Ignore())
                    .ForMember(x => x.Custom86, x => x.Ignore())
                    .ForMember(x => x.Custom87, x => x.Ignore())
                    .ForMember(x => x.Custom88, x => x.Ignore())
                    .ForMember(x => x.Custom89, x => x.Ignore())
                    .ForMember(x => x.Custom90, x => x.Ignore());
        }
    }
}
