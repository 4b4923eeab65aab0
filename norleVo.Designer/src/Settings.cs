/*
 * Holds the designer's user preferences, its list of header image themes and its list of interface
 * languages, and stores them under the roaming application-data folder. Preferences go to a binary
 * file of tagged records: SaveSettings writes it, and LoadSettings reads it back through
 * LoadSettingsFile. Themes are read from a default XML file beside the executable and from a user
 * XML file, then merged. They are written back only after an add, edit or remove has set the
 * shared templatesChanged flag. Languages come from XML files in a default folder and a user
 * folder, and a user file can replace a default that has the same English name. Loading also sets
 * the process-wide web proxy from the stored proxy fields and, on request, runs the trial check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Net;
using norleVo.Common;
using wyDay.Controls;

namespace norleVo.Designer
{
    public class Settings
    {
        public List<LanguageInfo> Languages
        {
            get { return m_Languages; }
            set { m_Languages = value; }
        }

        public List<ClientTheme> ImageThemes
        {
            get { return m_Themes; }
            set { m_Themes = value; }
        }

        public Size WindowSize
        {
            get { return m_WindowSize; }
            set { m_WindowSize = value; }
        }
        /// <summary>
        /// Used as the main window size when the settings file has no width or height records (tags
        /// 3 and 4).
        /// </summary>
        private Size m_WindowSize = new Size(705, 560);

        private Point m_WindowPosition;
        /// <summary>
        /// Tells SaveSettings whether to write the position records (tags 1 and 2). The
        /// WindowPosition setter sets it, and so does reading tag 1 from the settings file.
        /// </summary>
        public bool WindowPositionSet;
        public Point WindowPosition
        {
            get
            {
                return m_WindowPosition;
            }
            set
            {
                m_WindowPosition = value;
                WindowPositionSet = true;
            }
        }

        private FormWindowState m_WindowState;
        public FormWindowState WindowState
        {
            get { return m_WindowState; }
            set { m_WindowState = value; }
        }

        /// <summary>
        /// Set by AddTheme, RemoveTheme and by any EditTheme call that changes a theme.
        /// SaveSettings rewrites the user template XML only while this is true.
        /// </summary>
        private bool templatesChanged;

        private bool m_DesignerToolboxCollapsed;
        public bool DesignerToolboxCollapsed
        {
            get { return m_DesignerToolboxCollapsed; }
            set { m_DesignerToolboxCollapsed = value; }
        }

        /// <summary>
        /// Gives direct access by position to the same list that ImageThemes exposes. There is no
        /// range check, so a bad index throws from List&lt;T&gt;.
        /// </summary>
        public ClientTheme this[int indexnumber]
        {
            get
            {
                return m_Themes[indexnumber];
            }

            set
            {
                m_Themes[indexnumber] = value;
            }
        }

        private ProxyType m_ProxyType;
        public ProxyType ProxyType { get { return m_ProxyType; } set { m_ProxyType = value; } }

        private string m_ProxyAddress;
        public string ProxyAddress { get { return m_ProxyAddress; } set { m_ProxyAddress = value; } }

        /// <summary>
        /// Stays 80 unless tag 9 is read, and it becomes the port of the custom proxy URI built in
        /// LoadSettingsFile.
        /// </summary>
        private int m_ProxyPort = 80;
        public int ProxyPort { get { return m_ProxyPort; } set { m_ProxyPort = value; } }

        private bool m_ProxyBypassForLocal;
        public bool ProxyBypassForLocal { get { return m_ProxyBypassForLocal; } set { m_ProxyBypassForLocal = value; } }

        private UpdateType m_DesignerUpdate;
        public UpdateType DesignerUpdate { get { return m_DesignerUpdate; } set { m_DesignerUpdate = value; } }

        /// <summary>
        /// Filled in file order by LoadSettingsFile and written in list order by SaveSettings, one
        /// title, path and date group per entry.
        /// </summary>
        public List<ProjectHistory> History = new List<ProjectHistory>();

        /// <summary>
        /// Empty means no size was stored; SaveSettings still writes its zero width and height as
        /// tags 18 and 19.
        /// </summary>
        private Size m_ErrorWindowSize = Size.Empty;
        public Size ErrorWindowSize
        {
            get { return m_ErrorWindowSize; }
            set { m_ErrorWindowSize = value; }
        }

        /// <summary>
        /// Kept only so they can be read from tag 32 and tag 33 and written back. LoadSettings
        /// hands them to the trial check when asked.
        /// </summary>
        private int TrialVersionFrom;
        private byte[] TrialEncryptedDate;

        /// <summary>
        /// Filled only by LoadSettings when decryptTrialData is true; otherwise they keep their
        /// default values.
        /// </summary>
        public bool IsTrialExpired;
        public int TrialDaysRemaining;

        private List<ClientTheme> m_Themes = new List<ClientTheme>();
        private List<LanguageInfo> m_Languages = new List<LanguageInfo>();

        /// <summary>
        /// Accepts a new user theme only if its trimmed name is non-empty and no existing theme has
        /// that name, ignoring case. For example, " Ocean " becomes "Ocean" and is refused if
        /// "ocean" is already listed. The trims and the UserTheme flag are applied to the caller's
        /// object even when the duplicate check then returns false.
        /// </summary>
        public bool AddTheme(ClientTheme imgTemp)
        {
            if (imgTemp.Name != null) imgTemp.Name = imgTemp.Name.Trim();
            else return false;

            if (imgTemp.Name == "") return false;

            // Marking it as a user theme makes WriteTemplateFile include it when the template XML
            // is next saved.
            imgTemp.UserTheme = true;

            if (imgTemp.OverridesName != null) imgTemp.OverridesName = imgTemp.OverridesName.Trim();

            foreach (ClientTheme template in m_Themes)
            {
                if (string.Compare(imgTemp.Name, template.Name, true) == 0) return false;
            }

            m_Themes.Add(imgTemp);

            templatesChanged = true;

            return true;
        }

        public void EditTheme(ClientTheme changedTempl, int index)
        {
            // Only these seven fields count as a change. An object that differs only in
            // OverridesName or UserTheme leaves the list and templatesChanged untouched.
            if (changedTempl.Name != m_Themes[index].Name ||
                changedTempl.TopFilename != m_Themes[index].TopFilename ||
                changedTempl.TextIndent != m_Themes[index].TextIndent ||
                changedTempl.Align != m_Themes[index].Align ||
                changedTempl.TextColor != m_Themes[index].TextColor ||
                changedTempl.SideFilename != m_Themes[index].SideFilename ||
                changedTempl.HideHeaderDivider != m_Themes[index].HideHeaderDivider)
            {
                templatesChanged = true;

                // A replaced default must carry the name of the default it overrides, or
                // WriteTemplateFile would skip it and LoadImageTemplates could not merge it back.
                // Editing default "Classic" sets OverridesName to "Classic". Editing an entry that
                // already overrides "Classic" keeps "Classic" even if the new name differs.
                if (!m_Themes[index].UserTheme)
                {
                    //if this entery is not already overriding a default template,
                    //    then it should override it.
                    if (string.IsNullOrEmpty(m_Themes[index].OverridesName))
                        changedTempl.OverridesName = m_Themes[index].Name;
                    else
                        changedTempl.OverridesName = m_Themes[index].OverridesName;
                }
                else changedTempl.UserTheme = true;

                m_Themes[index] = changedTempl;
            }
        }

        public void RemoveTheme(int index)
        {
            // Out-of-range indexes are ignored silently and do not mark the templates as changed.
            if (index < 0 || index >= m_Themes.Count) return;

            m_Themes.RemoveAt(index);
            templatesChanged = true;
        }

        /// <summary>
        /// Compares trimmed names, ignoring case, and returns the first match. A null, empty or
        /// unmatched name also returns 0, so a result of 0 alone does not prove a match;
        /// LoadImageTemplates checks the name at that index for this reason.
        /// </summary>
        public int FindTheme(string themeName)
        {
            if (string.IsNullOrEmpty(themeName))
                return 0;

            themeName = themeName.Trim();

            for (int i = 0; i < m_Themes.Count; i++)
            {
                if (string.Compare(m_Themes[i].Name.Trim(), themeName, true) == 0)
                    return i;
            }

            return 0;
        }

        /// <summary>
        /// The index is not checked, so callers must pass one within the list.
        /// </summary>
        public string GetThemeName(int index)
        {
            return m_Themes[index].Name;
        }

        /// <summary>
        /// Matches English names, ignoring case under the invariant culture, and returns -1 when
        /// nothing matches. AddLanguage uses this -1 to choose between appending and replacing.
        /// </summary>
        public int FindLanguage(string englishName)
        {
            for (int i = 0; i < m_Languages.Count; i++)
            {
                if (m_Languages[i].EnglishName.Equals(englishName, StringComparison.InvariantCultureIgnoreCase))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Returns -1 without changing anything when the file yields no CombinedName. Otherwise it
        /// returns the index the language now holds. With overWriteName null, the new file replaces
        /// any entry with its own English name. With overWriteName set, it replaces the entry of
        /// that name instead, and the replaced entry's English name is kept in OverwriteLanguage.
        /// </summary>
        public int AddLanguage(string xmlLocation, string overWriteName)
        {
            LanguageInfo languageInfo = ReadLanguageInfo(xmlLocation);
            int langIndex = -1;

            if (languageInfo.CombinedName != null)
            {
                languageInfo.UserLanguage = true;

                if (overWriteName == null)
                    langIndex = FindLanguage(languageInfo.EnglishName);
                else
                    langIndex = FindLanguage(overWriteName);

                //see if the language exists
                if (langIndex > -1)
                {
                    languageInfo.OverwriteLanguage = m_Languages[langIndex].EnglishName;

                    //overwrite it
                    m_Languages[langIndex] = languageInfo;
                }
                else
                {
                    //add the language
                    m_Languages.Add(languageInfo);
                    langIndex = m_Languages.Count - 1;
                }
            }

            return langIndex;
        }

        public void DeleteLanguage(int languageIndex)
        {
            // The file is deleted before the list entry is removed, so if File.Delete throws, the
            // language stays listed.
            File.Delete(m_Languages[languageIndex].FileLocation);

            m_Languages.RemoveAt(languageIndex);
        }

        public void SaveSettings()
        {
            #region Save ImageThemes

            // The template XML is written only after a change, and any exception while writing it
            // is swallowed, so the binary settings below are saved even when the XML fails.
            if (templatesChanged)
            {
                // Only user themes and defaults that carry an override name reach this file,
                // because WriteTemplateFile skips plain defaults.
                string xmlLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "norleVo\\ImageTemplates.xml");
                XmlTextWriter writer = null;
                try
                {
                    writer = new XmlTextWriter(xmlLocation, null);
                    WriteTemplateFile(writer, m_Themes);
                }
                catch (Exception)
                {
                    if (writer != null)
                        writer.Close();
                }

            }
            #endregion
            // The folder is created here because FileMode.Create below needs its directory to
            // exist; that mode truncates any previous settings.bin.
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (!Directory.Exists(appData + "\\norleVo"))
                Directory.CreateDirectory(appData + "\\norleVo");

            FileStream fs = new FileStream(appData + "\\norleVo\\settings.bin", FileMode.Create, FileAccess.Write);

            //------------write header                  
            fs.Write(Encoding.UTF8.GetBytes("IUSTFV2"), 0, 7);      //version #

            // Every record after the header is a tag byte followed by a value written by
            // WriteFiles. LoadSettingsFile switches on the same tag numbers, so a tag must keep
            // its meaning in both methods.
            if (WindowPositionSet)
            {
                WriteFiles.WriteInt(fs, 1, m_WindowPosition.X);
                WriteFiles.WriteInt(fs, 2, m_WindowPosition.Y);
            }
            WriteFiles.WriteInt(fs, 3, m_WindowSize.Width);
            WriteFiles.WriteInt(fs, 4, m_WindowSize.Height);

            // Stores the state as 2, 1 or 0, and LoadSettingsFile maps these same numbers back;
            // any other state writes no tag 5 record.
            switch (m_WindowState)
            {
                case FormWindowState.Maximized:
                    WriteFiles.WriteInt(fs, 5, 2);
                    break;
                case FormWindowState.Minimized:
                    WriteFiles.WriteInt(fs, 5, 1);
                    break;
                case FormWindowState.Normal:
                    WriteFiles.WriteInt(fs, 5, 0);
                    break;
            }

            WriteFiles.WriteBool(fs, 6, m_DesignerToolboxCollapsed);

            WriteFiles.WriteInt(fs, 7, (int)m_ProxyType);
            WriteFiles.WriteString(fs, 8, m_ProxyAddress);
            WriteFiles.WriteInt(fs, 9, m_ProxyPort);
            WriteFiles.WriteBool(fs, 16, m_ProxyBypassForLocal);

            WriteFiles.WriteInt(fs, 17, (int)m_DesignerUpdate);

            WriteFiles.WriteInt(fs, 18, m_ErrorWindowSize.Width);
            WriteFiles.WriteInt(fs, 19, m_ErrorWindowSize.Height);

            // Each history entry is written as tag 65 for the title, then 66 for the path and 67
            // for the date, followed by a byte of 137. The loader depends on this order because 66
            // and 67 update the most recently added entry. An empty title is saved as a
            // placeholder, so a title record is always present to start each entry.
            foreach (ProjectHistory ph in History)
            {
                if (string.IsNullOrEmpty(ph.Title))
                    WriteFiles.WriteString(fs, 65, "[Untitled project]");
                else
                    WriteFiles.WriteString(fs, 65, ph.Title);

                WriteFiles.WriteString(fs, 66, ph.FullPath);
                WriteFiles.WriteDateTime(fs, 67, ph.DateModified);

                fs.WriteByte(137);
            }

            // The version is always written; the encrypted date only when one exists, so a null
            // value leaves out tag 33 entirely.
            WriteFiles.WriteInt(fs, 32, TrialVersionFrom);
            if (TrialEncryptedDate != null)
                WriteFiles.WriteByteArray(fs, 33, TrialEncryptedDate);

            // The closing 255 is the end byte that LoadSettingsFile passes to ReachedEndByte to
            // stop its loop.
            fs.WriteByte(255);
            fs.Close();
        }

        /// <summary>
        /// Any exception while parsing settings.bin is swallowed, leaving the fields at their
        /// defaults or at whatever was read before the failure.
        /// </summary>
        public void LoadSettings(bool decryptTrialData)
        {
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string binSettingsLocation = Path.Combine(appData, "norleVo\\settings.bin");

            //create consolidated folder
            if (!Directory.Exists(appData + "\\norleVo"))
            {
                if (Directory.Exists(appData + "\\InstantUpdate"))
                    Directory.Move(appData + "\\InstantUpdate", appData + "\\norleVo");
                else
                    Directory.CreateDirectory(appData + "\\norleVo");
            }

            if (File.Exists(binSettingsLocation))
            {
                FileStream fs = null;

                try
                {
                    fs = new FileStream(binSettingsLocation, FileMode.Open, FileAccess.Read);
                    // LoadSettingsFile closes the stream itself on its normal paths; the catch
                    // only closes it when an exception cuts reading short.
                    LoadSettingsFile(fs);
                }
                catch (Exception)
                {
                    if (fs != null)
                        fs.Close();
                }
            }

            //after reading all data, if we want to decrypt the data, we do
            if (decryptTrialData)
            {
                // A version below 1, including the 0 left when tag 32 was never read, resets the
                // version to 1 and drops the stored encrypted date. The trial check then receives
                // null.
                if (TrialVersionFrom < 1)
                {
                    TrialVersionFrom = 1;

                    //clear the old data
                    TrialEncryptedDate = null;
                }

                //decrypt trial data and then determine how many days remain in the trial
                IsTrialExpired = Trial.IsTrialExpired(ref TrialEncryptedDate, ref TrialDaysRemaining);

                //save trial data if the key didn't exist
                if (File.Exists(binSettingsLocation) == false)
                    SaveSettings();
            }
        }

        /// <summary>
        /// Expects m_Themes to hold no user themes yet, since defaults are read straight into it
        /// and user themes are appended after them. Errors in either XML file are swallowed,
        /// keeping the themes read before the failure.
        /// </summary>
        public void LoadImageTemplates()
        {
            #region build xmlTemplate locations
            string xmlLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates\\ImageTemplates.xml");
            string userXmlLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "norleVo\\ImageTemplates.xml");
            #endregion

            #region load default templates
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(xmlLocation);
                // With no resolver, the reader does not fetch external resources named in the XML.
                reader.XmlResolver = null;
                ReadTemplateFile(reader, m_Themes, false);
            }
            catch (Exception)
            {
                if (reader != null)
                    reader.Close();
            }
            #endregion

            List<ClientTheme> userThemes = new List<ClientTheme>();

            #region load user templates
            try
            {
                reader = new XmlTextReader(userXmlLocation);
                reader.XmlResolver = null;
                ReadTemplateFile(reader, userThemes, true);
            }
            catch (Exception)
            {
                if (reader != null)
                    reader.Close();
            }
            #endregion

            #region merge user templates with the defaults
            // A user theme is merged into a default only when FindTheme's index really holds a
            // theme of that name. This is needed because FindTheme returns 0 on a miss: with
            // defaults "Classic" and "Red", a user theme overriding "Blue" gets index 0, "Classic"
            // does not match, and the theme is kept as its own. With no defaults at all,
            // m_Themes[0] throws, the catch absorbs it, and the theme is kept as well.
            for (int i = 0; i < userThemes.Count; i++)
            {
                try
                {
                    // A theme that overrides a theme not among the defaults is kept as a theme of its own.
                    if (!string.IsNullOrEmpty(userThemes[i].OverridesName)
                        && string.Compare(m_Themes[FindTheme(userThemes[i].OverridesName)].Name.Trim(), userThemes[i].OverridesName.Trim(), true) == 0)
                    {
                        //merge the templates
                        m_Themes[FindTheme(userThemes[i].OverridesName)].Merge(userThemes[i]);

                        //remove the template
                        userThemes.Remove(userThemes[i]);

                        //the collection of templates has changed
                        //  need to move back one index
                        i--;
                    }
                }
                catch (Exception) { }
            }

            //add all non-modifed user templates
            m_Themes.AddRange(userThemes);
            #endregion

            #region change templates from relative 2 absolute paths
            // Items before Count minus the leftover user count resolve against the templates
            // folder, and the rest against the user folder. With 5 defaults and 3 user themes, one
            // of them merged, there are 7 themes: indexes 0 to 4 use the default folder and 5 to 6
            // the user folder. Merged user data stays in a default slot, so it uses the default
            // folder.
            for (int i = 0; i < m_Themes.Count; i++)
            {
                if (i < m_Themes.Count - userThemes.Count)  //default templates
                    RelativeToAbsolute(i, Path.GetDirectoryName(xmlLocation));
                else    //user templates
                    RelativeToAbsolute(i, Path.GetDirectoryName(userXmlLocation));
            }
            #endregion
        }

        /// <summary>
        /// Defaults are added without any duplicate check, while each user file goes through
        /// AddLanguage. A user file whose English name matches a default, ignoring case, therefore
        /// replaces that default rather than appending.
        /// </summary>
        public void LoadLanguages()
        {
            string langLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages\\");
            string userLangLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "norleVo\\Languages\\");
            List<string> defaultLangFiles = new List<string>();
            List<string> userLangFiles = new List<string>();

            if (Directory.Exists(langLocation))
                defaultLangFiles.AddRange(Directory.GetFiles(langLocation, "*.xml", SearchOption.TopDirectoryOnly));

            if (Directory.Exists(userLangLocation))
                userLangFiles.AddRange(Directory.GetFiles(userLangLocation, "*.xml", SearchOption.TopDirectoryOnly));

            foreach (string s in defaultLangFiles)
            {
                LanguageInfo li = ReadLanguageInfo(s);

                // Files with neither a local nor an English name get a null CombinedName and are
                // skipped.
                if (li.CombinedName != null)
                {
                    m_Languages.Add(li);
                }
            }

            //try and add all the other languages
            foreach (string s in userLangFiles)
            {
                AddLanguage(s, null);
            }
        }

        /// <summary>
        /// Reads only the Lang and LangEn element texts, stopping once both are found, and builds
        /// the display name from them. "German" and "Deutsch" give "German (Deutsch)", and a local
        /// name alone gives just "Deutsch". With neither, CombinedName stays null, which callers
        /// treat as an unusable file. Read errors are swallowed, and whatever was read before them
        /// is kept.
        /// </summary>
        private static LanguageInfo ReadLanguageInfo(string filename)
        {
            XmlTextReader reader = null;
            LanguageInfo languageInfo = new LanguageInfo(filename);

            string enName = null;
            string localName = null;

            try
            {
                reader = new XmlTextReader(filename);
                reader.XmlResolver = null;

                // ReadString moves the reader past the element's text, so the loop continues from
                // after the element it just read.
                while (reader.Read() && (enName == null || localName == null))
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.LocalName.Equals("Lang")) localName = reader.ReadString();
                        if (reader.LocalName.Equals("LangEn")) languageInfo.EnglishName = enName = reader.ReadString();
                    }
                }

                reader.Close();
            }
            catch (Exception)
            {
                if (reader != null)
                    reader.Close();
            }

            if (!string.IsNullOrEmpty(enName))
                languageInfo.CombinedName = enName;

            if (!string.IsNullOrEmpty(localName))
            {
                bool hasName = languageInfo.CombinedName != null;

                if (hasName)
                    languageInfo.CombinedName += " (";
                else
                    languageInfo.CombinedName = "";

                languageInfo.CombinedName += localName;

                if (hasName)
                    languageInfo.CombinedName += ")";
            }

            return languageInfo;
        }

        /// <summary>
        /// Leaves null and rooted paths as they are, and joins relative side and top image paths
        /// onto the given folder. The theme is stored back at the same index only when a path was
        /// changed.
        /// </summary>
        private void RelativeToAbsolute(int i, string path)
        {
            ClientTheme t = m_Themes[i];
            bool changed = false;

            if (t.SideFilename != null && !Path.IsPathRooted(t.SideFilename))
            {
                changed = true;
                t.SideFilename = Path.Combine(path, t.SideFilename);
            }

            if (t.TopFilename != null && !Path.IsPathRooted(t.TopFilename))
            {
                changed = true;
                t.TopFilename = Path.Combine(path, t.TopFilename);
            }

            if (changed)
                m_Themes[i] = t;
        }

        #region Read Settings/template files

        /// <summary>
        /// Reads the header, then a run of tag bytes and values until ReachedEndByte reports the
        /// 255 end byte. A wrong header closes the stream and returns, leaving every field at its
        /// default. Values are applied in file order, so a later record of the same tag wins.
        /// </summary>
        private void LoadSettingsFile(Stream fs)
        {
            //stores the version
            byte[] bufferVer = new byte[7];
            string properVersion = "";

            int currentHistory = -1;

            #region read header

            fs.Read(bufferVer, 0, 7);          //version #
            properVersion = Encoding.UTF8.GetString(bufferVer);
            if (properVersion != "IUSTFV2")
            {
                fs.Close();
                return; //invalid version
            }

            #endregion

            // Casting to byte turns ReadByte's -1 at end of stream into 255, the same value as the
            // end byte.
            byte b = (byte)fs.ReadByte();
            while (!ReadFiles.ReachedEndByte(fs, b, 255))
            {
                switch (b)
                {
                    // Reading an X position is what marks the position as stored, so a file with
                    // tag 2 and no tag 1 leaves WindowPositionSet false.
                    case 1:
                        WindowPositionSet = true;
                        m_WindowPosition.X = ReadFiles.ReadInt(fs);
                        break;
                    case 2:
                        m_WindowPosition.Y = ReadFiles.ReadInt(fs);
                        break;
                    case 3:
                        m_WindowSize.Width = ReadFiles.ReadInt(fs);
                        break;
                    case 4:
                        m_WindowSize.Height = ReadFiles.ReadInt(fs);
                        break;
                    case 5:
                        switch (ReadFiles.ReadInt(fs))
                        {
                            case 2:
                                m_WindowState = FormWindowState.Maximized;
                                break;
                            case 1:
                                m_WindowState = FormWindowState.Minimized;
                                break;
                            case 0:
                                m_WindowState = FormWindowState.Normal;
                                break;
                        }
                        break;
                    case 6:
                        m_DesignerToolboxCollapsed = ReadFiles.ReadBool(fs);
                        break;
                    case 7:
                        m_ProxyType = (ProxyType)ReadFiles.ReadInt(fs);
                        break;
                    case 8:
                        m_ProxyAddress = ReadFiles.ReadString(fs);
                        break;
                    case 9:
                        m_ProxyPort = ReadFiles.ReadInt(fs);
                        break;
                    case 16:
                        m_ProxyBypassForLocal = ReadFiles.ReadBool(fs);
                        break;
                    case 17:
                        m_DesignerUpdate = (UpdateType)ReadFiles.ReadInt(fs);
                        break;
                    case 18:
                        m_ErrorWindowSize.Width = ReadFiles.ReadInt(fs);
                        break;
                    case 19:
                        m_ErrorWindowSize.Height = ReadFiles.ReadInt(fs);
                        break;
                    case 32:
                        TrialVersionFrom = ReadFiles.ReadInt(fs);
                        break;
                    case 33:
                        TrialEncryptedDate = ReadFiles.ReadByteArray(fs);
                        break;
                    // Tag 65 starts a new history entry, and 66 and 67 fill the newest one. A 66
                    // or 67 record must therefore come after a 65; otherwise History[-1] throws,
                    // which LoadSettings absorbs, and reading stops there.
                    case 65:
                        History.Add(new ProjectHistory(ReadFiles.ReadString(fs)));
                        currentHistory++;
                        break;
                    case 66:
                        History[currentHistory].FullPath = ReadFiles.ReadString(fs);
                        break;
                    case 67:
                        History[currentHistory].DateModified = ReadFiles.ReadDateTime(fs);
                        break;

                    // Tags 10 to 15, the 137 entry separator and any unknown tag are handed to
                    // SkipField together with the tag byte.
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    default:
                        ReadFiles.SkipField(fs, b);
                        break;
                }

                //read the next byte in the file
                b = (byte)fs.ReadByte();
            }

            // The stream is closed before the proxy is applied, so a proxy failure below cannot
            // leave the file open.
            fs.Close();

            // NoProxy clears the default proxy for WebRequest calls, and CustomProxy builds an
            // http URI from the address and port, so port 8080 gives a URI ending in ":8080".
            // Other types leave the default proxy untouched. If the URI or proxy cannot be built,
            // the type falls back to DefaultIE, and the default proxy is left as it was.
            try
            {
                if (m_ProxyType == ProxyType.NoProxy)
                    WebRequest.DefaultWebProxy = null;
                else if (m_ProxyType == ProxyType.CustomProxy)
                    WebRequest.DefaultWebProxy = new WebProxy(new Uri("http://" + m_ProxyAddress + ":" + m_ProxyPort), m_ProxyBypassForLocal);
            }
            catch (Exception)
            {
                m_ProxyType = ProxyType.DefaultIE;
            }
        }

        /// <summary>
        /// Adds one theme per Template element in document order, tags each with the userThemes
        /// flag, and closes the reader when done. A fresh ClientTheme is made after each add, so
        /// entries do not share an object.
        /// </summary>
        private static void ReadTemplateFile(XmlTextReader reader, List<ClientTheme> templates, bool userThemes)
        {
            ClientTheme tempTempl = new ClientTheme();

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.LocalName.Equals("Template"))
                        {
                            ReadTemplateNode(reader, tempTempl);
                            templates.Add(tempTempl);
                            tempTempl.UserTheme = userThemes;
                            tempTempl = new ClientTheme();
                        }
                        break;
                }
            }

            reader.Close();
        }

        /// <summary>
        /// Reads child elements until the closing Template tag. Elements it does not know are
        /// passed over, and a later duplicate overwrites an earlier value.
        /// </summary>
        private static void ReadTemplateNode(XmlTextReader reader, ClientTheme tempTempl)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName.Equals("Template")) return;

                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.LocalName.Equals("Name"))
                        tempTempl.Name = reader.ReadString();

                    if (reader.LocalName.Equals("Overrides"))
                        tempTempl.OverridesName = reader.ReadString();

                    if (reader.LocalName.Equals("TopImage"))
                        ReadTopImage(reader, tempTempl);

                    if (reader.LocalName.Equals("SideImage"))
                        ReadSideImage(reader, tempTempl);
                }
            }
        }

        /// <summary>
        /// Takes only Filename elements found before the closing SideImage tag; other content
        /// inside is ignored.
        /// </summary>
        private static void ReadSideImage(XmlTextReader reader, ClientTheme tempTempl)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName.Equals("SideImage")) return;

                if (reader.NodeType == XmlNodeType.Element && reader.LocalName.Equals("Filename"))
                    tempTempl.SideFilename = reader.ReadString();
            }
        }

        /// <summary>
        /// Scans every element down to the closing TopImage tag, at any depth, so the Indent and
        /// Color written inside HeaderText are still found. An Align that does not parse, matched
        /// ignoring case, becomes Left. An Indent that is not an integer throws out to
        /// LoadImageTemplates, which stops reading that file.
        /// </summary>
        private static void ReadTopImage(XmlTextReader reader, ClientTheme tempTempl)
        {
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName.Equals("TopImage")) return;

                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.LocalName.Equals("Align"))
                    {
                        try
                        {
                            tempTempl.Align = (ImageAlign)Enum.Parse(typeof(ImageAlign), reader.ReadString(), true);
                        }
                        catch (Exception)
                        {
                            tempTempl.Align = ImageAlign.Left;
                        }
                    }

                    if (reader.LocalName.Equals("Filename"))
                        tempTempl.TopFilename = reader.ReadString();

                    if (reader.LocalName.Equals("Indent"))
                        tempTempl.TextIndent = Convert.ToInt32(reader.ReadString());

                    if (reader.LocalName.Equals("Color"))
                        tempTempl.TextColor = reader.ReadString();

                    // Only the presence of HideDiv matters; its content is not read.
                    if (reader.LocalName.Equals("HideDiv"))
                        tempTempl.HideHeaderDivider = true;
                }
            }
        }

        #endregion

        #region Write template file

        /// <summary>
        /// Writes an indented Templates document holding only user themes and defaults that carry
        /// an override name, the same set LoadImageTemplates can restore. Empty names, override
        /// names and file names are left out. The writer is flushed and closed at the end.
        /// </summary>
        private static void WriteTemplateFile(XmlTextWriter writer, List<ClientTheme> templates)
        {
            writer.Formatting = Formatting.Indented;
            writer.IndentChar = '\t';
            writer.Indentation = 1;
            writer.Namespaces = false;
            writer.WriteStartDocument();
            writer.WriteStartElement("Templates");

            foreach (ClientTheme tempTempl in templates)
            {
                if (!tempTempl.UserTheme && string.IsNullOrEmpty(tempTempl.OverridesName))
                    continue;

                //write info
                writer.WriteStartElement("Template");
                if (!string.IsNullOrEmpty(tempTempl.Name))
                {
                    writer.WriteStartElement("Name");
                    writer.WriteString(tempTempl.Name);
                    writer.WriteEndElement();
                }
                if (!string.IsNullOrEmpty(tempTempl.OverridesName))
                {
                    writer.WriteStartElement("Overrides");
                    writer.WriteString(tempTempl.OverridesName);
                    writer.WriteEndElement();
                }

                //write side info
                if (!string.IsNullOrEmpty(tempTempl.SideFilename))
                {
                    writer.WriteStartElement("SideImage");
                    writer.WriteStartElement("Filename");
                    writer.WriteString(tempTempl.SideFilename);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }

                //write top info
                if (!string.IsNullOrEmpty(tempTempl.TopFilename))
                {
                    writer.WriteStartElement("TopImage");
                    writer.WriteStartElement("Align");
                    writer.WriteString(tempTempl.Align.ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("Filename");
                    writer.WriteString(tempTempl.TopFilename);
                    writer.WriteEndElement();
                    // Indent and Color are saved only for Fill alignment, so for other alignments
                    // they read back as their defaults.
                    if (tempTempl.Align == ImageAlign.Fill)
                    {
                        writer.WriteStartElement("HeaderText");
                        writer.WriteStartElement("Indent");
                        writer.WriteString(tempTempl.TextIndent.ToString());
                        writer.WriteEndElement();
                        if (!string.IsNullOrEmpty(tempTempl.TextColor))
                        {
                            writer.WriteStartElement("Color");
                            writer.WriteString(tempTempl.TextColor);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    if (tempTempl.HideHeaderDivider)
                    {
                        writer.WriteStartElement("HideDiv");
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            writer.Flush();
            writer.Close();
        }

        #endregion
    }
}
