// Stands in for the DevExpress.XtraReports.UI controls that reports place in bands: labels, tables with rows and
// cells, panels, lines, rich text, subreports and running summaries (only the members callers use).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraReports.UI
{
    public class XRLabel : XRControl
    {
        public XRSummary Summary { get; set; }

        /// <summary>
        /// A composite format for the printed text, e.g. "{0:MM/dd/yyyy}".
        /// </summary>
        public string TextFormatString { get; set; }
    }

    public class XRPanel : XRControl
    {
    }

    public enum LineDirection
    {
        Horizontal = 0,
        Vertical = 1,
        Slant = 2,
        BackSlant = 3
    }

    public class XRLine : XRControl
    {
        public LineDirection LineDirection { get; set; }

        public DashStyle LineStyle { get; set; }

        public float LineWidth { get; set; } = 1F;
    }

    public class XRTableCell : XRLabel
    {
        /// <summary>
        /// The cell's share of its row's width, relative to the other cells' weights.
        /// </summary>
        public double Weight { get; set; } = 1D;

        /// <summary>
        /// The row that holds this cell.
        /// </summary>
        public XRTableRow Row
        {
            get { return Parent as XRTableRow; }
        }
    }

    public class XRTableCellCollection : XRControlCollection, IEnumerable<XRTableCell>
    {
        internal XRTableCellCollection(XRTableRow owner) : base(owner)
        {
        }

        public new IEnumerator<XRTableCell> GetEnumerator()
        {
            foreach (var control in (IEnumerable<XRControl>)this)
                yield return (XRTableCell)control;
        }

        IEnumerator<XRTableCell> IEnumerable<XRTableCell>.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void AddRange(XRTableCell[] cells)
        {
            foreach (var cell in cells)
                Add(cell);
        }
    }

    public class XRTableRow : XRControl
    {
        public XRTableRow()
        {
            Cells = new XRTableCellCollection(this);
        }

        /// <summary>
        /// The row's cells: the same list as its Controls.
        /// </summary>
        public XRTableCellCollection Cells { get; private set; }

        public new XRControlCollection Controls
        {
            get { return Cells; }
        }

        public double Weight { get; set; } = 1D;

        public XRTable Table
        {
            get { return Parent as XRTable; }
        }
    }

    public class XRTableRowCollection : XRControlCollection
    {
        internal XRTableRowCollection(XRTable owner) : base(owner)
        {
        }

        public void AddRange(XRTableRow[] rows)
        {
            foreach (var row in rows)
                Add(row);
        }
    }

    public class XRTable : XRControl
    {
        public XRTable()
        {
            Rows = new XRTableRowCollection(this);
        }

        public XRTableRowCollection Rows { get; private set; }

        public new XRControlCollection Controls
        {
            get { return Rows; }
        }
    }

    /// <summary>
    /// Rich text: RTF (set directly or from the serialised designer string) or HTML (usually bound). The HTML
    /// layout writes bound HTML as it is and RTF as its plain text.
    /// </summary>
    public class XRRichText : XRLabel
    {
        public string Rtf { get; set; }

        public string Html { get; set; }

        public string SerializableRtfString
        {
            get { return Rtf; }
            set { Rtf = value; }
        }

        public override string Text
        {
            get { return Rtf == null ? base.Text : XtraRichEdit.RtfConverter.ToPlainText(Rtf); }
            set { base.Text = value; }
        }
    }

    /// <summary>
    /// Places another report inside a band; its BeforePrint handler usually gives ReportSource its rows.
    /// </summary>
    public class XRSubreport : XRControl
    {
        private XtraReport _reportSource;

        public XtraReport ReportSource
        {
            get { return _reportSource; }
            set
            {
                _reportSource = value;
                if (value != null)
                    value.OwnerSubreport = this;
            }
        }
    }

    public enum SummaryFunc
    {
        Avg,
        Count,
        DCount,
        Max,
        Min,
        Sum,
        RecordNumber
    }

    public enum SummaryRunning
    {
        None,
        Group,
        Page,
        Report
    }

    /// <summary>
    /// A running summary shown in a label or cell: Count counts the rows of its range, RecordNumber numbers them.
    /// </summary>
    public class XRSummary
    {
        public XRSummary()
        {
            FormatString = "{0}";
        }

        public SummaryFunc Func { get; set; }

        public SummaryRunning Running { get; set; }

        public string FormatString { get; set; }

        public bool IgnoreNullValues { get; set; }
    }

    /// <summary>
    /// A named style of the report's style sheet (used by OddStyleName/EvenStyleName/StyleName).
    /// </summary>
    public class XRControlStyle : Component
    {
        public XRControlStyle()
        {
            BackColor = Color.Empty;
            ForeColor = Color.Empty;
            BorderColor = Color.Empty;
        }

        public string Name { get; set; }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public Color BorderColor { get; set; }

        public Font Font { get; set; }

        public XtraPrinting.BorderSide Borders { get; set; }

        public XtraPrinting.PaddingInfo Padding { get; set; }

        public XtraPrinting.TextAlignment TextAlignment { get; set; }
    }

    public class XRControlStyleSheet : List<XRControlStyle>
    {
        public void AddRange(XRControlStyle[] styles)
        {
            base.AddRange(styles);
        }

        public XRControlStyle this[string name]
        {
            get { return Find(s => string.Equals(s.Name, name, StringComparison.Ordinal)); }
        }
    }
}
