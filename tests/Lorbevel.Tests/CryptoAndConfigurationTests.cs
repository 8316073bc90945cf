using System;
using Lorbevel.Core;
using Xunit;

namespace Lorbevel.Tests
{
	/// <summary>The crypto library and the configuration manager as the ASP UI calls them through JalvaToKit.</summary>
	public class CryptoAndConfigurationTests : IClassFixture<JalvaToKit>
	{
		private readonly JalvaToKit _kit;

		public CryptoAndConfigurationTests(JalvaToKit kit) { _kit = kit; }

		[Fact]
		public void SignsWithAGeneratedKeyAndVerifiesWithItsPublicKey()
		{
			var sign = _kit.CryptoLibraryFactory.CreateSignLibrary();
			var key = sign.GenerateKeys();
			var signature = sign.Sign(key, "licence of 5 users");
			Assert.True(sign.VerifySign(sign.GetPublicKey(key), "licence of 5 users", signature));
			Assert.False(sign.VerifySign(sign.GetPublicKey(key), "licence of 50 users", signature));
		}

		[Fact]
		public void ConfigurationManagerReadsWritesAndMissesRegistryValues()
		{
			var configuration = _kit.ConfigurationManagerFactory.CreateConfigurationManager();
			// An application code of its own: its values fall back on "Server Information".
			Assert.Equal("/var/lib/backend/files", configuration.GetValue("agLorbevelTest", "FEDir"));
			var key = "LorbevelTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
			Assert.False(configuration.TryGetValue("agLorbevelTest", key, out _));
			configuration.SetValue("agLorbevelTest", key, "on");
			Assert.True(configuration.TryGetValue("agLorbevelTest", key, out var value));
			Assert.Equal("on", value);
		}
	}
}
