/*
 * Adds a reusable AutoMapper configuration step for maps from a domain entity to a SOAP object
 * built on Custom, where it excludes the numbered custom field name members of the destination
 * from mapping. It is an extension method, so it is called in the middle of a CreateMap chain
 * while a profile is being built, not while objects are being mapped. The only state it touches is
 * the mapping expression it receives. That expression is changed in place and handed back, so the
 * surrounding configuration chain can keep going.
 */
using AutoMapper;
using ZALNETIA.Common.Contracts;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;
using welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Entity.Mapping.Utils
{
    internal static partial class MapCustoms
    {
        /// <summary>
        /// The constraints on the type parameters matter. TSoapObject must derive from Custom,
        /// which is what gives the lambdas below access to CustomFieldName1 through
        /// CustomFieldName90, and it must also implement ISoapObject. TDomainEntity must implement
        /// IEntity, so the extension only shows up on maps between these two families of types.
        /// Typical use is CreateMap&lt;Entity,
        /// SoapType&gt;().IgnoreCustomFieldName().ForMember(...). Members ignored here keep
        /// whatever value the destination object already has, for example from its constructor, and
        /// configuration validation does not report them as unmapped.
        /// </summary>
        public static IMappingExpression<TDomainEntity, TSoapObject> IgnoreCustomFieldName<TDomainEntity, TSoapObject>(this IMappingExpression<TDomainEntity, TSoapObject> mappingExpression)
            where TDomainEntity : IEntity
            where TSoapObject : Custom, ISoapObject
        {
            // Each ForMember call records an Ignore rule on the same expression and returns that
            // expression, so the ninety calls form one chain and their order has no effect. The
            // range is contiguous, 1 through 90, with one call for each property. If Custom gains
            // a CustomFieldName91, that member is not covered here. It would then fall back to
            // AutoMapper's usual matching by name against the source type. A later ForMember on
            // the same destination member in the caller's chain replaces the Ignore set here. That
            // lets a single map still fill one of these fields explicitly.
            mappingExpression.ForMember(d => d.CustomFieldName1, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName2, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName3, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName4, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName5, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName6, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName7, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName8, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName9, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName10, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName11, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName12, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName13, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName14, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName15, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName16, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName17, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName18, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName19, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName20, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName21, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName22, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName23, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName24, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName25, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName26, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName27, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName28, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName29, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName30, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName31, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName32, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName33, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName34, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName35, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName36, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName37, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName38, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName39, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName40, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName41, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName42, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName43, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName44, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName45, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName46, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName47, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName48, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName49, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName50, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName51, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName52, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName53, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName54, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName55, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName56, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName57, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName58, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName59, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName60, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName61, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName62, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName63, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName64, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName65, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName66, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName67, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName68, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName69, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName70, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName71, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName72, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName73, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName74, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName75, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName76, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName77, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName78, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName79, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName80, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName81, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName82, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName83, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName84, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName85, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName86, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName87, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName88, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName89, c => c.Ignore())
                             .ForMember(d => d.CustomFieldName90, c => c.Ignore());

            // Returning the received instance, rather than a new one, keeps the extension fluent.
            // The caller's CreateMap result and this return value are the same object, so any
            // further ForMember or other configuration calls land on the same map definition. A
            // caller that ignores the return value still gets the Ignore rules, because they were
            // registered by mutation.
            return mappingExpression;
        }
    }
}
