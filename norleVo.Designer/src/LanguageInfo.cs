namespace norleVo.Designer
{
    public class LanguageInfo
    {
        public string EnglishName;
        public string CombinedName;
        public string FileLocation;
        public bool UserLanguage;

        // used to support user languages
        public string OverwriteLanguage;

        public LanguageInfo()
        {
        }

        // sets the file location
        public LanguageInfo(string loc)
        {
            // The names and OverwriteLanguage stay null and UserLanguage stays false.
            FileLocation = loc;
        }
    }
}
