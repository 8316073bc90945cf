/*
 * Checks the settings manager that JalvaToKit's factory creates, against a database. One manager
 * writes two application-level settings under a fresh code, and a second manager reads them back
 * by code and by prefix. A bare SettingsCache reports a missing code through its
 * CacheEntryNotFound event. The kit is a class fixture, so both tests share one instance.
 */
using System;
using Lorbevel.Core;
using Xunit;
using Lorbevel.Settings;
using Lorbevel.Settings.Caching;

namespace Lorbevel.Tests
{
	/// <summary>The settings manager as the ASP UI calls it through JalvaToKit, on the database of .ci/run.</summary>
	public class SettingsManagerTests : IClassFixture<JalvaToKit>
	{
		private const string ConnectionString = "Data Source=127.0.0.1;Initial Catalog=backend;User ID=backend;Password=backend";
		private readonly JalvaToKit _kit;

		public SettingsManagerTests(JalvaToKit kit) { _kit = kit; }

		[Fact]
		public void SetsAndReadsBackByCodeAndPrefixAnApplicationSetting()
		{
			// Eight hex characters of a new GUID keep each run's codes apart from rows left by
			// earlier runs on the same database.
			var code = "LorbevelTest-" + Guid.NewGuid().ToString("N").Substring(0, 8);
			var writer = _kit.SettingsManagerFactory.CreateSettingsManager(ConnectionString);
			// The harmless mistake: no application code yet.
			Assert.Throws<InvalidOperationException>(() => writer.GetSetting(SettingLevel.Application, code));
			writer.AppCode = "agSP";
			writer.SetSetting(SettingLevel.Application, code + "-A", "one");
			writer.SetSetting(SettingLevel.Application, code + "-B", "two");

			// A second manager does the reading, so the values come back through a new instance
			// and not the writer's own.
			var reader = _kit.SettingsManagerFactory.CreateSettingsManager(ConnectionString);
			reader.AppCode = "agSP";
			Assert.Equal("one", reader.GetSetting(SettingLevel.Application, code + "-A"));
			Assert.Equal("two", reader.GetSettingsByPrefix(SettingLevel.Application, code)[code + "-B"]);
		}

		[Fact]
		public void ReadingACodeMissingFromACachedLevelRaisesCacheEntryNotFound()
		{
			var cache = new SettingsCache();
			string missing = null;
			cache.CacheEntryNotFound += (sender, e) => missing = e.SettingCode;
			Assert.Null(cache[SettingLevel.User]["Absent"]);
			Assert.Equal("Absent", missing);
		}
	}
}
