// Stands in for CrystalDecisions.CrystalReports.Engine.ReportDocument. Without the report engine the .rpt file
// cannot be read: Load checks that it exists and keeps its path, the report has no tables or parameter
// definitions of its own, and the parameter values that callers set are kept in order. ExportToDisk writes a
// one-page PDF that lists the report's name and those values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        private readonly List<KeyValuePair<string, object>> _parameterValues = new List<KeyValuePair<string, object>>();

        public ReportDocument()
        {
            Database = new Database();
            DataDefinition = new DataDefinition();
            ParameterFields = new ParameterFields();
            Subreports = new Subreports();
        }

        /// <summary>
        /// The report's name: its file name without extension once loaded.
        /// </summary>
        public string Name
        {
            get { return FileName == null ? null : Path.GetFileNameWithoutExtension(FileName); }
        }

        public bool IsSubreport { get; private set; }

        public Subreports Subreports { get; private set; }

        public ParameterFields ParameterFields { get; private set; }

        /// <summary>
        /// The path of the loaded report file, or null before Load.
        /// </summary>
        public string FileName { get; private set; }

        public Database Database { get; private set; }

        public DataDefinition DataDefinition { get; private set; }

        /// <summary>
        /// The parameter values set on the report, in the order they were set (a later value for a name replaces the earlier).
        /// </summary>
        public IList<KeyValuePair<string, object>> ParameterValues
        {
            get { return _parameterValues.AsReadOnly(); }
        }

        public void Load(string filename)
        {
            if (!File.Exists(filename))
                throw new LoadSaveReportException("Load report failed.", new FileNotFoundException("The report file was not found.", filename));
            FileName = Path.GetFullPath(filename);
        }

        public void SetParameterValue(string name, object val)
        {
            if (FileName == null)
                throw new InvalidOperationException("Load report first.");
            _parameterValues.RemoveAll(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase));
            _parameterValues.Add(new KeyValuePair<string, object>(name, val));
        }

        /// <summary>
        /// Opens a subreport of this report by name (the report lists none without the engine).
        /// </summary>
        public ReportDocument OpenSubreport(string subreportName)
        {
            foreach (ReportDocument subreport in Subreports)
            {
                if (string.Equals(subreport.Name, subreportName, StringComparison.OrdinalIgnoreCase))
                    return subreport;
            }
            throw new ArgumentException("Invalid subreport name.", "subreportName");
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            if (FileName == null)
                throw new InvalidOperationException("Load report first.");
            var lines = new List<string> { Name };
            foreach (var parameter in _parameterValues)
                lines.Add(parameter.Key + ": " + Convert.ToString(parameter.Value, System.Globalization.CultureInfo.InvariantCulture));
            File.WriteAllBytes(fileName, PlainPdf(lines));
        }

        private static byte[] PlainPdf(IList<string> lines)
        {
            var text = new StringBuilder("BT /F1 12 Tf 14 TL 56 780 Td\n");
            foreach (var line in lines)
            {
                var escaped = new StringBuilder();
                foreach (var c in line)
                {
                    if (c == '(' || c == ')' || c == '\\')
                        escaped.Append('\\');
                    escaped.Append(c < 32 || c > 126 ? '?' : c);
                }
                text.Append('(').Append(escaped).Append(") Tj T*\n");
            }
            text.Append("ET");
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        public void Close()
        {
            FileName = null;
            _parameterValues.Clear();
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class Subreports : System.Collections.IEnumerable
    {
        private readonly List<ReportDocument> _subreports = new List<ReportDocument>();

        public int Count
        {
            get { return _subreports.Count; }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return _subreports.GetEnumerator();
        }
    }

    public class LoadSaveReportException : Exception
    {
        public LoadSaveReportException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
