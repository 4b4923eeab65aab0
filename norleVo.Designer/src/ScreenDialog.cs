namespace norleVo.Designer
{
    /// <summary>
    /// The texts of one screen or dialog of the update client. Screens that show no subtitle
    /// (or no content) keep that text null.
    /// </summary>
    public class ScreenDialog
    {
        public string Title;
        public string SubTitle;
        public string Content;

        public ScreenDialog(string title, string subTitle, string content)
        {
            Title = title;
            SubTitle = subTitle;
            Content = content;
        }
    }
}
