/*
 * Sends socket reports and change broadcasts to one of two transports, the Fleck-based or the
 * IIS-based broadcast center, depending on a flag that application startup sets once.
 * SocketsReport turns the chosen center's project-to-count map into an HTML table, and
 * BroadcastChange passes each change response on unchanged. Both read UseFleck, so either one
 * throws until the flag has been set.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using NLog;
using zenteRix.Models;

namespace valreVio.Broadcast
{
    public static class BroadcastCenter
    {
        /// <summary>
        /// Null means not yet set; because the field is nullable, the getter can tell when it is
        /// read before startup has chosen a transport.
        /// </summary>
        private static bool? _useFleck;
        private static Logger _logger;

        static BroadcastCenter()
        {
            _logger = LogManager.GetLogger("Broadcast");
        }

        /// <summary>
        /// Write-once switch: the first assignment wins and later ones are silently ignored, so the
        /// transport cannot change after startup.
        /// </summary>
        public static bool UseFleck
        {
            get
            {
                if (!_useFleck.HasValue)
                {
                    throw new ArgumentException("Initiate value!");
                }

                return _useFleck.Value;
            }
            set
            {
                if (!_useFleck.HasValue)
                {
                    _useFleck = value;
                    _logger.Debug("UseFleck set to {0}", value);
                }
            }
        }

        public static string SocketsReport()
        {
            // Each entry maps a project id to the number of sockets subscribed to it, e.g. {7: 2}
            // renders one data row reading 7 and 2.
            var result = UseFleck ? FleckBroadcastCenter.SocketsReport() : IISBroadcastCenter.SocketsReport();

            if (result.Keys.Count == 0)
            {
                return "No sockets connected.";
            }

            using (var stringWriter = new StringWriter())
            {
                var table = new Table();
                table.GridLines = GridLines.Both;
                var header = new TableHeaderRow();
                header.Cells.Add(new TableHeaderCell {Text = "Project Id"});
                header.Cells.Add(new TableHeaderCell {Text = "Sockets count"});
                table.Rows.Add(header);
                foreach (var key in result.Keys)
                {
                    var tr = new TableRow();
                    tr.Cells.Add(new TableCell {Text = key.ToString()});
                    tr.Cells.Add(new TableCell {Text = result[key].ToString()});
                    table.Rows.Add(tr);
                }

                // Rendering the WebForms table into the string writer produces the HTML markup
                // without needing a page.
                table.RenderControl(new HtmlTextWriter(stringWriter));

                return stringWriter.ToString();
            }
        }

        public static void BroadcastChange(ItemChangedResponse response)
        {
            if (UseFleck)
            {
                FleckBroadcastCenter.BroadcastChange(response);
            }
            else
            {
                IISBroadcastCenter.BroadcastChange(response);
            }
        }
    }
}
