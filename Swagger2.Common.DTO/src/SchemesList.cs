/*
 * List of transfer scheme strings; Schemes holds constants for http, https, ws and wss, but
 * nothing limits the list to them.
 */
using System.Collections.Generic;

namespace Swagger2.Common.DTO
{
    public class SchemesList : List<string>
    {
    }

    public static class Schemes
    {
        public const string HTTP = "http";
        public const string HTTPS = "https";
        public const string WS = "ws";
        public const string WSS = "wss";
    }
}
