/*
 * Installs and removes a white repaint of the Class 319 for Train Simulator from a single WinForms
 * form. The game folder comes from the registry or the folder box, and every path is built by
 * appending fixed DLC-relative strings to it. Install copies stock textures and models out of each
 * present DLC's .ap archive into an EngineWhite folder, then overlays content from
 * data\Class319.zip; uninstall deletes those folders and preload files. ButtonActivator uses the
 * presence of EngineWhite\Class319_DTSO.GeoPcDx to choose which of the Install and Uninstall
 * buttons to show, and it runs after path changes, installs and uninstalls.
 */
using System;
using System.Windows.Forms;
using System.IO.Compression;
using System.IO;
using Microsoft.Win32;

namespace Installer
{
    public partial class SolnoTroInstaller : Form
    {
        private TextBox DTGPathBox;
        private Button browseBtn;
        private Button installBtn;
        private TextBox statusBox;
        private Button uninstBtn;

        //Main data
        private string DTGPath = "";
        /// <summary>
        /// These relative paths begin with a backslash and are joined to DTGPath by plain
        /// concatenation, e.g. "C:\RW" + this gives C:\RW\Assets\RSC\Class319Pack01.
        /// </summary>
        private string DLCPath = @"\Assets\RSC\Class319Pack01";
        /// <summary>
        /// The presence of this archive marks the first DLC as installed; it is also opened as a
        /// zip to pull out the stock RailVehicles files.
        /// </summary>
        private string requiredDLC = @"\Class319Pack01Assets.ap";
        private string DLC2Path = @"\Assets\DTG\BedPanLine";
        private string requiredDLC2 = @"\BedPanLineAssets.ap";
        private RichTextBox ReadmeBox;
        private Button readmeBtn;
        /// <summary>
        /// Captured once at construction from the working directory, not the executable's folder,
        /// so data\readme.txt and data\Class319.zip are looked up relative to where the process was
        /// started.
        /// </summary>
        private string installerPath = Directory.GetCurrentDirectory();
        /// <summary>
        /// Whether the readme panel is open; the Readme button toggles it, and ReadmeActivator
        /// reads it when the readme loads.
        /// </summary>
        private Boolean showTxtFile = false;
        private CheckBox replaceMe;
        /// <summary>
        /// Starts true and is inverted on every CheckedChanged event rather than read from the
        /// checkbox's Checked state.
        /// </summary>
        private bool replaceMeFlag = true;
        //End

        public SolnoTroInstaller()
        {
            InitializeComponent();

            // ReadRegistry runs while DTGPath is still empty, so any ButtonActivator call it makes
            // sees no path and leaves Install disabled.
            DTGPath = ReadRegistry();
            // Assigning a non-empty path raises TextChanged, which stores it again and runs
            // ButtonActivator against the real path; an empty result raises nothing, since the box
            // starts empty.
            DTGPathBox.Text = DTGPath;

            ReadmeActivator();
        }

        //Read the registry
        public string ReadRegistry()
        {
            // Reads the 32-bit registry view under WOW6432Node; a missing key gives null and takes
            // the else branch.
            RegistryKey railworksKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\railsimulator.com\railworks");
            try
            {
                if (railworksKey != null)
                {
                    // If install_path is absent, GetValue returns null and ToString throws into
                    // the catch below, which reports the error and returns an empty path.
                    string DTG = railworksKey.GetValue("install_path").ToString();
                    UpdateStatus("The Train Simulator path has been set");
                    return DTG;
                }
                else
                {
                    UpdateStatus("Train Simulator cannot be found in the system");
                    ButtonActivator();
                    return "";
                }
            }
            catch (Exception ex)
            {
                UpdateStatus("Train Simulator cannot be found in the system");
                ButtonActivator();
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
                return "";
            }
            finally { railworksKey?.Dispose(); }
        }

        #region Checkbox Actions
        /// <summary>
        /// Each change flips the flag and reports the new choice in the status box.
        /// </summary>
        private void replaceMe_CheckedChanged(object sender, EventArgs e)
        {
            if (replaceMeFlag == true)
            {
                replaceMeFlag = false;
                UpdateStatus("Don't replace original files");
            }
            else
            {
                replaceMeFlag = true;
                UpdateStatus("Replace original files");
            }
        }
        #endregion Checkbox Actions
        #region File Actions
        /// <summary>
        /// Recursively copies a folder tree, creating destination folders as needed and overwriting
        /// same-named files; files already at the destination but absent from the source are kept.
        /// A missing source throws DirectoryNotFoundException, which the install handler does not
        /// catch.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
            }

            // Subfolders are listed before the destination is created, so a destination inside the
            // source is not itself copied.
            DirectoryInfo[] dirs = dir.GetDirectories();
            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
                
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, true);
            }
            
            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    // copySubDirs is passed down unchanged, so false copies only the top folder's
                    // files.
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// Throws FileNotFoundException naming the missing path instead of letting File.Copy fail;
        /// with overwrite true, an existing target is replaced.
        /// </summary>
        private static void FileCopy(string sourceFileName, string destFileName, bool overwrite)
        {
            if (!File.Exists(sourceFileName))
            {
                throw new FileNotFoundException("Source file does not exist or could not be found: " + sourceFileName);
            }

            File.Copy(sourceFileName, destFileName, overwrite);
        }

        /// <summary>
        /// The dialog result is ignored: on cancel, SelectedPath still holds the preset DTGPath, so
        /// the current path comes back unchanged.
        /// </summary>
        public string SetDTGPath()
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.RootFolder = Environment.SpecialFolder.MyComputer;
            fbd.SelectedPath = DTGPath;

            fbd.ShowDialog();

            return fbd.SelectedPath;
        }

        #endregion File Actions
        #region Activation - Helpers
        /// <summary>
        /// Refresh repaints at once; install and uninstall run on the UI thread without pumping
        /// messages, so without it only the last status would appear.
        /// </summary>
        private void UpdateStatus(string stat)
        {
            statusBox.Text = stat;
            statusBox.Refresh(); 
        }

        /// <summary>
        /// Shows the Readme button and loads the text only when data\readme.txt exists under
        /// installerPath; the panel keeps its open or closed state from showTxtFile.
        /// </summary>
        void ReadmeActivator()
        {
            if (System.IO.File.Exists(installerPath + @"\data\readme.txt"))
            {
                readmeBtn.Visible = true;
                loadReadme();

                if (showTxtFile) ReadmeBox.Visible = true;
                else ReadmeBox.Visible = false;
            }
            else
            {
                readmeBtn.Visible = false;
            }
        }

        /// <summary>
        /// Treats the repaint as installed when Class319_DTSO.GeoPcDx exists in EngineWhite under
        /// either DLC. If it is not installed, Install shows (enabled only with a non-empty path)
        /// and Uninstall hides; if it is installed, the reverse applies and the replace checkbox is
        /// disabled. Both buttons share one screen position, so this visibility choice decides
        /// which one the user sees.
        /// </summary>
        void ButtonActivator()
        {
            if (!System.IO.File.Exists(DTGPath + DLCPath + @"\RailVehicles\Class319\Default\EngineWhite\Class319_DTSO.GeoPcDx") &&
                !System.IO.File.Exists(DTGPath + DLC2Path + @"\RailVehicles\Electric\Class319\Default\EngineWhite\Class319_DTSO.GeoPcDx"))
            {
                if (DTGPath != "") installBtn.Enabled = true;
                else installBtn.Enabled = false;
                installBtn.Visible = true;
                uninstBtn.Enabled = false;
                uninstBtn.Visible = false;

                replaceMe.Enabled = true;
            }
            else
            {
                installBtn.Enabled = false;
                installBtn.Visible = false;
                uninstBtn.Enabled = true;
                uninstBtn.Visible = true;

                replaceMe.Enabled = false;
            }
            installBtn.Refresh();
            uninstBtn.Refresh();
        }
        #endregion Activation - Helpers

        //Check if .NET4.5 is installed
        public static bool IsNet45OrNewer()
        {
            // .NET 4.5 introduced System.Reflection.ReflectionContext, so finding that type by
            // name, with throwing turned off, indicates 4.5 or later.
            return Type.GetType("System.Reflection.ReflectionContext", false) != null;
        }

        private void SolnoTroInstaller_Load(object sender, EventArgs e)
        {
            if (!IsNet45OrNewer())
            {
                MessageBox.Show("The .NET environment installed on your PC is too old!\nPlease update it to the version 4.5 or higher and try again.", "Important information");
                // Exit closes the form once the Load handler returns; the message box has already
                // told the user why.
                Application.Exit();
            }
        }

        private void browseBtn_Click(object sender, EventArgs e)
        {
            // Setting the box raises TextChanged when the text differs, which already updates
            // DTGPath, the status and the buttons; the extra status line is skipped only for the
            // listed Steam folder.
            DTGPath = DTGPathBox.Text = SetDTGPath();
            if (DTGPath != @"C:\Program Files (x86)\Steam\SteamApps\common\RailWorks")
                UpdateStatus("The Train Simulator path has been set");
        }

        /// <summary>
        /// Overwrites the byte at each given offset of GeoFile with myValue, in order; a missing
        /// file is skipped silently, and the using block closes the stream even if a write throws.
        /// </summary>
        void hexProcess(byte myValue, string GeoFile, params long[] offsets)
        {
            if (!System.IO.File.Exists(GeoFile)) return;
            using (FileStream writer = new FileStream(GeoFile, FileMode.Open, FileAccess.ReadWrite))
            {
                for (int index = 0; index < offsets.Length; index++)
                {
                    writer.Position = offsets[index];
                    writer.WriteByte(myValue);
                }
            }
        }

        /// <summary>
        /// Extracts only entries whose archive path begins with directoryName, keeping their
        /// relative layout under extractPath. For example, entry _DLC1/Preload/a.bin with
        /// extractPath C:\RW\Assets\RSC\Class319Pack01 lands at
        /// ...\Class319Pack01\_DLC1\Preload\a.bin. The match is a plain prefix test on the entry
        /// path.
        /// </summary>
        void extractDirFromZip(string zipFullName, string directoryName, string extractPath)
        {
            string basePath = Path.GetFullPath(extractPath);
            // The trailing separator makes the containment test exact: without it, a base of
            // C:\x\_Temp would also accept C:\x\_TempOld\file.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString())) basePath += Path.DirectorySeparatorChar;

            using (ZipArchive archive = ZipFile.Open(zipFullName, ZipArchiveMode.Read))
            {
                foreach (ZipArchiveEntry file in archive.Entries)
                {
                    // Forward slashes from the archive become backslashes, and GetFullPath
                    // resolves any .. segments, so the check below sees the real target path.
                    string completeFileName = Path.GetFullPath(Path.Combine(extractPath, file.FullName).Replace("/", "\\"));

                    // Entries that resolve outside extractPath are skipped rather than written.
                    if (!completeFileName.StartsWith(basePath, StringComparison.OrdinalIgnoreCase)) continue;

                    if (file.FullName.StartsWith(directoryName))
                    {
                        // An empty Name marks a folder record, whose path ends in a slash.
                        if (string.IsNullOrEmpty(file.Name))
                        {
                            if (!Directory.Exists(completeFileName)) Directory.CreateDirectory(completeFileName);
                        }
                        else
                        {
                            // Existing files are never overwritten, which is why the target
                            // folders are cleared before extraction. Archives need not list their
                            // folders, so the file's own folder is created first.
                            Directory.CreateDirectory(Path.GetDirectoryName(completeFileName));
                            if (!File.Exists(completeFileName)) file.ExtractToFile(completeFileName);
                        }
                    }
                }
            }
        }

        private void DTGPathBox_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty text enables Install without checking the folder; ButtonActivator may
            // then disable it again if the repaint is already present. The DLC archives are only
            // verified when Install is clicked.
            DTGPath = DTGPathBox.Text;
            if (DTGPath == "")
            {
                installBtn.Enabled = false;
                UpdateStatus("Train Simulator cannot be found in the system");
            }
            else
            {
                installBtn.Enabled = true;
                UpdateStatus("The Train Simulator path has been set");
                ButtonActivator();
            }
        }

        void loadReadme()
        {
            // Loaded as plain text, so the file's contents appear exactly as written, without
            // rich-text formatting.
            this.ReadmeBox.LoadFile((installerPath + @"\data\readme.txt"), RichTextBoxStreamType.PlainText);
        }

        private void readmeBtn_Click(object sender, EventArgs e)
        {
            // Toggles the panel and keeps showTxtFile in step with its visibility.
            if (showTxtFile)
            {
                showTxtFile = false;
                ReadmeBox.Visible = false;
            }
            else
            {
                showTxtFile = true;
                ReadmeBox.Visible = true;
            }
        }

        /// <summary>
        /// Clears attributes on the folder itself and on every file and subfolder beneath it, so
        /// the deletes that follow are not refused on read-only items.
        /// </summary>
        public static void RemoveReadOnly(string folderPath)
        {
            DirectoryInfo directory = new DirectoryInfo(folderPath) { Attributes = FileAttributes.Normal };

            foreach (var item in directory.GetFileSystemInfos("*", SearchOption.AllDirectories))
            {
                item.Attributes = FileAttributes.Normal;
            }
        }

        void delFile(string filePath)
        {
            // A missing file is a no-op; attributes are reset first so that read-only files can
            // still be deleted.
            if (!File.Exists(filePath)) return;
            File.SetAttributes(filePath, FileAttributes.Normal);
            File.Delete(filePath);
        }

        /// <summary>
        /// With isNotEmpty, the whole tree is removed and any failure is shown in a message box
        /// instead of thrown. Without it, the folder is removed only when no file exists anywhere
        /// beneath it, and empty subfolders go with it; for example, RailVehicles survives if the
        /// DLC still holds any file under it.
        /// </summary>
        void delFolder(string folderPath, bool isNotEmpty = false)
        {
            if (!Directory.Exists(folderPath)) return;
            RemoveReadOnly(folderPath);
            if (isNotEmpty) try { Directory.Delete(folderPath, recursive: true); } catch (Exception ex) { MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK); }
            else { var files = Directory.GetFiles(folderPath, "*", SearchOption.AllDirectories); if (files.Length == 0) Directory.Delete(folderPath, recursive: true); }
        }

        /// <summary>
        /// Zips the folder into a sibling file named path + ".backup" only once; if that file
        /// exists, nothing is redone, and errors are shown rather than thrown.
        /// </summary>
        void CompressBackup(string path)
        {
            if (File.Exists(path + ".backup")) return;
            try { ZipFile.CreateFromDirectory(path, path + ".backup"); }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK); }
        }

        /// <summary>
        /// Section 1 handles the first DLC and section 2 the second, each only when its .ap archive
        /// exists, so both run when both DLCs are present. Exceptions from the copy helpers are not
        /// caught here and stop the rest of the install.
        /// </summary>
        private void installBtn_Click(object sender, EventArgs e)
        {
            #region Test - is DLC installed - if not then exit
            // Aborts when neither DLC archive exists; once the message box is dismissed, the
            // application closes.
            if (!System.IO.File.Exists(DTGPath + DLCPath + requiredDLC) && !System.IO.File.Exists(DTGPath + DLC2Path + requiredDLC2))
            {
                UpdateStatus("Installation aborted");
                DialogResult res = MessageBox.Show("The installer cannot find a required DLC and will be terminated!\nPlease make sure that it's installed first and try again.", "Error", MessageBoxButtons.OK);
                if (res == DialogResult.OK)
                {
                    Application.Exit();
                }
                return;
            }
            #endregion

            //Part I - DLC Content
            #region Section 1
            if (System.IO.File.Exists(DTGPath + DLCPath + requiredDLC))
            {
                //Fill status box - aintin' install because it's just a repaint and not something to install!
                UpdateStatus("Found required DLC, deleting cache");
                //Clear the Cache
                delFile(DTGPath + DLCPath + @"\Blueprints.pak");
                // Leftover _Temp files from an interrupted run would otherwise survive extraction
                // and be copied as if they were stock files.
                delFolder(DTGPath + DLCPath + @"\_Temp", isNotEmpty: true);

                #region Picking Out Data
                UpdateStatus("Copying data");
                // The DLC's .ap archive is read as a zip, and only its RailVehicles tree is
                // unpacked into _Temp.
                extractDirFromZip(DTGPath + DLCPath + requiredDLC, "RailVehicles", DTGPath + DLCPath + @"\_Temp" + @"\");
                // The stock Engine textures and the three car models become the EngineWhite base,
                // overwriting earlier copies, before the repaint files are laid over them.
                DirectoryCopy(DTGPath + DLCPath + @"\_Temp" + @"\RailVehicles\Class319\Default\Engine\Textures", DTGPath + DLCPath + @"\RailVehicles\Class319\Default\EngineWhite\Textures", true);
                FileCopy(DTGPath + DLCPath + @"\_Temp" + @"\RailVehicles\Class319\Default\Engine" + @"\Class319_DTSO.GeoPcDx", DTGPath + DLCPath + @"\RailVehicles\Class319\Default\EngineWhite" + @"\Class319_DTSO.GeoPcDx", true);
                FileCopy(DTGPath + DLCPath + @"\_Temp" + @"\RailVehicles\Class319\Default\Engine" + @"\Class319_MSO.GeoPcDx", DTGPath + DLCPath + @"\RailVehicles\Class319\Default\EngineWhite" + @"\Class319_MSO.GeoPcDx", true);
                FileCopy(DTGPath + DLCPath + @"\_Temp" + @"\RailVehicles\Class319\Default\Engine" + @"\Class319_TSOL.GeoPcDx", DTGPath + DLCPath + @"\RailVehicles\Class319\Default\EngineWhite" + @"\Class319_TSOL.GeoPcDx", true);

                // The stock copies are in place, so the unpacked archive tree is no longer needed.
                delFolder(DTGPath + DLCPath + @"\_Temp", isNotEmpty: true);
                #endregion
                #region Copying New Data
                //Extract the ZIP
                extractDirFromZip(installerPath + @"\data\Class319.zip", "_DLC1", DTGPath + DLCPath);
                // _DLC1 mirrors the DLC root, so copying its contents up places each file at its
                // final path; the staging folder is then removed.
                DirectoryCopy((DTGPath + DLCPath + @"\_DLC1"), (DTGPath + DLCPath), true);
                delFolder(DTGPath + DLCPath + @"\_DLC1", isNotEmpty: true);

                //Common paintings - Set into the folder
                extractDirFromZip(installerPath + @"\data\Class319.zip", "_common", DTGPath + DLCPath);
                // _common holds files applied to both DLCs and is merged into the Default vehicle
                // folder.
                DirectoryCopy(DTGPath + DLCPath + @"\_common", DTGPath + DLCPath + @"\RailVehicles\Class319\Default", true);
                delFolder(DTGPath + DLCPath + @"\_common", isNotEmpty: true);

                //Checking for the AP file and setting appropriate files based on result
                if (System.IO.File.Exists(DTGPath + DLCPath + @"\RailVehicles\Class319\AP\InputMappers\c319_ns.bin"))
                {
                    // The AP input mapper file decides whether EngineWhiteAP or EngineWhiteNoAP is
                    // copied over EngineWhite, and both variant folders are deleted afterwards.
                    // The chosen folder must have been placed by the extracts above, or
                    // DirectoryCopy throws.
                    DirectoryCopy((DTGPath + DLCPath + @"\RailVehicles\Class319\Default\EngineWhiteAP"), (DTGPath + DLCPath + @"\RailVehicles\Class319\Default\EngineWhite"), true);
                }
                else
                {
                    DirectoryCopy((DTGPath + DLCPath + @"\RailVehicles\Class319\Default\EngineWhiteNoAP"), (DTGPath + DLCPath + @"\RailVehicles\Class319\Default\EngineWhite"), true);
                }
                delFolder(DTGPath + DLCPath + @"\RailVehicles\Class319\Default\EngineWhiteAP", isNotEmpty: true);
                delFolder(DTGPath + DLCPath + @"\RailVehicles\Class319\Default\EngineWhiteNoAP", isNotEmpty: true);
                #endregion
            }
            #endregion

            //Part II - DLC Content
            #region Section 2
            if (System.IO.File.Exists(DTGPath + DLC2Path + requiredDLC2))
            {
                //Fill status box - aintin' install because it's just a repaint and not something to install!
                UpdateStatus("Found required DLC, deleting cache");
                //Clear the Cache
                delFile(DTGPath + DLC2Path + @"\Blueprints.pak");
                delFolder(DTGPath + DLC2Path + @"\_Temp", isNotEmpty: true);

                #region Picking Out Data
                UpdateStatus("Copying data");
                // Same steps as section 1, with paths under RailVehicles\Electric and no AP
                // variant choice.
                extractDirFromZip(DTGPath + DLC2Path + requiredDLC2, "RailVehicles", DTGPath + DLC2Path + @"\_Temp" + @"\");
                DirectoryCopy(DTGPath + DLC2Path + @"\_Temp" + @"\RailVehicles\Electric\Class319\Default\Engine\Textures", DTGPath + DLC2Path + @"\RailVehicles\Electric\Class319\Default\EngineWhite\Textures", true);
                FileCopy(DTGPath + DLC2Path + @"\_Temp" + @"\RailVehicles\Electric\Class319\Default\Engine" + @"\Class319_DTSO.GeoPcDx", DTGPath + DLC2Path + @"\RailVehicles\Electric\Class319\Default\EngineWhite" + @"\Class319_DTSO.GeoPcDx", true);
                FileCopy(DTGPath + DLC2Path + @"\_Temp" + @"\RailVehicles\Electric\Class319\Default\Engine" + @"\Class319_MSO.GeoPcDx", DTGPath + DLC2Path + @"\RailVehicles\Electric\Class319\Default\EngineWhite" + @"\Class319_MSO.GeoPcDx", true);
                FileCopy(DTGPath + DLC2Path + @"\_Temp" + @"\RailVehicles\Electric\Class319\Default\Engine" + @"\Class319_TSOL.GeoPcDx", DTGPath + DLC2Path + @"\RailVehicles\Electric\Class319\Default\EngineWhite" + @"\Class319_TSOL.GeoPcDx", true);

                delFolder(DTGPath + DLC2Path + @"\_Temp", isNotEmpty: true);
                #endregion
                #region Copying New Data
                //Extract the ZIP
                extractDirFromZip(installerPath + @"\data\Class319.zip", "_DLC2", DTGPath + DLC2Path);
                // _DLC2 mirrors this DLC's root, so its contents merge straight into place before
                // the staging folder is deleted.
                DirectoryCopy((DTGPath + DLC2Path + @"\_DLC2"), (DTGPath + DLC2Path), true);
                delFolder(DTGPath + DLC2Path + @"\_DLC2", isNotEmpty: true);

                //Common paintings - Set into the folder
                extractDirFromZip(installerPath + @"\data\Class319.zip", "_common", DTGPath + DLC2Path);
                DirectoryCopy(DTGPath + DLC2Path + @"\_common", DTGPath + DLC2Path + @"\RailVehicles\Electric\Class319\Default", true);
                delFolder(DTGPath + DLC2Path + @"\_common", isNotEmpty: true);
                #endregion
            }
            #endregion

            //End of Installation
            UpdateStatus("The repaint has been installed successfully");
            // ButtonActivator now finds EngineWhite\Class319_DTSO.GeoPcDx and swaps to the
            // Uninstall button.
            ButtonActivator();
        }

        /// <summary>
        /// Removes the repaint from both DLC folders regardless of which DLC is present, because
        /// the delete helpers skip missing paths.
        /// </summary>
        private void uninstBtn_Click(object sender, EventArgs e)
        {
            #region DLC1
            UpdateStatus("Uninstalling");
            // EngineWhite is deleted in full first, so its files do not count when RailVehicles is
            // checked for remaining files.
            delFolder(DTGPath + DLCPath + @"\RailVehicles\Class319\Default\EngineWhite", isNotEmpty: true);
            delFolder(DTGPath + DLCPath + @"\RailVehicles", false);

            //REMOVE PAINTWORKS FEATURE
            delFile(DTGPath + DLCPath + @"\Preload\Class319 Trainset (White).bin");
            delFile(DTGPath + DLCPath + @"\Preload\Class319 Trainset 8car (White).bin");
            delFile(DTGPath + DLCPath + @"\Preload\Class319 Trainset 8car_DC (White).bin");
            delFile(DTGPath + DLCPath + @"\Preload\Class319 Trainset_DC (White).bin");
            delFile(DTGPath + DLCPath + @"\Preload\Class319_Fragment (White).bin");
            delFile(DTGPath + DLCPath + @"\Preload\Class319_Fragment_DC (White).bin");
            delFile(DTGPath + DLCPath + @"\Preload\Class319_Fragment_DC_nd (White).bin");
            delFile(DTGPath + DLCPath + @"\Preload\Class319_Fragment_nd (White).bin");
            // Preload is removed only if the deletions above left no file in it.
            delFolder(DTGPath + DLCPath + @"\Preload", isNotEmpty: false);
            #endregion
            #region DLC2
            // Deleting the repaint folder first lets the following file-count checks see only the
            // DLC's own files.
            delFolder(DTGPath + DLC2Path + @"\RailVehicles\Electric\Class319\Default\EngineWhite", isNotEmpty: true);
            delFolder(DTGPath + DLC2Path + @"\RailVehicles\Electric", false);
            delFolder(DTGPath + DLC2Path + @"\RailVehicles", false);

            //REMOVE PAINTWORKS FEATURE
            delFile(DTGPath + DLC2Path + @"\Preload\Class319 Trainset (White).bin");
            delFile(DTGPath + DLC2Path + @"\Preload\Class319 Trainset 8car (White).bin");
            delFile(DTGPath + DLC2Path + @"\Preload\Class319 Trainset_DC (White).bin");
            delFile(DTGPath + DLC2Path + @"\Preload\Class319 Trainset_DC 8car (White).bin");
            delFile(DTGPath + DLC2Path + @"\Preload\Class319_Fragment (White).bin");
            delFile(DTGPath + DLC2Path + @"\Preload\Class319_Fragment_DC (White).bin");
            delFile(DTGPath + DLC2Path + @"\Preload\Class319_Fragment_DC_nd (White).bin");
            delFile(DTGPath + DLC2Path + @"\Preload\Class319_Fragment_nd (White).bin");
            delFolder(DTGPath + DLC2Path + @"\Preload", isNotEmpty: false);
            #endregion

            UpdateStatus("The uninstall process has been completed successfully");
            // ButtonActivator no longer finds the model file and shows the Install button again.
            ButtonActivator();
        }
    }
}
