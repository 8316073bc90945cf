/*
 * Root object of a Swagger 2.0 document that ties together info, host, base path, schemes, media
 * types, tags, security, paths and reusable definitions, parameters and responses. Every member
 * except Swagger starts out null.
 */
using System;

namespace Swagger2.Common.DTO
{
    public class Swagger2
    {
        /// <summary>
        /// Swagger starts as the Version constant "2.0" and has a private setter, so outside code
        /// can read it but cannot assign it.
        /// </summary>
        public string Swagger { get; private set; } = Version;

        public const string Version = "2.0";

        public Info Info { get; set; }

        public string Host { get; set; }

        public string BasePath { get; set; }

        public SchemesList Schemes { get; set; }

        public MediaTypeList Consumes { get; set; }

        public MediaTypeList Produces { get; set; }

        public TagList Tags { get; set; }

        public SecurityDefinitions SecurityDefinitions { get; set; }

        public Security Security { get; set; }

        public Paths Paths { get; set; }

        public Definitions Definitions { get; set; }

        public ParameterDefinitions Parameters { get; set; }

        public ResponseDefinitions Responses { get; set; }

        public ExternalDocs ExternalDocs { get; set; }
    }
}
