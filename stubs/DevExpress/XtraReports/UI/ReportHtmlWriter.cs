// Part of the report designer library stand-in: lays a report out from its data as HTML. Bands print in the
// designer's order (report header, group headers, one detail band with its sub-bands and detail reports per row,
// group footers, report footer); bindings and expression bindings are applied to each control before its
// BeforePrint event, as the real engine does, and a cancelled or hidden control or band is left out. Controls
// flow top to bottom inside their band at their designed left offset and width; table cells share their row's
// width by weight. There are no pages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    internal class ReportHtmlWriter
    {
        private static readonly Regex ParityExpression = new Regex(
            @"^\s*Iif\(\s*\[DataSource\.CurrentRowIndex\]\s*%\s*2\s*=\s*0\s*,\s*'(?<even>[^']*)'\s*,\s*\[DataSource\.CurrentRowIndex\]\s*%\s*2\s*=\s*1\s*,\s*'(?<odd>[^']*)'\s*,\s*\?\s*\)\s*$",
            RegexOptions.IgnoreCase);

        private readonly XtraReport _root;
        private readonly StringBuilder _html = new StringBuilder();
        private readonly List<XtraReportBase> _frames = new List<XtraReportBase>();

        public ReportHtmlWriter(XtraReport root)
        {
            _root = root;
        }

        public string WriteReport()
        {
            WriteReportBase(_root, DataPath.Rows(_root.DataSource, _root.DataMember));
            return _html.ToString();
        }

        private void WriteReportBase(XtraReportBase report, IList rows)
        {
            _frames.Add(report);
            try
            {
                report.RowCount = rows.Count;
                report.CurrentRowIndex = rows.Count > 0 ? 0 : -1;
                report.CurrentRow = rows.Count > 0 ? rows[0] : null;
                if (!report.RaiseBeforePrint() || !report.Visible)
                    return;
                var xtraReport = report as XtraReport;
                if (rows.Count == 0 && !report.ReportPrintOptions.PrintOnEmptyDataSource)
                    return;

                _html.Append("<div class=\"report\" data-name=\"").Append(Encode(report.Name ?? report.GetType().Name)).Append("\"");
                if (xtraReport != null && xtraReport.OwnerSubreport == null)
                    _html.Append(" style=\"width:").Append(Px(xtraReport.PageWidth)).Append(";font-family:Verdana,sans-serif;\"");
                _html.Append(">\n");

                WriteBands<ReportHeaderBand>(report);
                WriteBands<PageHeaderBand>(report);
                foreach (var header in report.Bands.OfType<GroupHeaderBand>().OrderByDescending(b => b.Level))
                    WriteBand(header);

                var detail = report.Bands.OfType<DetailBand>().FirstOrDefault();
                var detailReports = report.Bands.OfType<DetailReportBand>().OrderBy(b => b.Level).ToList();
                for (var i = 0; i < rows.Count; i++)
                {
                    report.CurrentRowIndex = i;
                    report.CurrentRow = rows[i];
                    if (detail != null)
                        WriteBand(detail);
                    foreach (var detailReport in detailReports)
                    {
                        if (!detailReport.Visible)
                            continue;
                        var childRows = detailReport.DataSource != null
                            ? DataPath.Rows(detailReport.DataSource, detailReport.DataMember)
                            : DataPath.Rows(rows[i], detailReport.DataMember);
                        WriteReportBase(detailReport, childRows);
                        detailReport.RaiseAfterPrint();
                    }
                }

                foreach (var footer in report.Bands.OfType<GroupFooterBand>().OrderBy(b => b.Level))
                    WriteBand(footer);
                WriteBands<ReportFooterBand>(report);
                WriteBands<PageFooterBand>(report);
                _html.Append("</div>\n");
            }
            finally
            {
                report.CurrentRowIndex = -1;
                report.CurrentRow = null;
                _frames.RemoveAt(_frames.Count - 1);
            }
        }

        private void WriteBands<T>(XtraReportBase report) where T : Band
        {
            foreach (var band in report.Bands.OfType<T>())
                WriteBand(band);
        }

        private void WriteBand(Band band)
        {
            if (!band.Visible)
                return;
            ApplyBindings(band);
            if (!band.RaiseBeforePrint() || !band.Visible)
                return;
            _html.Append("<div class=\"band ").Append(band.GetType().Name).Append("\" style=\"position:relative;min-height:")
                 .Append(Px(band.HeightF)).Append(";").Append(BoxStyle(band)).Append("\">\n");
            foreach (var control in band.Controls.ToList())
                WriteControl(control);
            _html.Append("</div>\n");
            band.RaiseAfterPrint();
            foreach (var subBand in band.SubBands.ToList())
                WriteBand(subBand);
        }

        /// <summary>
        /// BeforePrint is raised for hidden controls too, so a handler can show a control again for a later row.
        /// </summary>
        private void WriteControl(XRControl control)
        {
            ApplyBindings(control);
            if (!control.RaiseBeforePrint() || !control.Visible)
                return;

            var place = "margin-left:" + Px(control.LocationFloat.X) + ";width:" + Px(control.WidthF) + ";";
            if (control is XRSubreport subreport)
            {
                _html.Append("<div class=\"subreport\" style=\"").Append(place).Append("\">\n");
                var source = subreport.ReportSource;
                if (source != null)
                {
                    WriteReportBase(source, DataPath.Rows(source.DataSource, source.DataMember));
                    source.RaiseAfterPrint();
                }
                _html.Append("</div>\n");
            }
            else if (control is XRTable table)
            {
                _html.Append("<table class=\"table\" style=\"border-collapse:collapse;table-layout:fixed;").Append(place).Append(BoxStyle(control)).Append("\">\n");
                foreach (var row in table.Rows.OfType<XRTableRow>().ToList())
                    WriteRow(row);
                _html.Append("</table>\n");
            }
            else if (control is XRLine line)
            {
                _html.Append("<hr style=\"").Append(place).Append("border:0;border-top:").Append(Px(Math.Max(1, line.LineWidth))).Append(" solid ")
                     .Append(CssColor(line.ForeColor, "#000")).Append(";\"/>\n");
            }
            else
            {
                var tag = control is XRPanel ? "div class=\"panel\"" : "div class=\"label\"";
                _html.Append('<').Append(tag).Append(" style=\"").Append(place).Append("min-height:").Append(Px(control.HeightF)).Append(";")
                     .Append(BoxStyle(control)).Append(TextStyle(control)).Append("\">");
                WriteContent(control);
                _html.Append("</div>\n");
            }
            control.RaiseAfterPrint();
        }

        private void WriteRow(XRTableRow row)
        {
            if (!row.Visible)
                return;
            ApplyBindings(row);
            // The cells hold the current row's values when the row's BeforePrint reads (or blanks) them.
            foreach (var cell in row.Cells.OfType<XRTableCell>())
                ApplyBindings(cell);
            if (!row.RaiseBeforePrint() || !row.Visible)
                return;
            var cells = row.Cells.OfType<XRTableCell>().Where(c => c.Visible).ToList();
            var totalWeight = cells.Sum(c => c.Weight > 0 ? c.Weight : 0);
            _html.Append("<tr style=\"min-height:").Append(Px(row.HeightF)).Append(";").Append(BoxStyle(row)).Append("\">");
            foreach (var cell in cells)
            {
                if (!cell.RaiseBeforePrint() || !cell.Visible)
                    continue;
                var width = totalWeight > 0 ? (cell.Weight > 0 ? cell.Weight : 0) * 100.0 / totalWeight : 100.0 / Math.Max(1, cells.Count);
                _html.Append("<td style=\"width:").Append(width.ToString("0.##", CultureInfo.InvariantCulture)).Append("%;")
                     .Append(BoxStyle(cell)).Append(TextStyle(cell)).Append("\">");
                WriteContent(cell);
                _html.Append("</td>");
                cell.RaiseAfterPrint();
            }
            _html.Append("</tr>\n");
            row.RaiseAfterPrint();
        }

        private void WriteContent(XRControl control)
        {
            var children = control.Controls.ToList();
            if (control is XRRichText richText)
            {
                if (richText.Html != null)
                    _html.Append(richText.Html);
                else
                    _html.Append(Encode(richText.Text).Replace("\n", "<br/>"));
            }
            else if (children.Count > 0)
            {
                foreach (var child in children)
                    WriteControl(child);
            }
            else
            {
                var label = control as XRLabel;
                var shown = SummaryText(control) ?? (label != null && !string.IsNullOrEmpty(label.TextFormatString) && control.Text != null
                    ? FormatText(label.TextFormatString, control.Value ?? control.Text)
                    : control.Text);
                var text = Encode(shown);
                if (!string.IsNullOrEmpty(control.NavigateUrl))
                {
                    _html.Append("<a href=\"").Append(Encode(control.NavigateUrl)).Append("\"");
                    if (!string.IsNullOrEmpty(control.Target))
                        _html.Append(" target=\"").Append(Encode(control.Target)).Append("\"");
                    _html.Append('>').Append(text).Append("</a>");
                }
                else
                {
                    _html.Append(text);
                }
            }
        }

        /// <summary>
        /// A summary's text: Count counts the rows of its report (all of the root's rows for a page or report
        /// range), RecordNumber numbers the current row within its report.
        /// </summary>
        private string SummaryText(XRControl control)
        {
            var summary = (control as XRLabel)?.Summary;
            if (summary == null)
                return null;
            var frame = _frames.LastOrDefault();
            if (frame == null)
                return null;
            object value;
            switch (summary.Func)
            {
                case SummaryFunc.RecordNumber:
                    value = frame.CurrentRowIndex + 1;
                    break;
                case SummaryFunc.Count:
                case SummaryFunc.DCount:
                    value = summary.Running == SummaryRunning.Group ? frame.RowCount : _frames[0].RowCount;
                    break;
                default:
                    return null;
            }
            return string.Format(CultureInfo.CurrentCulture, string.IsNullOrEmpty(summary.FormatString) ? "{0}" : summary.FormatString, value);
        }

        private static string FormatText(string format, object value)
        {
            try
            {
                return string.Format(CultureInfo.CurrentCulture, format, value);
            }
            catch (FormatException)
            {
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        private void ApplyBindings(XRControl control)
        {
            foreach (var binding in control.DataBindings.ToList())
            {
                if (binding.PropertyName == null || binding.DataMember == null)
                    continue;
                var value = ReadField(binding.DataMember, binding.DataSource);
                if (binding.PropertyName == "Text")
                    control.Value = value;
                if (binding.PropertyName == "Text" || binding.PropertyName == "Html" || binding.PropertyName == "Rtf" || binding.PropertyName == "NavigateUrl")
                {
                    var text = value == null
                        ? string.Empty
                        : string.IsNullOrEmpty(binding.FormatString)
                            ? Convert.ToString(value, CultureInfo.CurrentCulture)
                            : string.Format(CultureInfo.CurrentCulture, binding.FormatString, value);
                    SetProperty(control, binding.PropertyName, text);
                }
                else
                {
                    SetProperty(control, binding.PropertyName, value);
                }
            }
            foreach (var expression in control.ExpressionBindings.ToList())
            {
                if (!string.Equals(expression.EventName ?? "BeforePrint", "BeforePrint", StringComparison.OrdinalIgnoreCase))
                    continue;
                if (!TryEvaluateExpression(expression.Expression, out var value))
                    continue;
                if (expression.PropertyName == "Text")
                    control.Value = value;
                SetProperty(control, expression.PropertyName, value);
            }
        }

        /// <summary>
        /// Reads a field path on the current rows: a path that begins with the data member of an enclosing
        /// detail report is read from that report's row without the member; any other path is read from the
        /// innermost row, and then from the outer rows when that row has no such member.
        /// </summary>
        private object ReadField(string path, object dataSource)
        {
            if (dataSource != null)
                return DataPath.Evaluate(dataSource, path);
            for (var i = _frames.Count - 1; i >= 0; i--)
            {
                var member = _frames[i].DataMember;
                if (!string.IsNullOrEmpty(member) && path.StartsWith(member + ".", StringComparison.Ordinal))
                    return DataPath.Evaluate(_frames[i].CurrentRow, path.Substring(member.Length + 1));
            }
            for (var i = _frames.Count - 1; i >= 0; i--)
            {
                if (_frames[i].CurrentRow != null && DataPath.TryEvaluate(_frames[i].CurrentRow, path, out var value))
                    return value;
            }
            return null;
        }

        private bool TryEvaluateExpression(string expression, out object value)
        {
            value = null;
            if (string.IsNullOrWhiteSpace(expression))
                return false;
            var text = expression.Trim();
            if (text.StartsWith("?", StringComparison.Ordinal))
            {
                var parameter = _root.Parameters[text.Substring(1)];
                value = parameter?.Value;
                return true;
            }
            if (text.StartsWith("[", StringComparison.Ordinal) && text.EndsWith("]", StringComparison.Ordinal))
            {
                value = ReadField(text.Substring(1, text.Length - 2), null);
                return true;
            }
            var parity = ParityExpression.Match(text);
            if (parity.Success)
            {
                var frame = _frames.LastOrDefault();
                var index = frame?.CurrentRowIndex ?? 0;
                value = index % 2 == 0 ? parity.Groups["even"].Value : parity.Groups["odd"].Value;
                return true;
            }
            if (text.StartsWith("'", StringComparison.Ordinal) && text.EndsWith("'", StringComparison.Ordinal) && text.Length >= 2)
            {
                value = text.Substring(1, text.Length - 2);
                return true;
            }
            return false;
        }

        private static void SetProperty(XRControl control, string name, object value)
        {
            var property = control.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property == null || !property.CanWrite)
                return;
            try
            {
                var type = property.PropertyType;
                if (type == typeof(string))
                    property.SetValue(control, value == null ? null : Convert.ToString(value, CultureInfo.CurrentCulture), null);
                else if (type == typeof(Color))
                    property.SetValue(control, value is Color color ? color : ColorTranslator.FromHtml(Convert.ToString(value, CultureInfo.InvariantCulture)), null);
                else if (value == null)
                    property.SetValue(control, type.IsValueType ? Activator.CreateInstance(type) : null, null);
                else if (type.IsInstanceOfType(value))
                    property.SetValue(control, value, null);
                else
                    property.SetValue(control, Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture), null);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException)
            {
                // A value that does not fit the property leaves the designed value, as a failed binding does.
            }
        }

        private string BoxStyle(XRControl control)
        {
            var style = new StringBuilder();
            var back = control.BackColor;
            var frame = _frames.LastOrDefault();
            if (frame != null && frame.CurrentRowIndex >= 0)
            {
                var styleName = frame.CurrentRowIndex % 2 == 0 ? control.EvenStyleName : control.OddStyleName;
                var sheetStyle = string.IsNullOrEmpty(styleName) ? null : _root.StyleSheet[styleName];
                if (sheetStyle != null && !sheetStyle.BackColor.IsEmpty)
                    back = sheetStyle.BackColor;
            }
            if (!back.IsEmpty && back.A > 0)
                style.Append("background-color:").Append(CssColor(back, null)).Append(";");
            var padding = control.Padding;
            if (padding.Left != 0 || padding.Right != 0 || padding.Top != 0 || padding.Bottom != 0)
                style.Append("padding:").Append(Px(padding.Top)).Append(' ').Append(Px(padding.Right)).Append(' ').Append(Px(padding.Bottom)).Append(' ').Append(Px(padding.Left)).Append(";");
            if (control.Borders != BorderSide.None)
            {
                var border = Px(Math.Max(1F, control.BorderWidth)) + " solid " + CssColor(control.BorderColor, "#000");
                if ((control.Borders & BorderSide.Left) != 0) style.Append("border-left:").Append(border).Append(";");
                if ((control.Borders & BorderSide.Top) != 0) style.Append("border-top:").Append(border).Append(";");
                if ((control.Borders & BorderSide.Right) != 0) style.Append("border-right:").Append(border).Append(";");
                if ((control.Borders & BorderSide.Bottom) != 0) style.Append("border-bottom:").Append(border).Append(";");
            }
            return style.ToString();
        }

        private static string TextStyle(XRControl control)
        {
            var style = new StringBuilder();
            if (control.Font != null)
            {
                var font = control.Font;
                var size = font.Unit == GraphicsUnit.Pixel ? font.Size : font.SizeInPoints * 96F / 72F;
                style.Append("font-family:'").Append(font.FontFamily.Name.Replace("'", string.Empty)).Append("';font-size:").Append(Px(size)).Append(";");
                if (font.Bold) style.Append("font-weight:bold;");
                if (font.Italic) style.Append("font-style:italic;");
                if (font.Underline) style.Append("text-decoration:underline;");
            }
            if (!control.ForeColor.IsEmpty)
                style.Append("color:").Append(CssColor(control.ForeColor, "#000")).Append(";");
            var alignment = control.TextAlignment.ToString();
            style.Append("text-align:").Append(alignment.EndsWith("Left") ? "left" : alignment.EndsWith("Right") ? "right" : alignment.EndsWith("Center") ? "center" : "justify").Append(";");
            style.Append("vertical-align:").Append(alignment.StartsWith("Top") ? "top" : alignment.StartsWith("Bottom") ? "bottom" : "middle").Append(";");
            if (!control.WordWrap)
                style.Append("white-space:nowrap;overflow:hidden;");
            return style.ToString();
        }

        private static string CssColor(Color color, string fallback)
        {
            if (color.IsEmpty || color.A == 0)
                return fallback ?? "transparent";
            return "#" + color.R.ToString("x2") + color.G.ToString("x2") + color.B.ToString("x2");
        }

        private static string Px(float value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture) + "px";
        }

        private static string Encode(string text)
        {
            return WebUtility.HtmlEncode(text ?? string.Empty);
        }
    }
}
