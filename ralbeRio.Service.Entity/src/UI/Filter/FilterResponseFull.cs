/*
 * Full record of one filter, with its title, type and conditions plus who created and last updated
 * it and when. It has no DataContract or DataMember attributes, so the serializer's defaults apply
 * to every property.
 */
namespace ralbeRio.Service.Entity.UI.Filter
{
    using System;
    using System.Collections.Generic;
    using ZALNETIA.Common.Constants;
    using ralbeRio.Service.Entity.Common.Interfaces;

    public class FilterResponseFull : IEntityIdSpecificDto<int>, IResponseDto
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public int UpdateUserId { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime DateUpdated { get; set; }

        public int CreateUserId { get; set; }

        public FilterType FilterType { get; set; }

        public List<ConditionItem> Conditions { get; set; }
    }
}
