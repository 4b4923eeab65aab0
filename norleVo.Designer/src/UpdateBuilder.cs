/*
 * Builds one zip update file per entry of UpdatesDetails and then a server file describing them,
 * on a background thread, posting progress and results to a form through BeginInvoke. Before
 * RunCreateUpdateFiles, callers set UpdatesDetails, UpdatesFilenames, ServerUpdateInfo and
 * ServerFilename, with index z matching across the arrays and VersionChoices. The run marks .NET
 * executables, then for each update turns old-file paths into delta patches with the native
 * DeltaEncode, records target folders and zips the files. The server file comes last because it
 * needs each finished zip's checksum and size. Checksum caches, the patch counter and the cancel
 * flag are shared by all updates of a run.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using System.Collections;
using norleVo.Common;
using System.Runtime.InteropServices;

namespace norleVo.Designer
{
    public class UpdateBuilder
    {
        #region Globals

        public ContainerControl Sender;
        public Delegate SenderDelegate;

        /// <summary>
        /// Entry z is written to UpdatesFilenames[z] and described by
        /// ServerUpdateInfo.VersionChoices[z], so the three must have matching lengths and order.
        /// </summary>
        public UpdateDetails[] UpdatesDetails;

        UpdateEngine m_ServerUpdateInfo;
        
        public string[] UpdatesFilenames;

        string m_ServerFilename;

        /// <summary>
        /// Passed to SharpZipLib's SetLevel for the update zips; the server zip always uses level
        /// 9.
        /// </summary>
        public int ZipCompressionLevel = 7;
        /// <summary>
        /// Passed unchanged to the native DeltaEncode.
        /// </summary>
        public int DeltaCompressionLevel = 7;
        public bool CompressServerFile;
        public bool DeltaCompressionEnabled;
        /// <summary>
        /// When set, the last update is zipped without patch generation and counts as one build
        /// step instead of two.
        /// </summary>
        public bool CreateCatchAllUpdate;

        /// <summary>
        /// Keyed by an old file's Adler-32 and holding the DeltaPatchInfo made from that content,
        /// so identical old files across updates reuse one patch.
        /// </summary>
        Hashtable OldFilesAdler32s = new Hashtable();
        /// <summary>
        /// Keyed by new file path and holding its Adler-32, so each new file is summed at most once
        /// per run.
        /// </summary>
        Hashtable NewFilesAdler32s = new Hashtable();

        /// <summary>
        /// Volatile because Cancel is called from another thread while the build loop and the
        /// native encoder poll this flag.
        /// </summary>
        private volatile bool canceled;
        /// <summary>
        /// Set through PatchFileProgress by the native encoder; GeneratePatches checks it after
        /// each encode.
        /// </summary>
        private volatile bool errorCreatingDelta;

        private string TempDirectory;
        /// <summary>
        /// Names the next patch file in TempDirectory; the numbering continues across all updates
        /// of a run.
        /// </summary>
        private long PatchFileOn;

        /// <summary>
        /// ReportStatus combines these with the sub-step counters into one percentage; see the
        /// example there.
        /// </summary>
        int TotalBuildSteps;
        int BuildStepOn;

        int TotalSubSteps, SubStepOn;

        #endregion

        #region Building Update

        public UpdateBuilder(ContainerControl sender, Delegate senderDelegate)
        {
            Sender = sender;
            SenderDelegate = senderDelegate;
        }


        /// <summary>
        /// Writes update index as a zip holding every file not marked for deletion, either whole or
        /// as its patch, with the details file as the last entry. Any failure is rethrown with the
        /// zip's name, which RunCreateUpdateFiles turns into cleanup and an error report.
        /// </summary>
        private void SaveUpdateFile(int index)
        {
            byte[] buffer = new byte[4096];

            Hashtable filesAdded = new Hashtable();//used to check for dupes when adding patches

            string addFile = null; //duplication checker
            TotalSubSteps = UpdatesDetails[index].UpdateFiles.Count + 1; //+1 for update details file
            SubStepOn = 0;

            try
            {

                using (ZipOutputStream zipStream = new ZipOutputStream(File.Create(UpdatesFilenames[index])))
                {
                    zipStream.SetLevel(ZipCompressionLevel); //set compression rate

                    //loop through all of the files to add all files & folders
                    for (int z = 0; z < UpdatesDetails[index].UpdateFiles.Count + 1; z++, SubStepOn++)
                    {
                        // The loop runs Count+1 times, and the extra pass writes the details file.
                        // The for header also advances SubStepOn on every continue, so skipped and
                        // deleted files still move the progress.
                        if (z < UpdatesDetails[index].UpdateFiles.Count && //add marker is on a file and
                                    UpdatesDetails[index].UpdateFiles[z].DeleteFile) //file to be deleted so...
                            continue; //don't add to update file

                        if (z <= UpdatesDetails[index].UpdateFiles.Count - 1)
                        {
                            ReportStatus("Compressing " + Path.GetFileName(UpdatesDetails[index].UpdateFiles[z].Filename));
                        }
                        else
                        {
                            ReportStatus("Compressing update details");
                        }

                        //create the new ZipEntry that will be added to the zip file
                        ZipEntry newEntry;

                        //Add files
                        if (z <= UpdatesDetails[index].UpdateFiles.Count - 1)
                        {
                            // A non-null path here is a patch file in TempDirectory made by
                            // GeneratePatches and named by its patch number. Several files can
                            // share one patch, so patches are deduplicated by that name and stored
                            // once under patches\\, and every file using one is pointed there.
                            // E.g. two files both using temp patch 4: the first adds entry
                            // patches\\4, the second only has its path rewritten.
                            if (UpdatesDetails[index].UpdateFiles[z].DeltaPatchRelativePath != null) //patch file
                            {
                                addFile = Path.GetFileName(UpdatesDetails[index].UpdateFiles[z].DeltaPatchRelativePath);

                                //update relative path (so that updater knows where to look)
                                if (filesAdded[addFile] != null) //duplicate file found
                                {
                                    //use new path
                                    UpdatesDetails[index].UpdateFiles[z].DeltaPatchRelativePath = "patches\\" + addFile;
                                    //don't add again
                                    continue;
                                }

                                filesAdded.Add(addFile, true); //save unique patch file names


                                addFile = UpdatesDetails[index].UpdateFiles[z].DeltaPatchRelativePath;

                                // Rewritten before the last pass saves the details file, so the
                                // saved details point at the path inside the zip rather than the
                                // temp path.
                                UpdatesDetails[index].UpdateFiles[z].DeltaPatchRelativePath = "patches\\" + Path.GetFileName(addFile);

                                newEntry = new ZipEntry(UpdatesDetails[index].UpdateFiles[z].DeltaPatchRelativePath);
                            }
                            else
                            {
                                addFile = UpdatesDetails[index].UpdateFiles[z].Filename;

                                newEntry = new ZipEntry(UpdatesDetails[index].UpdateFiles[z].RelativePath);
                            }

                            // For patch files this is the new file's write time, which
                            // GeneratePatches copied onto the patch.
                            newEntry.DateTime = File.GetLastWriteTime(addFile);

                            //add the file to the zip
                            zipStream.PutNextEntry(newEntry);

                            using (FileStream fs = File.OpenRead(addFile))
                            {
                                int sourceBytes;
                                // The final Read returns 0, so that pass writes nothing and ends
                                // the loop.
                                do
                                {
                                    sourceBytes = fs.Read(buffer, 0, buffer.Length);

                                    zipStream.Write(buffer, 0, sourceBytes);

                                } while (sourceBytes > 0);
                            }
                        }
                        else //add the update details file 
                        {
                            newEntry = new ZipEntry("updtdetails.udt");
                            newEntry.DateTime = DateTime.Now;

                            zipStream.PutNextEntry(newEntry);

                            // Saves the details straight into the open zip entry, after all patch
                            // paths above have been rewritten.
                            UpdatesDetails[index].Save(zipStream); 
                        }
                    }

                    zipStream.Finish();

                    zipStream.Close(); //make sure the stream is closed right away!
                }
            }
            catch (Exception exp)
            {
                throw new Exception("Error building the update file \"" +
                    Path.GetFileName(UpdatesFilenames[index]) + "\"", exp);
            }
        }

        /// <summary>
        /// Fills in each VersionChoice's Adler-32 and byte size from the finished update zips and
        /// adds its registry samples. It then writes the server data either directly to
        /// ServerFilename or as a single zip entry named 0.
        /// </summary>
        private void SaveServerFile()
        {
            try
            {
                // Always shows 100 percent, since the update zips are already built when this
                // runs.
                Sender.BeginInvoke(SenderDelegate, 100, false, "Creating server file", null);

                //generate file stats
                for (int z = 0; z < UpdatesFilenames.Length; z++)
                {
                    m_ServerUpdateInfo.VersionChoices[z].Adler32 = GetAdler32(UpdatesFilenames[z]);
                    m_ServerUpdateInfo.VersionChoices[z].FileSize = new FileInfo(UpdatesFilenames[z]).Length;

                    //add registry sample to all updates
                    AddRegistrySample(z);
                }

                //save server file (compressed or not)
                if (CompressServerFile)
                {
                    //compress server file
                    m_ServerUpdateInfo.SaveServerDatav2(Path.Combine(TempDirectory, "0"));
                    
                    // The data was first saved to a temp file named 0, which is streamed into this
                    // zip under the same entry name.
                    using (ZipOutputStream zipStream = new ZipOutputStream(File.Create(m_ServerFilename)))
                    {
                        zipStream.SetLevel(9); //set compression rate

                        ZipEntry newEntry = new ZipEntry("0");

                        zipStream.PutNextEntry(newEntry);

                        byte[] buffer = new byte[4096];

                        using (FileStream f = File.OpenRead(Path.Combine(TempDirectory, "0")))
                        {
                            int sourceBytes;
                            do
                            {
                                sourceBytes = f.Read(buffer, 0, buffer.Length);

                                zipStream.Write(buffer, 0, sourceBytes);

                            } while (sourceBytes > 0);
                        }

                        zipStream.Finish();

                        zipStream.Close();
                    }
                }
                else
                {
                    //not compressed, just use the normal v2 server file
                    m_ServerUpdateInfo.SaveServerDatav2(m_ServerFilename);
                }
            }
            catch (Exception exp)
            {
                throw new Exception("Error building the server file \"" +
                    Path.GetFileName(m_ServerFilename) + "\"", exp);
            }
        }

        /// <summary>
        /// Reads the file in 1 KB blocks into SharpZipLib's Adler-32. If the build is canceled
        /// midway, the loop stops and the returned value covers only the part read so far.
        /// </summary>
        long GetAdler32(string fileName)
        {
            Adler32 zCheckSum = new Adler32();
            zCheckSum.Reset();

            int count;

            // The file is only read, so one that is read-only or open elsewhere can be summed too.
            using (FileStream zSrcStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                byte[] buffer = new byte[1024]; //1K buffer

                do
                {
                    count = zSrcStream.Read(buffer, 0, buffer.Length);
                    zCheckSum.Update(new ArraySegment<byte>(buffer, 0, count));

                } while (!canceled && count > 0);
            }

            return zCheckSum.Value;
        }

        /// <summary>
        /// Sets IsNETAssembly on update files that AssemblyParser.IsCLR2Assembly accepts. Only
        /// files that are not deleted, whose name ends in .exe (compared case-sensitively) and
        /// whose RelativePath does not start with temp are checked.
        /// </summary>
        void CheckNETAssemblies()
        {
            Hashtable filesChecker = new Hashtable();
            string ext = "";

            foreach (UpdateDetails ud in UpdatesDetails)
            {
                for (int j = 0; j < ud.UpdateFiles.Count; j++)
                {
                    // Any exception, such as Substring throwing for a name or path shorter than
                    // four characters, just skips that file.
                    try
                    {
                        ext = ud.UpdateFiles[j].Filename.Substring(ud.UpdateFiles[j].Filename.Length - 4, 4);
                        // filesChecker spans all updates, so a RelativePath already checked in an
                        // earlier update is skipped and its later copy's flag is left as it was.
                        if (!ud.UpdateFiles[j].DeleteFile && ext == ".exe" &&
                            (ud.UpdateFiles[j].RelativePath.Substring(0, 4) != "temp"))
                        {
                            //check for duplicate files
                            if (filesChecker.Contains(ud.UpdateFiles[j].RelativePath))
                                continue;
                            
                            //check if its a .NET 2.0 file
                            if (AssemblyParser.IsCLR2Assembly(ud.UpdateFiles[j].Filename))
                                ud.UpdateFiles[j].IsNETAssembly = true;

                            filesChecker.Add(ud.UpdateFiles[j].RelativePath, true);
                        }
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// For the first registry change under each of HKEY_CLASSES_ROOT, HKEY_CURRENT_CONFIG,
        /// HKEY_LOCAL_MACHINE and HKEY_USERS, adds one sample to the matching VersionChoice;
        /// changes under other base keys add none. E.g. three HKLM changes and one HKU change give
        /// two samples.
        /// </summary>
        private void AddRegistrySample(int index)
        {
            //add one registry key of each basekey (this is really only ever needed for .NET & vc++ redists)

            bool hkcr = false, hkcc = false, hklm = false, hku = false;

            foreach (RegChange r in UpdatesDetails[index].RegistryModifications)
            {
                switch (r.RegBasekey)
                {
                    case RegBasekeys.HKEY_CLASSES_ROOT:
                        if (!hkcr)
                        {
                            CleanseAddReg(r, index);
                            hkcr = true;
                        }
                        break;

                    case RegBasekeys.HKEY_CURRENT_CONFIG:
                        if (!hkcc)
                        {
                            CleanseAddReg(r, index);
                            hkcc = true;
                        }
                        break;

                    case RegBasekeys.HKEY_LOCAL_MACHINE:
                        if (!hklm)
                        {
                            CleanseAddReg(r, index);
                            hklm = true;
                        }
                        break;

                    case RegBasekeys.HKEY_USERS:
                        if (!hku)
                        {
                            CleanseAddReg(r, index);
                            hku = true;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The sample is a clone of the change with its value replaced by a string value a holding
        /// b, to be created; the clone keeps the base key and every field not set here.
        /// </summary>
        private void CleanseAddReg(RegChange reg, int index)
        {
            RegChange sample = (RegChange)reg.Clone();

            //remove data from one reg key from each basekey
            sample.ValueName = "a";
            sample.ValueData = "b";
            sample.RegValueKind = Microsoft.Win32.RegistryValueKind.String;
            sample.RegOperation = RegOperations.CreateValue;

            m_ServerUpdateInfo.VersionChoices[index].RegChanges.Add(sample);
        }

        public string ServerFilename
        {
            get { return m_ServerFilename; }
            set { m_ServerFilename = value; }
        }

        internal UpdateEngine ServerUpdateInfo
        {
            get { return m_ServerUpdateInfo; }
            set { m_ServerUpdateInfo = value; }
        }

        #endregion

        #region Delta Compression

        /// <summary>
        /// Handles each file whose DeltaPatchRelativePath holds an old file's path. It decides
        /// whether the file is unchanged, sent whole, or sent as a patch, and rewrites that field
        /// to the patch path or null. Results are cached by the old file's Adler-32, so the same
        /// old content paired with the same new file reuses the existing patch number.
        /// </summary>
        void GeneratePatches(UpdateDetails details)
        {
            //get patches for each file...

            TotalSubSteps = details.UpdateFiles.Count;
            SubStepOn = 0;

            for (int j = 0; j < details.UpdateFiles.Count; j++)
            {
                //check for cancel request
                if (canceled)
                    return;

                // Files with no old path are sent whole and need no work here.
                if (details.UpdateFiles[j].DeltaPatchRelativePath != null)
                {
                    //DO INCREMENTED FILE UPDATE
                    ReportStatus("Creating patch for " +
                            Path.GetFileName(details.UpdateFiles[j].DeltaPatchRelativePath));

                    long delOldAdler32 = GetAdler32(details.UpdateFiles[j].DeltaPatchRelativePath);

                    DeltaPatchInfo d = (DeltaPatchInfo)OldFilesAdler32s[delOldAdler32];

                    if (d == null) //file not found, add it
                    {
                        d = new DeltaPatchInfo();
                        OldFilesAdler32s.Add(delOldAdler32, d);
                    }

                    if (canceled)
                        return;

                    // Entered when the cache entry is new or belongs to a different new file;
                    // otherwise the else below reuses its patch.
                    if (d.NewFilePath != details.UpdateFiles[j].Filename) //compare paths and name, not just name- diff folders could have same file name & diff paths!
                    {
                        //find new filename Adler32
                        object check = NewFilesAdler32s[details.UpdateFiles[j].Filename];

                        if (check == null) //new file not found, add it
                        {
                            details.UpdateFiles[j].NewFileAdler32 = GetAdler32(details.UpdateFiles[j].Filename);
                            NewFilesAdler32s.Add(details.UpdateFiles[j].Filename, details.UpdateFiles[j].NewFileAdler32);
                        }
                        else
                            details.UpdateFiles[j].NewFileAdler32 = (long)check;

                        d.NewFileAdler32 = details.UpdateFiles[j].NewFileAdler32;

                        // Equal checksums mean the file did not change, so it is dropped from the
                        // update and its cache entry removed. j is stepped back so the next file,
                        // now at this index, is not skipped; SubStepOn still advances below.
                        if (details.UpdateFiles[j].NewFileAdler32 == delOldAdler32) //no changed between versions
                        {
                            details.UpdateFiles.Remove(details.UpdateFiles[j]);
                            OldFilesAdler32s.Remove(delOldAdler32);
                            j -= 1;
                        }
                        else if (!DeltaCompressionEnabled) //don't create patch, set patch file to null
                        {
                            // Null makes SaveUpdateFile send the whole new file.
                            details.UpdateFiles[j].DeltaPatchRelativePath = null;
                        }
                        else
                        {
                            //create patch file

                            if (canceled) //check for cancel request
                                return;

                            // The native encoder writes the patch to TempDirectory\\<PatchFileOn>,
                            // polls IsCancelled, and reports failure through PatchFileProgress.
                            DeltaEncode(new DeltaDLLProgress(PatchFileProgress),
                                new IsCancelledDelegate(IsCancelled), details.UpdateFiles[j].DeltaPatchRelativePath,
                                details.UpdateFiles[j].Filename,
                                Path.Combine(TempDirectory, PatchFileOn.ToString()), DeltaCompressionLevel);

                            if (canceled) //check for cancel request
                                return;

                            details.UpdateFiles[j].DeltaPatchRelativePath = Path.Combine(TempDirectory, PatchFileOn.ToString());
                            // The patch takes the new file's write time so that its zip entry
                            // carries that time.
                            File.SetLastWriteTime(details.UpdateFiles[j].DeltaPatchRelativePath,
                                File.GetLastWriteTime(details.UpdateFiles[j].Filename));

                            d.PatchNumber = PatchFileOn;
                            d.NewFilePath = details.UpdateFiles[j].Filename;

                            PatchFileOn += 1;

                            // Checked after the counter and cache are updated; the throw aborts
                            // the whole build through RunCreateUpdateFiles's catch.
                            if (errorCreatingDelta)
                                throw new Exception("Failed to create patch from " + details.UpdateFiles[j].DeltaPatchRelativePath +
                                    " to " + details.UpdateFiles[j].Filename);
                        }
                    }
                    else
                    {
                        // The same old content was already patched to this same new file, possibly
                        // in an earlier update, so the patch number and checksum are reused
                        // without encoding again.
                        details.UpdateFiles[j].DeltaPatchRelativePath = Path.Combine(TempDirectory, d.PatchNumber.ToString());
                        details.UpdateFiles[j].NewFileAdler32 = d.NewFileAdler32;
                    }
                }

                SubStepOn += 1;
            }
        }

        #endregion

        /// <summary>
        /// Ors an InstallingTo flag into the version choice for each known prefix in the first four
        /// characters of file and shortcut paths, e.g. base and syst give BaseDir | SysDir. Other
        /// prefixes add nothing; a path shorter than four characters makes Substring throw, which
        /// ends the build as an error.
        /// </summary>
        void InstallingToWhichDirs(VersionChoice versChoice, UpdateDetails upDetails)
        {
            //loop through the files, add flags for the files diretory to the versChoice.InstallingTo
            foreach (UpdateFile file in upDetails.UpdateFiles)
            {
                switch (file.RelativePath.Substring(0, 4))
                {
                    case "base":
                        versChoice.InstallingTo |= InstallingTo.BaseDir;
                        break;

                    case "syst":
                        versChoice.InstallingTo |= InstallingTo.SysDir;
                        break;

                    case "comd":
                        versChoice.InstallingTo |= InstallingTo.CommonDesktop;
                        break;

                    case "coms":
                        versChoice.InstallingTo |= InstallingTo.CommonStartMenu;
                        break;

                    case "coma":
                        versChoice.InstallingTo |= InstallingTo.CommonAppData;
                        break;
                }
            }

            //loop through the shortcuts, add flags for the shortcut's directory to the versChoice.InstallingTo
            foreach (ShortcutInfo shInfo in upDetails.ShortcutInfos)
            {
                switch (shInfo.RelativeOuputPath.Substring(0, 4))
                {
                    case "base":
                        versChoice.InstallingTo |= InstallingTo.BaseDir;
                        break;

                    case "syst":
                        versChoice.InstallingTo |= InstallingTo.SysDir;
                        break;

                    case "comd":
                        versChoice.InstallingTo |= InstallingTo.CommonDesktop;
                        break;

                    case "coms":
                        versChoice.InstallingTo |= InstallingTo.CommonStartMenu;
                        break;

                    case "coma":
                        versChoice.InstallingTo |= InstallingTo.CommonAppData;
                        break;
                }
            }
        }

        #region Running the Builder

        /// <summary>
        /// Entry point for the worker thread: it runs the whole build and finishes by posting a
        /// message with done set to true.
        /// </summary>
        public void RunCreateUpdateFiles()
        {
            // A background thread does not keep the process alive if the form closes mid-build.
            Thread.CurrentThread.IsBackground = true;

            // This folder, named from the day, month, seconds and milliseconds, holds the patch
            // files and the uncompressed server data; it is deleted on both the error and normal
            // paths below.
            TempDirectory = Path.Combine(Path.GetTempPath(), "wyup" + DateTime.Now.ToString("ddMMssfff"));
            Directory.CreateDirectory(TempDirectory);

            // Each update takes a patch step and a zip step, except a catch-all last update, which
            // only zips. E.g. three updates with CreateCatchAllUpdate give 3*2-1 = 5.
            TotalBuildSteps = UpdatesDetails.Length * 2 - (CreateCatchAllUpdate ? 1 : 0);

            BuildStepOn = 0;

            try
            {
                if (!canceled)
                    CheckNETAssemblies();

                for (int z = 0; z < UpdatesDetails.Length; z++)
                {
                    if (!Directory.Exists(Path.GetDirectoryName(UpdatesFilenames[z])))
                        Directory.CreateDirectory(Path.GetDirectoryName(UpdatesFilenames[z]));

                    // Without a catch-all, z never equals Length, so every update gets patches;
                    // with one, only the last index skips them.
                    if (z != UpdatesDetails.Length - (CreateCatchAllUpdate ? 1 : 0))
                    {
                        GeneratePatches(UpdatesDetails[z]);

                        BuildStepOn++;
                    }

                    //check if the update is installing to system32 or windows\system32
                    if (!canceled)
                        InstallingToWhichDirs(m_ServerUpdateInfo.VersionChoices[z], UpdatesDetails[z]);

                    // Canceling here leaves this zip unwritten; the zips already written are
                    // deleted after the loop.
                    if (canceled)
                        break;

                    SaveUpdateFile(z);

                    BuildStepOn++;
                }

                if (!canceled)
                {
                    SaveServerFile();
                    BuildStepOn++;
                }
            }
            catch (Exception exp)
            {
                //delete update files
                foreach (String upfile in UpdatesFilenames)
                {
                    // Every output name is tried, including files not yet created, for which
                    // File.Delete does nothing; other failures are ignored.
                    try
                    {
                        File.Delete(upfile);
                    }
                    catch (Exception) { }
                }

                //delete server file
                try
                {
                    File.Delete(m_ServerFilename);
                }
                catch (Exception) { }

                //delete temp folder & patch files
                Directory.Delete(TempDirectory, true);

                Sender.BeginInvoke(SenderDelegate, 100, true, "Error occurred while building the files", exp);
                return;
            }

            //delete temp folder & patch files
            Directory.Delete(TempDirectory, true);

            //cancel if requested
            if (canceled)
            {
                //delete update files
                foreach (String upfile in UpdatesFilenames)
                {
                    try
                    {
                        File.Delete(upfile);
                    }
                    catch (Exception) { }
                }

                //delete server file
                try
                {
                    File.Delete(m_ServerFilename);
                }
                catch (Exception) { }
            }

            // This same text is posted after a cancel as well.
            Sender.BeginInvoke(SenderDelegate, 100, true, "Update & server files built successfully", null); //(obj, 100percent, done, [void])
        }

        /// <summary>
        /// Posts a percentage made of finished build steps plus the current step's share of
        /// finished sub-steps, using integer division. E.g. with 4 build steps, BuildStepOn 1 and
        /// SubStepOn 5 of 10: 100/4 = 25, plus 5*100/10/4 = 12, giving 37.
        /// </summary>
        void ReportStatus(string status)
        {
            Sender.BeginInvoke(SenderDelegate,
                (BuildStepOn * 100 / TotalBuildSteps) + (SubStepOn * 100 / TotalSubSteps / TotalBuildSteps),
                false, status, null);
        }

        /// <summary>
        /// Only the error flag is used; the encoder's percentage is ignored.
        /// </summary>
        void PatchFileProgress(int percentDone, bool done, bool error)
        {
            if (error)
                errorCreatingDelta = true;
        }

        /// <summary>
        /// Sets flags to cancel operations.
        /// </summary>
        public void Cancel()
        {
            canceled = true;
        }

        /// <summary>
        /// Gets if the process has been cancelled or not
        /// </summary>
        /// <returns></returns>
        public bool IsCancelled()
        {
            return canceled;
        }

        #endregion

        #region DLL Import

        /// <summary>
        /// DeltaCompress.dll is loaded through the usual DLL search on the first call; the two
        /// delegates let the native code report progress and ask whether to stop.
        /// </summary>
        [DllImport("DeltaCompress.dll", EntryPoint = "DeltaEncode")]
        public static extern void DeltaEncode(DeltaDLLProgress deltaProgress, IsCancelledDelegate isCancelled, 
            string fileOldSource, string fileNewSource, string fileDest, int compressionLevel);

        #endregion

        /// <summary>
        /// Cache entry in OldFilesAdler32s for one old file content: the patch made from it, the
        /// new file it targets and that file's checksum.
        /// </summary>
        private class DeltaPatchInfo
        {
            public long PatchNumber;
            public string NewFilePath;
            public long NewFileAdler32;
        }
    }
}
