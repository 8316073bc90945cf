using System;
using System.ComponentModel;

using AlmeVia.Service.Entity.Common.Interfaces;

// ReSharper disable once CheckNamespace

namespace AlmeVia.Service.Entity.ServerInfo
{
    /// <summary>
    /// Identifies the response sent by the server in response to a request about the current version of the QAComplete API,
    ///         the build date of the API, and other information relating to the current environment where the API is running.
    /// </summary>
    public class ResponseServerInfo : IResponseDto
    {
        /// <summary>
        /// Gets or sets the version of the Test Lab API.
        /// </summary>
        [Description("The latest version of REST API")]
        public string RestVersion { get; set; }

        /// <summary>
        /// Gets or sets the version of QAComplete product.
        /// </summary>
        [Description("The current version of QAComplete")]
        public string QacVersion { get; set; }

        /// <summary>
        /// Gets or sets the version of QAComplete products database.
        /// </summary>
        [Description("The current version of QAComplete’s database")]
        public string DbVersion { get; set; }

        /// <summary>
        /// Gets or sets the build date of the Test Lab API.
        /// </summary>
        [Description("The API build date")]
        public DateTime RestBuildDate { get; set; }

        /// <summary>
        /// Gets or sets the current date and time on the server where the Test Lab API is running.
        /// </summary>
        [Description("The current date and time on the server")]
        public DateTimeOffset ServerTime { get; set; }
    }
}
