using System;

namespace ralbeRio.Service.Entity.Common
{
    public static class OutputFormatUtilities
    {
        /// <summary>
        /// Matching is case-insensitive, so "csv" and "CSV" both give Csv. Null, unrecognised or
        /// empty input gives Unknown, because a failed TryParse sets its out value to 0.
        /// </summary>
        public static OutputFormat ToOutputFormat(this string outputFormatStr)
        {
            var outputFormat = OutputFormat.Unknown;

            // Enum.TryParse also accepts numeric strings, including ones that match no named
            // member. For example, "7" yields (OutputFormat)7 rather than Unknown.
            Enum.TryParse(outputFormatStr, true, out outputFormat);

            return outputFormat;
        }
    }

    /// <summary>
    /// The report output format
    /// </summary>
    public enum OutputFormat
    {
        /// <summary>
        /// Unknown is 0, so it is the enum's default value and the result whenever parsing fails.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// No output format: the data is returned as it is (same value as Unknown)
        /// </summary>
        None = Unknown,

        /// <summary>
        /// The default output format (same value as Unknown)
        /// </summary>
        Default = Unknown,

        /// <summary>
        /// Comma-separated Values, usually used by spreadsheets
        /// </summary>
        Csv = 1,

        /// <summary>
        /// Comma-separated Values - All, usually used by spreadsheets
        /// </summary>
        CsvAll = 2,

        /// <summary>
        /// Extensible Markup Language, commonly used by web services for storing structured data
        /// </summary>
        Xml = 3,

        /// <summary>
        /// Extensible Markup Language - All, commonly used by web services for storing flat data collections
        /// </summary>
        XmlAll = 4,

        /// <summary>
        /// HyperText Markup Language
        /// </summary>
        HTML = 5,

        /// <summary>
        /// Names of the same formats used by other versions of the services. Each one has the
        /// value of the format whose output it produces: the plain names give the user's saved
        /// fields, the "All" and "Export" names give every field of the project.
        /// </summary>
        CSV = Csv,
        GetCSV = Csv,
        CSVAll = CsvAll,
        ExportCsv = CsvAll,
        ExportCSV = CsvAll,
        PdfAll = CsvAll,
        Excel = Xml,
        GetXML = Xml,
        ExcelAll = XmlAll,
        XMLAll = XmlAll,
        ExportXml = XmlAll,
        ExportXML = XmlAll,
        PdfPrint = XmlAll
    }
}
