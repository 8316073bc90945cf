using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Lorbevel.SSOData
{
    /// <summary>
    /// Reads the identity provider's SAML 2.0 metadata into the settings fields the form shows.
    /// </summary>
    public partial class SSODataProvider
    {
        private static readonly XNamespace SamlMetadata = "urn:oasis:names:tc:SAML:2.0:metadata";
        private static readonly XNamespace XmlDsig = "http://www.w3.org/2000/09/xmldsig#";
        private const string HttpRedirectBinding = "urn:oasis:names:tc:SAML:2.0:bindings:HTTP-Redirect";
        private const string HttpPostBinding = "urn:oasis:names:tc:SAML:2.0:bindings:HTTP-POST";

        /// <summary>
        /// Fills a new settings object from an EntityDescriptor (or the first IdP entity of an
        /// EntitiesDescriptor): issuer, sign-on and logout URLs and the signing certificate. Nothing
        /// is saved; the caller passes the object on to SaveSSOSetting, which validates it.
        /// </summary>
        /// <param name="metadata">The metadata XML as published by the identity provider.</param>
        /// <returns>The SSO Setting object with the values found in the metadata.</returns>
        public Entity.SSOSettingComObject ParseSSOSetting(string metadata)
        {
            if (string.IsNullOrWhiteSpace(metadata))
            {
                throw new ArgumentException("The identity provider metadata is empty.", nameof(metadata));
            }

            XDocument document;
            try
            {
                // No DTDs and no external resources: the metadata comes from outside.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var reader = XmlReader.Create(new StringReader(metadata.Trim()), settings))
                {
                    document = XDocument.Load(reader);
                }
            }
            catch (XmlException ex)
            {
                throw new ArgumentException("The identity provider metadata is not valid XML: " + ex.Message, nameof(metadata), ex);
            }

            var idpDescriptor = document.Descendants(SamlMetadata + "IDPSSODescriptor").FirstOrDefault();
            if (idpDescriptor == null)
            {
                throw new ArgumentException("The metadata holds no identity provider (IDPSSODescriptor).", nameof(metadata));
            }

            var entityDescriptor = idpDescriptor.Parent;
            var entity = new Entity.SSOSettingComObject();

            entity.EntityId = (string)entityDescriptor?.Attribute("entityID");
            entity.SingleSignOnUrl = GetServiceLocation(idpDescriptor, "SingleSignOnService");
            entity.SingleLogoutUrl = GetServiceLocation(idpDescriptor, "SingleLogoutService");

            // A key without "use" serves both signing and encryption.
            var keyDescriptor = idpDescriptor.Elements(SamlMetadata + "KeyDescriptor")
                .Where(k => k.Descendants(XmlDsig + "X509Certificate").Any())
                .OrderBy(k => (string)k.Attribute("use") == "signing" ? 0 : k.Attribute("use") == null ? 1 : 2)
                .FirstOrDefault();
            if (keyDescriptor != null && (string)keyDescriptor.Attribute("use") != "encryption")
            {
                var certificate = keyDescriptor.Descendants(XmlDsig + "X509Certificate").First().Value;
                // The certificate is kept as its bare base64 text, without line breaks.
                entity.X509Certificate = new string(certificate.Where(c => !char.IsWhiteSpace(c)).ToArray());
            }

            return entity;
        }

        /// <summary>
        /// Location of the service endpoint, preferring the HTTP-Redirect binding, then HTTP-POST,
        /// then whatever is listed first.
        /// </summary>
        private static string GetServiceLocation(XElement idpDescriptor, string serviceName)
        {
            var services = idpDescriptor.Elements(SamlMetadata + serviceName).ToList();
            var service = services.FirstOrDefault(s => (string)s.Attribute("Binding") == HttpRedirectBinding)
                ?? services.FirstOrDefault(s => (string)s.Attribute("Binding") == HttpPostBinding)
                ?? services.FirstOrDefault();
            return (string)service?.Attribute("Location");
        }
    }
}
