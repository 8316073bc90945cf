/*
 * Exercises writing, overwriting and removing application-level settings, and checks the results
 * through separate manager instances made by the shared kit fixture. Every run uses its own random
 * code prefix, so its rows never collide with other runs, and the test deletes them by that prefix
 * at the end.
 */
using System;
using Lorbevel.Core;
using Xunit;
using Lorbevel.Settings;

namespace Lorbevel.Tests
{
	/// <summary>Changing and removing settings through the settings manager, on the database of .ci/run.</summary>
	public class SettingsChangeTests : IClassFixture<JalvaToKit>
	{
		private const string ConnectionString = "Data Source=127.0.0.1;Initial Catalog=backend;User ID=backend;Password=backend";
		private readonly JalvaToKit _kit;

		public SettingsChangeTests(JalvaToKit kit) { _kit = kit; }

		[Fact]
		public void UpdatesAndRemovesApplicationSettings()
		{
			// The code is "LorbevelChange-" plus the first 8 hex digits of a GUID. The -A, -B and
			// -C suffixes make three keys that share that prefix.
			var code = "LorbevelChange-" + Guid.NewGuid().ToString("N").Substring(0, 8);
			var writer = _kit.SettingsManagerFactory.CreateSettingsManager(ConnectionString);
			writer.AppCode = "agSP";
			writer.SetSetting(SettingLevel.Application, code + "-A", "one");
			writer.SetSetting(SettingLevel.Application, code + "-B", "two");
			writer.SetSetting(SettingLevel.Application, code + "-C", "three");
			// Writing -A a second time checks that setting an existing code replaces its value
			// rather than adding a second row.
			writer.SetSetting(SettingLevel.Application, code + "-A", "uno");
			writer.RemoveSetting(SettingLevel.Application, code + "-B");
			// The harmless mistake: no code to remove.
			Assert.Throws<ArgumentNullException>(() => writer.RemoveSetting(SettingLevel.Application, null));

			// A fresh manager does the reading, so the values must come back from the database and
			// not from state held by the writer.
			var reader = _kit.SettingsManagerFactory.CreateSettingsManager(ConnectionString);
			reader.AppCode = "agSP";
			var found = reader.GetSettingsByPrefix(SettingLevel.Application, code);
			Assert.Equal("uno", found[code + "-A"]);
			Assert.Equal("", reader.GetSetting(SettingLevel.Application, code + "-B"));
			Assert.Equal("three", found[code + "-C"]);

			// Removal by prefix goes through the writer, and a third manager confirms that nothing
			// under the prefix is left. This step also clears the test's rows.
			writer.RemoveSettingsByPrefix(SettingLevel.Application, code);
			var later = _kit.SettingsManagerFactory.CreateSettingsManager(ConnectionString);
			later.AppCode = "agSP";
			Assert.Empty(later.GetSettingsByPrefix(SettingLevel.Application, code));
		}
	}
}
