/*
 * Runs the installer window against a throwaway copy of a stub game folder and checks, through its
 * controls, how it sets the game path, shows the readme, and installs and removes the repaint in
 * two asset packs. xUnit builds a new instance per test, so each test gets its own copy from the
 * constructor and loses it in Dispose, while the root holding data\Class319.zip is found once per
 * process. Helpers open a window, look controls up by name, type into the path box and click
 * buttons. Assertions compare installed files with entries read from each pack's .ap archive and
 * from the data zip.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// Two windows driven on two threads crash Mono's WinForms.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Installer.Tests
{
    /// <summary>
    /// Drives the real window on a scratch copy of stubs/RailWorks, with the working directory at
    /// the project's root so that data\ is found.
    /// </summary>
    public class InstallerTests : IDisposable
    {
        /// <summary>
        /// Pack paths are relative to the game folder. Vehicles1 pairs with Pack1 and Vehicles2
        /// with Pack2; each is relative to its pack, and the same text prefixes entries inside that
        /// pack's archive and under _DLC1 or _DLC2 in the data zip.
        /// </summary>
        const string Pack1 = "Assets/RSC/Class319Pack01", Pack2 = "Assets/DTG/BedPanLine";
        const string Vehicles1 = "RailVehicles/Class319/Default", Vehicles2 = "RailVehicles/Electric/Class319/Default";
        static readonly string Root = FindRoot();
        static readonly string DataZip = Path.Combine(Root, "data", "Class319.zip");
        /// <summary>
        /// A random temp name per instance, so tests never share or reuse a game folder.
        /// </summary>
        readonly string game = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// The window under test; Open replaces it and Dispose closes the last one.
        /// </summary>
        SolnoTroInstaller form;

        static InstallerTests()
        {
            // Mono reads this once per process, at the first registry use: the tests' keys stay
            // out of the machine's own store.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        }

        public InstallerTests()
        {
            CopyDir(Path.Combine(Root, "stubs", "RailWorks"), game);
            // Reset on every test because the readme test moves the working directory to the game
            // copy.
            Directory.SetCurrentDirectory(Root);
        }

        public void Dispose()
        {
            form?.Dispose();
            // A recursive delete, so whatever an install or uninstall left behind goes with the
            // copy.
            Directory.Delete(game, true);
        }

        /// <summary>
        /// Climbs from the test binaries' folder through its parents until one holds
        /// data/Class319.zip, e.g. from bin/Debug up to the project root.
        /// </summary>
        static string FindRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "data", "Class319.zip"))) dir = dir.Parent;
            return dir.FullName;
        }

        /// <summary>
        /// Files first, then each subfolder recursively. File.Copy throws on an existing target, so
        /// `to` must be a fresh folder.
        /// </summary>
        static void CopyDir(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (var dir in Directory.GetDirectories(from)) CopyDir(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        /// <summary>
        /// Reads one archive entry as text; names use the forward slashes stored in the zip. The
        /// stub files are compared by text.
        /// </summary>
        static string Entry(string zip, string name)
        {
            using (var archive = ZipFile.OpenRead(zip))
            using (var reader = new StreamReader(archive.GetEntry(name).Open())) return reader.ReadToEnd();
        }

        /// <summary>
        /// The pack's AP input mapper; whether it exists decides which DTSO.bin variant the install
        /// test expects.
        /// </summary>
        string InputMapper => Path.Combine(game, Pack1, "RailVehicles/Class319/AP/InputMappers/c319_ns.bin");

        /// <summary>
        /// Makes an empty file and any missing parent folders, overwriting a file already there.
        /// </summary>
        static void Touch(string file)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "");
        }

        /// <summary>
        /// Closes the previous window first, so the browse test's "any open form but this one" can
        /// only find the folder dialog.
        /// </summary>
        void Open()
        {
            form?.Dispose();
            form = new SolnoTroInstaller();
            form.Show();
        }

        /// <summary>
        /// Searches the whole control tree. Single throws on no match or on several, so a wrong
        /// name fails the test.
        /// </summary>
        T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Setting Text fires the box's change handling, which the tests expect to update
        /// installBtn and the status text.
        /// </summary>
        void Type(string path) => Find<TextBox>("DTGPathBox").Text = path;

        void Press(string button) => Find<Button>(button).PerformClick();

        string Status => Find<TextBox>("statusBox").Text;

        /// <summary>
        /// Models and the cab texture must match the pack archive's Engine copies; the body texture
        /// must come from the data zip's _common. Every file under the dlc's Preload folder must
        /// appear flat in the pack's Preload, with folder entries (empty Name) skipped. Install
        /// leftovers, including the Blueprints.pak the install test creates, must be gone.
        /// </summary>
        void AssertInstalled(string pack, string vehicles, string archive, string dlc)
        {
            string root = Path.Combine(game, pack), white = Path.Combine(root, vehicles, "EngineWhite");
            foreach (var file in new[] { "Class319_DTSO.GeoPcDx", "Class319_MSO.GeoPcDx", "Class319_TSOL.GeoPcDx", "Textures/Class319_Cab.TgPcDx" })
                Assert.Equal(Entry(Path.Combine(root, archive), vehicles + "/Engine/" + file), File.ReadAllText(Path.Combine(white, file)));
            Assert.Equal(Entry(DataZip, "_common/EngineWhite/Textures/Class319_Body.TgPcDx"), File.ReadAllText(Path.Combine(white, "Textures/Class319_Body.TgPcDx")));
            using (var data = ZipFile.OpenRead(DataZip))
                foreach (var preset in data.Entries.Where(e => e.FullName.StartsWith(dlc + "/Preload/") && e.Name != ""))
                    Assert.True(File.Exists(Path.Combine(root, "Preload", preset.Name)), preset.Name);
            foreach (var left in new[] { "_Temp", "_DLC1", "_DLC2", "_common", "Blueprints.pak" })
                Assert.False(File.Exists(Path.Combine(root, left)) || Directory.Exists(Path.Combine(root, left)), left);
        }

        /// <summary>
        /// The pack folder must hold exactly its .ap archive and nothing else.
        /// </summary>
        void AssertArchiveOnly(string pack, string archive) =>
            Assert.Equal(new[] { Path.Combine(game, pack, archive) }, Directory.GetFileSystemEntries(Path.Combine(game, pack)));

        [Fact]
        public void PathBoxEnablesInstallOnlyWhileAPathIsTyped()
        {
            Open();
            Type(game);
            Assert.True(Find<Button>("installBtn").Enabled);
            Assert.Equal("The Train Simulator path has been set", Status);

            Type("");
            Assert.False(Find<Button>("installBtn").Enabled);
            Assert.Equal("Train Simulator cannot be found in the system", Status);
        }

        [Fact]
        public void BrowseFillsThePathBoxWithThePickedFolderAndCancelKeepsIt()
        {
            Open();
            Type(game);
            // Picks the Personal folder in the dialog, then presses the given button.
            void Answer(string button)
            {
                // Press blocks while the dialog is modal, so this UI-thread timer ticks inside the
                // dialog's message loop. It returns early until the dialog exists, then stops
                // before clicking so that no later tick answers again.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                    if (dialog == null) return;
                    timer.Stop();
                    var controls = dialog.Controls.Cast<Control>().ToList();
                    var tree = controls.OfType<TreeView>().Single();
                    // The Personal node sits under the tree's first root; picking it should yield
                    // the Personal special folder.
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Personal");
                    controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
                };
                timer.Start();
                Press("browseBtn");
            }

            Answer("Cancel");
            Assert.Equal(game, Find<TextBox>("DTGPathBox").Text);

            Answer("OK");
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Find<TextBox>("DTGPathBox").Text);
            Assert.Equal("The Train Simulator path has been set", Status);
            Assert.True(Find<Button>("installBtn").Enabled);
        }

        [Fact]
        public void ReadmeButtonShowsAndHidesTheReadmeAndIsHiddenWithoutOne()
        {
            Open();
            var box = Find<RichTextBox>("ReadmeBox");
            Assert.True(Find<Button>("readmeBtn").Visible);
            Assert.Equal(File.ReadAllText(Path.Combine(Root, "data", "readme.txt")).Trim(), box.Text.Trim());
            Press("readmeBtn");
            Assert.True(box.Visible);
            Press("readmeBtn");
            Assert.False(box.Visible);

            // With the game copy as the working directory, the window finds no data\readme.txt and
            // is expected to hide the readme button.
            Directory.SetCurrentDirectory(game);
            Open();
            Assert.False(Find<Button>("readmeBtn").Visible);
        }

        [Fact]
        public void InstallPathFromTheRegistryIsShownAtStart()
        {
            // Under Mono this lands in the temp store set by the static constructor. The finally
            // removes the whole railsimulator.com key, so later windows start without a registry
            // path even if Open throws.
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\WOW6432Node\railsimulator.com\railworks"))
                key.SetValue("install_path", game);
            try { Open(); }
            finally { Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\WOW6432Node\railsimulator.com"); }

            Assert.Equal(game, Find<TextBox>("DTGPathBox").Text);
            Assert.True(Find<Button>("installBtn").Enabled);
        }

        [Theory]
        [InlineData(false, "EngineWhiteNoAP")]
        [InlineData(true, "EngineWhiteAP")]
        public void InstallAddsTheRepaintToBothPacks(bool apMapper, string variant)
        {
            // With the input mapper present, the expected DTSO.bin comes from the EngineWhiteAP
            // folder; without it, from EngineWhiteNoAP.
            if (apMapper) Touch(InputMapper);
            Touch(Path.Combine(game, Pack1, "Blueprints.pak"));
            Touch(Path.Combine(game, Pack2, "Blueprints.pak"));
            Open();
            Type(game);
            Press("installBtn");

            Assert.Equal("The repaint has been installed successfully", Status);
            AssertInstalled(Pack1, Vehicles1, "Class319Pack01Assets.ap", "_DLC1");
            AssertInstalled(Pack2, Vehicles2, "BedPanLineAssets.ap", "_DLC2");
            Assert.Equal(Entry(DataZip, "_DLC1/" + Vehicles1 + "/" + variant + "/Class319_DTSO.bin"),
                File.ReadAllText(Path.Combine(game, Pack1, Vehicles1, "EngineWhite/Class319_DTSO.bin")));
            // EngineWhite is the only folder under the vehicle path, so neither variant folder
            // from the data zip is left behind.
            Assert.Equal(new[] { "EngineWhite" }, Directory.GetDirectories(Path.Combine(game, Pack1, Vehicles1)).Select(Path.GetFileName));
            Assert.True(Find<Button>("uninstBtn").Visible);
            Assert.False(Find<Button>("installBtn").Visible);
        }

        [Fact]
        public void InstallWithOnePackLeavesTheOtherAlone()
        {
            // Pack1 is removed entirely. Pack2's folder entries are then deleted, so the install
            // must work from file entries alone. ToList is needed because deleting entries while
            // enumerating Entries would change the collection being walked.
            Directory.Delete(Path.Combine(game, "Assets/RSC"), true);
            // An archive need not list its folders.
            using (var archive = ZipFile.Open(Path.Combine(game, Pack2, "BedPanLineAssets.ap"), ZipArchiveMode.Update))
                foreach (var folder in archive.Entries.Where(e => e.Name == "").ToList()) folder.Delete();
            Open();
            Type(game);
            Press("installBtn");

            AssertInstalled(Pack2, Vehicles2, "BedPanLineAssets.ap", "_DLC2");
            Assert.False(Directory.Exists(Path.Combine(game, "Assets/RSC")));
            Assert.True(Find<Button>("uninstBtn").Visible);
        }

        [Fact]
        public void UninstallInANewWindowRestoresBothPacks()
        {
            Open();
            Type(game);
            Press("installBtn");
            // A fresh window with no memory of the install; the visible uninstall button shows it
            // detects the install from disk.
            Open();
            Type(game);
            Assert.True(Find<Button>("uninstBtn").Visible);
            Press("uninstBtn");

            Assert.Equal("The uninstall process has been completed successfully", Status);
            AssertArchiveOnly(Pack1, "Class319Pack01Assets.ap");
            AssertArchiveOnly(Pack2, "BedPanLineAssets.ap");
            Assert.True(Find<Button>("installBtn").Visible);
            Assert.True(Find<Button>("installBtn").Enabled);
        }

        [Fact]
        public void UninstallKeepsThePacksOwnFiles()
        {
            // This preset exists before the install, so uninstall must remove only the presets it
            // added. Pack1's Preload held only added presets, so it goes entirely.
            string preset = Path.Combine(game, Pack2, "Preload/Class319 Trainset (Blue).bin");
            Touch(InputMapper);
            Touch(preset);
            Open();
            Type(game);
            Press("installBtn");
            Press("uninstBtn");

            Assert.True(File.Exists(InputMapper));
            Assert.Equal(new[] { preset }, Directory.GetFiles(Path.Combine(game, Pack2, "Preload")));
            Assert.False(Directory.Exists(Path.Combine(game, Pack1, Vehicles1, "EngineWhite")));
            Assert.False(Directory.Exists(Path.Combine(game, Pack1, "Preload")));
        }
    }
}
