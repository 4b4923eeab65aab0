/*
 * Tests the designer's binary formats and update building: FileFolderInfo records read back from a
 * stream, version strings compared and incremented, file names ordered, assembly runtimes
 * detected, and UpdateBuilder writing the update zip and the server file. Each instance gets its
 * own temp folder, created in the constructor and deleted with its contents in Dispose. The build
 * tests share one flow: MakeBuilder fills in one update's details and output paths and puts the
 * engine into a non-public property by reflection. Run then starts the build on a worker thread
 * and pumps Windows Forms messages until a report flagged done arrives. Each report is kept as an
 * array of progress, done flag, status text and exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using norleVo.Common;
using norleVo.Designer;
using Xunit;

public class FormatsTests : IDisposable
{
    /// <summary>
    /// The "N" format gives 32 hex digits with no hyphens, so every instance works in a folder of
    /// its own.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "fmt" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// MakeBuilder adds a 1.0 VersionChoice to this engine, and the server-file test reads that
    /// choice back after the build.
    /// </summary>
    readonly UpdateEngine engine = new UpdateEngine { NewVersion = "1.1" };

    public FormatsTests() { Directory.CreateDirectory(dir); }

    /// <summary>
    /// The recursive delete also removes every file the builders wrote under out\.
    /// </summary>
    public void Dispose() { Directory.Delete(dir, true); }

    [Fact]
    public void FileFolderInfo_and_shortcut_round_trip_skipping_unknown_tags()
    {
        var ms = new MemoryStream();
        var file = new FileFolderInfo("app.exe", FileFolderType.File)
        {
            CompletePath = @"C:\src\app.exe", ExecuteFile = true, ExecuteBefore = true,
            WaitForExecution = false, CommandLineSwitch = "/s", IsSelected = true
        };
        // The file record comes first, and the bytes written after it must be skipped when it is
        // read back.
        file.SaveToStream(ms);
        WriteFiles.WriteString(ms, 120, "C: a field from a newer version"); // C is the name tag if misread
        ms.WriteByte(150); // a bare marker from a newer version
        ms.WriteByte(154);
        var link = new FileFolderInfo("app.lnk", FileFolderType.File)
        {
            ShortcutInfo = new ShortcutInfo { Path = @"%basedir%\app.exe", WorkingDirectory = "%basedir%", Description = "App", WindowStyle = WindowStyle.Maximized }
        };
        link.SaveToStream(ms);
        ms.WriteByte(154);
        // Rewinds the stream, because the reads below start at the position the writes left.
        ms.Position = 0;

        // Both records come from one stream, so the second load starts where the first stopped.
        // The first load must therefore consume the extra bytes written between the records.
        FileFolderInfo a = FileFolderInfo.LoadFromStream(ms), b = FileFolderInfo.LoadFromStream(ms);

        // Ending exactly at Length shows the second load also consumed the byte written after the
        // link record.
        Assert.Equal(ms.Length, ms.Position);
        // A file saved without shortcut data comes back with a null ShortcutInfo.
        Assert.Equal(new object[] { FileFolderType.File, "app.exe", @"C:\src\app.exe", true, true, false, "/s", true, null },
            new object[] { a.Type, a.Name, a.CompletePath, a.ExecuteFile, a.ExecuteBefore, a.WaitForExecution, a.CommandLineSwitch, a.IsSelected, a.ShortcutInfo });
        Assert.Equal("app.lnk", b.Name);
        // The link never had a CompletePath, and the round trip keeps it null.
        Assert.Null(b.CompletePath);
        Assert.Equal(new object[] { @"%basedir%\app.exe", "%basedir%", "App", WindowStyle.Maximized },
            new object[] { b.ShortcutInfo.Path, b.ShortcutInfo.WorkingDirectory, b.ShortcutInfo.Description, b.ShortcutInfo.WindowStyle });
    }

    [Fact]
    public void FileFolderInfo_reads_the_old_name_typed_tag()
    {
        var ms = new MemoryStream();
        // The record is written by hand with raw tags, not by SaveToStream, so the reader is
        // tested against bytes it did not write itself.
        WriteFiles.WriteString(ms, 66, "folder");
        WriteFiles.WriteString(ms, 67, "docs");
        ms.WriteByte(155);
        ms.Position = 0;

        FileFolderInfo info = FileFolderInfo.LoadFromStream(ms);

        // The type comes from the tagged string "folder", not from a FileFolderType value.
        Assert.Equal(FileFolderType.Folder, info.Type);
        Assert.Equal("docs", info.Name);
    }

    /// <summary>
    /// The cases show a missing trailing part counting as equal and numeric parts comparing by
    /// value, so 9 &lt; 10. They also show "1.0b" &lt; "1.0C", which an ordinal compare would
    /// reverse, since 'C' has a lower character code than 'b'.
    /// </summary>
    [Theory]
    [InlineData("1.0", "1.0.0", 0)]
    [InlineData("1.9", "1.10", -1)]
    [InlineData("1.0b", "1.0C", -1)]
    public void VersionCompare_compares_dotted_parts(string v1, string v2, int expected)
    {
        Assert.Equal(expected, UpdateEngine.VersionCompare(v1, v2));
    }

    [Theory]
    [InlineData("1.0.9", "1.0.10")]
    [InlineData("1.0 beta", "1.0 beta.1")]
    public void VerisonPlusPlus_gives_a_greater_version(string version, string expected)
    {
        // Increments the last number ("9" becomes "10"), or adds ".1" when the version ends in
        // text.
        Assert.Equal(expected, UpdateEngine.VerisonPlusPlus(version));
        // The result must also compare greater through VersionCompare, so the two methods have to
        // agree.
        Assert.Equal(1, UpdateEngine.VersionCompare(expected, version));
    }

    [Fact]
    public void FilenameComparer_ignores_case_and_orders_numbers_by_value()
    {
        // Names that differ only in case compare as equal.
        Assert.Equal(0, FilenameComparer.Compare("Read Me.txt", "read me.TXT"));
        // Digit runs compare by value, 2 < 10, where plain text would put "file10" first.
        Assert.True(FilenameComparer.Compare("file2.txt", "file10.txt") < 0);
        // Equal values with different leading zeros still differ, so "file01" and "file1" can both
        // exist.
        Assert.NotEqual(0, FilenameComparer.Compare("file01", "file1"));
    }

    [Fact]
    public void IsCLR2Assembly_reads_the_metadata_runtime_version()
    {
        // Mono's .NET 2.0 reference assemblies (mono-devel) sit beside its 4.5 folder.
        string clr2 = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "..", "2.0-api", "System.dll");

        // The path is built from the running corlib's folder, so this needs the Mono layout
        // described above.
        Assert.True(AssemblyParser.IsCLR2Assembly(clr2));
        // The test assembly targets a later runtime, so it must not be detected as CLR2.
        Assert.False(AssemblyParser.IsCLR2Assembly(typeof(FormatsTests).Assembly.Location));
    }

    // DeltaEncode hands these paths to native code, which doesn't map backslashes.
    string P(string name) => Path.Combine(dir, name.Replace('\\', Path.DirectorySeparatorChar));

    /// <summary>
    /// Creates the parent folders first, since names like "old\app.dat" point into subfolders that
    /// may not exist yet.
    /// </summary>
    string MakeFile(string name, string text)
    {
        string path = P(name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    /// <summary>
    /// The progress callback appends every report to the list that Run polls. All outputs go under
    /// out\ in the test folder.
    /// </summary>
    UpdateBuilder MakeBuilder(Form form, List<object[]> reports, UpdateDetails details)
    {
        var builder = new UpdateBuilder(form, new Action<int, bool, string, Exception>((p, done, s, e) => reports.Add(new object[] { p, done, s, e })))
        {
            UpdatesDetails = new[] { details },
            UpdatesFilenames = new[] { P(@"out\update.wyu") },
            ServerFilename = P(@"out\server.wys"),
            DeltaCompressionEnabled = true
        };
        // One choice is added per call. Each test calls MakeBuilder once, so VersionChoices[0] is
        // this build's choice.
        engine.VersionChoices.Add(new VersionChoice { Version = "1.0" });
        // ServerUpdateInfo is non-public, so it is set by reflection. The builder then fills in
        // and writes this engine, which the assertions read back.
        typeof(UpdateBuilder).GetProperty("ServerUpdateInfo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(builder, engine);
        return builder;
    }

    // Runs the builder on a worker thread and pumps the form's messages until it reports done.
    static object[] Run(List<object[]> reports, UpdateBuilder builder)
    {
        // The build runs off the test thread so that this thread stays free to pump messages.
        new Thread(builder.RunCreateUpdateFiles).Start();
        DateTime end = DateTime.Now.AddSeconds(30);
        // Stops after 30 seconds even if no report is done. The last report is returned either
        // way, and it throws if none arrived.
        while (!reports.Any(r => (bool)r[1]) && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return reports.Last();
    }

    [Fact]
    public void RunCreateUpdateFiles_builds_the_update_zip_with_a_patch_and_the_server_file()
    {
        var details = new UpdateDetails();
        // Both versions share a 5000-character prefix and differ only at the end, so the changed
        // file can be turned into a delta patch.
        string oldApp = MakeFile(@"old\app.dat", new string('a', 5000) + "old");
        details.UpdateFiles.Add(new UpdateFile { Filename = MakeFile(@"new\app.dat", new string('a', 5000) + "new"), RelativePath = @"base\app.dat", DeltaPatchRelativePath = oldApp });
        // Old and new contents are identical, so this file should be left out of the update.
        details.UpdateFiles.Add(new UpdateFile { Filename = MakeFile(@"new\same.txt", "same"), RelativePath = @"base\same.txt", DeltaPatchRelativePath = MakeFile(@"old\same.txt", "same") });
        // With no DeltaPatchRelativePath, the file is packed as it is.
        details.UpdateFiles.Add(new UpdateFile { Filename = MakeFile(@"new\readme.txt", "hi"), RelativePath = @"coma\readme.txt" });
        details.RegistryModifications.Add(new RegChange { RegBasekey = RegBasekeys.HKEY_LOCAL_MACHINE, SubKey = @"SOFTWARE\App", ValueName = "Path", RegValueKind = RegistryValueKind.String, ValueData = "secret" });
        // For a binary value, ValueData holds a file path. The assertions below expect that file's
        // bytes in the update.
        details.RegistryModifications.Add(new RegChange { RegBasekey = RegBasekeys.HKEY_LOCAL_MACHINE, SubKey = @"SOFTWARE\App", ValueName = "Bin", RegValueKind = RegistryValueKind.Binary, ValueData = MakeFile("value.bin", "BINARYDATA") });
        var reports = new List<object[]>();
        List<string> entries;
        byte[] udt;

        using (var form = new Form())
        {
            // Reading Handle forces the window handle to be created before the builder is given
            // the form.
            Assert.NotEqual(IntPtr.Zero, form.Handle);
            UpdateBuilder builder = MakeBuilder(form, reports, details);
            object[] last = Run(reports, builder);
            Assert.Null(last[3]);
            Assert.Equal("Update & server files built successfully", last[2]);

            using (var zip = new ZipFile(builder.UpdatesFilenames[0]))
            {
                entries = zip.Cast<ZipEntry>().Select(e => e.Name.Replace('/', '\\')).ToList();
                var ms = new MemoryStream();
                // Copies the details entry into memory while the zip is still open.
                zip.GetInputStream(zip.GetEntry("updtdetails.udt")).CopyTo(ms);
                udt = ms.ToArray();
            }

            // the unchanged file is dropped, the changed one is packed as the xdelta3 patch it becomes
            Assert.Equal(new[] { @"patches\0", @"coma\readme.txt", "updtdetails.udt" }, entries);
            // The builder rewrites DeltaPatchRelativePath to the patch's entry name inside the
            // zip.
            Assert.Equal(@"patches\0", details.UpdateFiles[0].DeltaPatchRelativePath);
            // The update details start with a 7-byte ASCII header.
            Assert.Equal("IUUDFV2", Encoding.UTF8.GetString(udt, 0, 7));
            Assert.Equal(255, udt[udt.Length - 1]);
            Assert.Contains(@"coma\readme.txt", Encoding.UTF8.GetString(udt));
            Assert.Contains(@"patches\0", Encoding.UTF8.GetString(udt));

            byte[] server = File.ReadAllBytes(builder.ServerFilename);
            Assert.Equal("IUSDFV2", Encoding.UTF8.GetString(server, 0, 7));
            Assert.Contains("1.1", Encoding.UTF8.GetString(server));
            Assert.Contains("1.0", Encoding.UTF8.GetString(server));
            VersionChoice choice = engine.VersionChoices[0];
            // FileSize and Adler32 describe the finished update file, so they can only be set
            // after the zip is closed.
            Assert.Equal(new FileInfo(builder.UpdatesFilenames[0]).Length, choice.FileSize);
            var adler = new Adler32();
            adler.Update(File.ReadAllBytes(builder.UpdatesFilenames[0]));
            Assert.Equal(adler.Value, choice.Adler32);
            // The assertion expects both flags, one for each of the two install folders used
            // above.
            Assert.Equal(InstallingTo.BaseDir | InstallingTo.CommonAppData, choice.InstallingTo);
            Assert.Equal(new[] { "a=b" }, choice.RegChanges.Select(r => r.ValueName + "=" + r.ValueData));
        }

        // the registry value itself stays out of the server file, but goes into the update
        Assert.DoesNotContain("secret", Encoding.UTF8.GetString(File.ReadAllBytes(P(@"out\server.wys"))));
        Assert.Contains("secret", Encoding.UTF8.GetString(udt));
        Assert.Contains("BINARYDATA", Encoding.UTF8.GetString(udt)); // a binary value goes in as its file's bytes
    }

    [Fact]
    public void A_cancelled_build_leaves_no_files()
    {
        var details = new UpdateDetails();
        details.UpdateFiles.Add(new UpdateFile { Filename = MakeFile(@"new\readme.txt", "hi"), RelativePath = @"base\readme.txt" });
        // Outputs from an earlier build are already there, so the test also checks that a
        // cancelled run removes them.
        string update = MakeFile(@"out\update.wyu", "from an earlier build"), server = MakeFile(@"out\server.wys", "earlier");
        var reports = new List<object[]>();

        using (var form = new Form())
        {
            Assert.NotEqual(IntPtr.Zero, form.Handle);
            UpdateBuilder builder = MakeBuilder(form, reports, details);
            // Cancels before the worker thread starts. The build must check for cancellation and
            // clean up without writing outputs.
            builder.Cancel();
            // The last report is not checked. Only the files left on disk matter here.
            Run(reports, builder);
        }

        Assert.False(File.Exists(update));
        Assert.False(File.Exists(server));
    }

    [Fact]
    public void A_failed_build_reports_the_error_and_deletes_its_files()
    {
        var details = new UpdateDetails();
        // This file is never created, so reading it fails during the build.
        details.UpdateFiles.Add(new UpdateFile { Filename = Path.Combine(dir, "missing.txt"), RelativePath = @"base\missing.txt" });
        var reports = new List<object[]>();
        object[] last;

        using (var form = new Form())
        {
            Assert.NotEqual(IntPtr.Zero, form.Handle);
            last = Run(reports, MakeBuilder(form, reports, details));
        }

        // The reported exception names the update by its file name, not its full path.
        Assert.Equal("Error building the update file \"update.wyu\"", ((Exception)last[3]).Message);
        Assert.False(File.Exists(P(@"out\update.wyu")));
    }
}
