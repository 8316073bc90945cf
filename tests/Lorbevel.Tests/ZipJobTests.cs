/*
 * Round-trips a file through the zip manager, with and without a password, and checks that
 * extraction refuses an entry whose path climbs out of the target folder. Each test instance works
 * in its own temp folder, which the constructor creates and Dispose deletes along with its
 * contents.
 */
using System;
using System.IO;
using Lorbevel.Core;
using Xunit;

namespace Lorbevel.Tests
{
    /// <summary>
    /// The zip job as the ASP UI runs it: the library's container, its zip manager factory, files on disk.
    /// </summary>
    public class ZipJobTests : IClassFixture<JalvaToKit>, IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "lorbevel-zip-" + Guid.NewGuid().ToString("N"));

        private readonly JalvaToKit _kit;

        public ZipJobTests(JalvaToKit kit)
        {
            _kit = kit;
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("s3cret")]
        public void ZipListsAndUnzipsTheSameContent(string password)
        {
            var source = Path.Combine(_folder, "note.txt");
            File.WriteAllText(source, "line one\nline two, with ümlauts\n");
            // The archive goes into an "out" subfolder that does not exist yet, so Zip is expected
            // to create it.
            var archive = Path.Combine(_folder, "out", "note.zip");
            var target = Path.Combine(_folder, "unzipped");

            var zip = _kit.ZipManagerFactory.CreateZipManager();
            zip.Zip(archive, source, password, 6);

            // Listing uses the same password the archive was created with.
            Assert.Equal(new[] { "note.txt" }, zip.Files(archive, password));

            zip.Unzip(archive, null, target, password);

            // The text contains non-ASCII letters, and comparing raw bytes shows the content comes
            // through unzipping unchanged.
            Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(Path.Combine(target, "note.txt")));
        }

        [Fact]
        public void UnzipRefusesAnEntryThatLandsOutsideTheTargetFolder()
        {
            var archive = Path.Combine(_folder, "evil.zip");
            using (var evil = new Ionic.Zip.ZipFile())
            {
                // The archive is built directly with the zip library to plant an entry named
                // "../escaped.txt". Extracted as it stands, that entry would land beside the
                // target folder.
                evil.AddEntry("../escaped.txt", "outside");
                evil.Save(archive);
            }
            var target = Path.Combine(_folder, "unzipped");

            var zip = _kit.ZipManagerFactory.CreateZipManager();
            Assert.Equal(new[] { "../escaped.txt" }, zip.Files(archive, null));

            // Files lists the entry without complaint; only Unzip refuses it, with
            // InvalidDataException.
            Assert.Throws<InvalidDataException>(() => zip.Unzip(archive, null, target, null));

            Assert.False(File.Exists(Path.Combine(_folder, "escaped.txt")));
            // Neither the escaped file nor the target folder may exist afterwards, so the check
            // has to happen before anything is written.
            Assert.False(Directory.Exists(target));
        }
    }
}
