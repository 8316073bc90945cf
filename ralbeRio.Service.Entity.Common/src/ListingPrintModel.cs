/*
 * Bundles a listing for printing: the entity code, the column metadata, the entities as response
 * DTOs with their collection metadata, and the project scope, where release and folder are
 * optional.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Common
{
    public class ListingPrintModel
    {
        public EntityCode EntityCode { get; set; }
        public List<Metadata> Columns { get; set; }
        public IResponseDto[] Entities { get; set; }
        public CollectionResponseMetadata Metadata { get; set; }
        public int ProjectId { get; set; }
        public int? ReleaseId { get; set; }
        public int? FolderId { get; set; }
    }
}
