/*
 * Feeds SAML metadata to the SSO provider's ParseSSOSetting and checks which values it picks out.
 * Metadata that has no identity provider, or that is not well-formed XML, must be refused with
 * ArgumentException.
 */
using System;
using Lorbevel.Core;
using Xunit;

namespace Lorbevel.Tests
{
    /// <summary>
    /// The SSO settings form reading an identity provider's SAML metadata through the library.
    /// </summary>
    public class SsoMetadataTests : IClassFixture<JalvaToKit>
    {
        /// <summary>
        /// One EntityDescriptor sits inside an EntitiesDescriptor. Its identity provider has an
        /// encryption key listed first, then a signing key whose certificate text is split over
        /// indented lines, then one logout endpoint and two sign-on endpoints.
        /// </summary>
        private const string Metadata = @"<?xml version=""1.0""?>
<md:EntitiesDescriptor xmlns:md=""urn:oasis:names:tc:SAML:2.0:metadata"" xmlns:ds=""http://www.w3.org/2000/09/xmldsig#"">
  <md:EntityDescriptor entityID=""https://idp.example.test/saml"">
    <md:IDPSSODescriptor protocolSupportEnumeration=""urn:oasis:names:tc:SAML:2.0:protocol"">
      <md:KeyDescriptor use=""encryption""><ds:KeyInfo><ds:X509Data><ds:X509Certificate>RU5DUllQVA==</ds:X509Certificate></ds:X509Data></ds:KeyInfo></md:KeyDescriptor>
      <md:KeyDescriptor use=""signing""><ds:KeyInfo><ds:X509Data><ds:X509Certificate>
        U0lH
        TklORw==
      </ds:X509Certificate></ds:X509Data></ds:KeyInfo></md:KeyDescriptor>
      <md:SingleLogoutService Binding=""urn:oasis:names:tc:SAML:2.0:bindings:HTTP-POST"" Location=""https://idp.example.test/slo/post""/>
      <md:SingleSignOnService Binding=""urn:oasis:names:tc:SAML:2.0:bindings:HTTP-POST"" Location=""https://idp.example.test/sso/post""/>
      <md:SingleSignOnService Binding=""urn:oasis:names:tc:SAML:2.0:bindings:HTTP-Redirect"" Location=""https://idp.example.test/sso/redirect""/>
    </md:IDPSSODescriptor>
  </md:EntityDescriptor>
</md:EntitiesDescriptor>";

        private readonly JalvaToKit _kit;

        public SsoMetadataTests(JalvaToKit kit)
        {
            _kit = kit;
        }

        [Fact]
        public void MetadataFillsIssuerEndpointsAndSigningCertificate()
        {
            var setting = _kit.SSODataFactory.CreateProvider("LB").ParseSSOSetting(Metadata);

            Assert.Equal("https://idp.example.test/saml", setting.EntityId);
            // Of the two SingleSignOnService entries, the HTTP-Redirect one is expected, even
            // though the HTTP-POST entry comes first.
            Assert.Equal("https://idp.example.test/sso/redirect", setting.SingleSignOnUrl);
            // Only an HTTP-POST logout endpoint is given, so that is the one expected.
            Assert.Equal("https://idp.example.test/slo/post", setting.SingleLogoutUrl);
            // The certificate must come from the key marked for signing, not from the encryption
            // key listed first. Its line breaks and indentation are removed, so the two lines join
            // into one string.
            Assert.Equal("U0lHTklORw==", setting.X509Certificate);
        }

        /// <summary>
        /// The first case is valid XML that holds only a service provider descriptor; the second is
        /// cut off mid-tag. Both must surface as ArgumentException, so an XML parse error must not
        /// escape as some other exception type.
        /// </summary>
        [Theory]
        [InlineData("<md:EntityDescriptor xmlns:md=\"urn:oasis:names:tc:SAML:2.0:metadata\" entityID=\"sp\"><md:SPSSODescriptor/></md:EntityDescriptor>")]
        [InlineData("<md:EntityDescriptor")]
        public void MetadataWithoutAnIdentityProviderOrNotXmlIsRefused(string metadata)
        {
            var provider = _kit.SSODataFactory.CreateProvider("LB");
            Assert.Throws<ArgumentException>(() => provider.ParseSSOSetting(metadata));
        }
    }
}
