/*
 * Turns a bulk-operation request Rule into the domain BulkOperation, flattening the rule's nested
 * Operation into top-level fields.
 */
using System;
using AutoMapper;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping
{
    using BulkOperation = ZALNETIA.Common.Domain.BulkOperations.BulkOperation;

    public class BulkOperationRuleProfile : Profile
    {
        public BulkOperationRuleProfile()
        {
            // Field is renamed to FieldName, and Operation's Type, Value and Search become Action,
            // Value and Search on the target.
            CreateMap<BulkOperations.BaseRequests.Rule, BulkOperation>()
                .ForMember(d => d.FieldName, o => { o.MapFrom(s => s.Field); })
                .ForMember(d => d.Action, o => { o.MapFrom(s => s.Operation.Type); })
                .ForMember(d => d.Value, o => { o.MapFrom(s => s.Operation.Value); })
                .ForMember(d => d.Search, o => { o.MapFrom(s => s.Operation.Search); })
            ;
        }
    }
}
