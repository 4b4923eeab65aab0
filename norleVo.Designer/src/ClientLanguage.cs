using System.Reflection;
using System.Text;
using System.Xml;
using norleVo.Designer;

namespace norleVo.Common
{
    /// <summary>
    /// The texts of the update client's buttons, screens, progress steps and errors. A new
    /// instance holds the English texts. Texts may hold variables such as %product%, which the
    /// update client fills in when it shows them.
    /// </summary>
    public class ClientLanguage
    {
        // The local and the English name of the language. The file stores them as Lang and LangEn.
        public string Name, EnglishName;

        public string NextButton, UpdateButton, FinishButton, CancelButton;

        public ScreenDialog CancelDialog, ProcessDialog;
        public string ClosePrc, CloseAllPrc, CancelUpdate;

        public ScreenDialog Checking, UpdateInfo, DownInstall;
        public string Download, Extract, Processes, PreExec, Files, Registry, Optimize, TempFiles, SelfUpdate, DownloadingSelfUpdate;

        public ScreenDialog SuccessUpdate, AlreadyLatest, NoUpdateToLatest, UpdateError;
        public string ServerError, DownloadError, GeneralUpdateError, AdminError, SelfUpdateInstallError;

        public string UpdateBottom, FinishBottom;

        public ScreenDialog Uninstall;
        public string UninstallFiles, UninstallRegistry;

        /// <summary>
        /// True asks for the texts with their variables filled in, as the update client shows
        /// them. The designer sets it to false: it shows, edits and saves the texts as written,
        /// variables included, and fills in nothing.
        /// </summary>
        public bool ReturnParsedStrings = true;

        public ClientLanguage()
        {
            ResetLanguage();
        }

        /// <summary>
        /// Puts back the English texts, each screen as a new ScreenDialog.
        /// </summary>
        public void ResetLanguage()
        {
            // English has no separate local name, so its entry in the language list is just
            // "English".
            Name = null;
            EnglishName = "English";

            NextButton = "Next";
            UpdateButton = "Update";
            FinishButton = "Finish";
            CancelButton = "Cancel";

            CancelDialog = new ScreenDialog("Cancel update?", null,
                "Are you sure you want to cancel the update? %product% will stay as it was before the update.");
            ProcessDialog = new ScreenDialog("Close programs", null,
                "The programs listed below must be closed before %product% can be updated. Close them, or click \"Close Process\" to close them for you.");
            ClosePrc = "Close Process";
            CloseAllPrc = "Close All Processes";
            CancelUpdate = "Cancel Update";

            Checking = new ScreenDialog("Searching for updates", "Please wait while %product% looks for updates.",
                "Checking the update server for a newer version of %product%.");
            UpdateInfo = new ScreenDialog("Update available", "A new version of %product% is available.",
                "The changes in the new version are listed below.");
            DownInstall = new ScreenDialog("Updating %product%", "Please wait while %product% is updated.",
                "The update is being downloaded and installed. This may take a few minutes.");
            Download = "Downloading the update";
            Extract = "Extracting the update";
            Processes = "Closing programs";
            PreExec = "Running programs before the update";
            Files = "Updating files";
            Registry = "Updating the registry";
            Optimize = "Optimizing and running programs";
            TempFiles = "Removing temporary files";
            SelfUpdate = "Installing the new updater";
            DownloadingSelfUpdate = "Downloading the new updater";

            SuccessUpdate = new ScreenDialog("Update successful", null, "%product% has been updated to the latest version.");
            AlreadyLatest = new ScreenDialog("Latest version already installed", null, "You already have the latest version of %product%.");
            NoUpdateToLatest = new ScreenDialog("No update to the latest version", null,
                "A newer version of %product% exists, but it cannot be installed as an update of the version you have.");
            UpdateError = new ScreenDialog("Update failed", null, null);
            ServerError = "The update server could not be reached or sent a file that could not be read.";
            DownloadError = "The update could not be downloaded.";
            GeneralUpdateError = "The update could not be installed.";
            AdminError = "You need administrator rights to update %product%. Log in as an administrator and try again.";
            SelfUpdateInstallError = "The new version of the updater could not be installed.";

            UpdateBottom = "Click Update to install the new version.";
            FinishBottom = "Click Finish to close.";

            Uninstall = new ScreenDialog("Uninstalling updates", "Please wait while the updates of %product% are removed.",
                "The files and registry changes the updates added are being removed.");
            UninstallFiles = "Removing files";
            UninstallRegistry = "Removing registry changes";
        }

        /// <summary>
        /// Reads a file written by Save. Only the texts found in it are replaced, so calling
        /// ResetLanguage first leaves English texts where the file has none.
        /// </summary>
        public void Open(string filename)
        {
            XmlTextReader reader = new XmlTextReader(filename);
            reader.XmlResolver = null;

            // The screen whose Title, SubTitle and Content elements are being read.
            ScreenDialog dialog = null;

            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                    continue;

                if (reader.Depth == 1)
                {
                    FieldInfo field = FieldOfElement(reader.LocalName);
                    dialog = field == null ? null : field.GetValue(this) as ScreenDialog;

                    if (field != null && field.FieldType == typeof(string))
                        field.SetValue(this, reader.ReadString());
                }
                else if (reader.Depth == 2 && dialog != null)
                {
                    if (reader.LocalName == "Title")
                        dialog.Title = reader.ReadString();
                    else if (reader.LocalName == "SubTitle")
                        dialog.SubTitle = reader.ReadString();
                    else if (reader.LocalName == "Content")
                        dialog.Content = reader.ReadString();
                }
            }

            reader.Close();
        }

        /// <summary>
        /// Writes every text as an element named after its field (Name and EnglishName as Lang
        /// and LangEn, which the designer's language list reads) and each screen as an element
        /// holding Title, SubTitle and Content. Null texts are left out.
        /// </summary>
        public void Save(string filename)
        {
            XmlTextWriter writer = new XmlTextWriter(filename, Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.IndentChar = '\t';
            writer.Indentation = 1;
            writer.WriteStartDocument();
            writer.WriteStartElement("Translation");

            foreach (FieldInfo field in typeof(ClientLanguage).GetFields())
            {
                object value = field.GetValue(this);

                if (value is string)
                    WriteText(writer, ElementOfField(field.Name), (string)value);
                else if (value is ScreenDialog)
                {
                    writer.WriteStartElement(field.Name);
                    WriteText(writer, "Title", ((ScreenDialog)value).Title);
                    WriteText(writer, "SubTitle", ((ScreenDialog)value).SubTitle);
                    WriteText(writer, "Content", ((ScreenDialog)value).Content);
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
        }

        static void WriteText(XmlTextWriter writer, string element, string text)
        {
            if (text != null)
                writer.WriteElementString(element, text);
        }

        static string ElementOfField(string fieldName)
        {
            if (fieldName == "Name")
                return "Lang";

            return fieldName == "EnglishName" ? "LangEn" : fieldName;
        }

        static FieldInfo FieldOfElement(string element)
        {
            if (element == "Lang")
                return typeof(ClientLanguage).GetField("Name");

            return typeof(ClientLanguage).GetField(element == "LangEn" ? "EnglishName" : element);
        }
    }
}
