/*
 * Print model that adds a chart picture as Base64 text and chart detail rows as string-keyed
 * dictionaries.
 */
using System.Collections.Generic;

namespace ZALNETIA.Common.PrintPageModels
{
    public class GalleryItemPrintModel : EntityPrintPageModelBase
    {
        public string ChartPictureBase64 { get; set; }

        public List<Dictionary<string, object>> ChartDetails { get; set; }
    }
}
