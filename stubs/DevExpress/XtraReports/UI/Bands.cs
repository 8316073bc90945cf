// Stands in for the DevExpress.XtraReports.UI bands: the horizontal strips of a report (headers, the detail band
// printed once per data row with its sub-bands, group headers and footers, margins) and detail report bands that
// print a nested list of the current row.
using System.Collections.Generic;

namespace DevExpress.XtraReports.UI
{
    public abstract class Band : XRControl
    {
        protected Band()
        {
            SubBands = new SubBandCollection(this);
        }

        public override float HeightF { get; set; }

        public bool RepeatEveryPage { get; set; }

        public bool PageBreak { get; set; }

        /// <summary>
        /// Whether the band is shown expanded in the designer; printing does not depend on it.
        /// </summary>
        public bool Expanded { get; set; } = true;

        /// <summary>
        /// Bands printed right after this one (each with its own controls and BeforePrint).
        /// </summary>
        public SubBandCollection SubBands { get; private set; }
    }

    public class SubBandCollection : List<SubBand>
    {
        private readonly Band _owner;

        internal SubBandCollection(Band owner)
        {
            _owner = owner;
        }

        public new void Add(SubBand band)
        {
            if (Contains(band))
                return;
            band.Parent = _owner;
            base.Add(band);
        }

        public void AddRange(SubBand[] bands)
        {
            foreach (var band in bands)
                Add(band);
        }

        /// <summary>
        /// Moves a sub-band to a position in the print order.
        /// </summary>
        public void SetChildIndex(SubBand band, int index)
        {
            if (!base.Remove(band))
                return;
            Insert(System.Math.Max(0, System.Math.Min(index, Count)), band);
        }
    }

    public class SubBand : Band
    {
    }

    public class DetailBand : Band
    {
    }

    public class GroupHeaderBand : Band
    {
        public int Level { get; set; }
    }

    public class GroupFooterBand : Band
    {
        public int Level { get; set; }
    }

    public class ReportHeaderBand : Band
    {
    }

    public class ReportFooterBand : Band
    {
    }

    public class PageHeaderBand : Band
    {
    }

    public class PageFooterBand : Band
    {
    }

    public class TopMarginBand : Band
    {
    }

    public class BottomMarginBand : Band
    {
    }

    public class BandCollection : List<Band>
    {
        private readonly XtraReportBase _owner;

        internal BandCollection(XtraReportBase owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// A band already in the report is not added again (a derived report's designer code adds its base's bands once more).
        /// </summary>
        public new void Add(Band band)
        {
            if (Contains(band))
                return;
            band.Parent = _owner;
            base.Add(band);
        }

        public void AddRange(Band[] bands)
        {
            foreach (var band in bands)
                Add(band);
        }

        public new bool Remove(Band band)
        {
            if (!base.Remove(band))
                return false;
            band.Parent = null;
            return true;
        }
    }

    /// <summary>
    /// A nested list inside a report: its bands print once per item of the list named by DataMember on the
    /// enclosing report's current row (or of its own DataSource).
    /// </summary>
    public class DetailReportBand : XtraReportBase
    {
        public int Level { get; set; }
    }
}
