/*
 * Holds an error message whose title, text, footer text and footer link are set only at
 * construction. The footer parts default to empty, and the parameterless constructor makes an
 * all-empty message.
 */
namespace CollaborationUtils
{
    public class ErrorInfo
    {
        public ErrorInfo()
            : this(string.Empty, string.Empty)
        {
        }

        public ErrorInfo(string title, string text, string footText = "", string footLink = "")
        {
            Title = title;
            Text = text;
            FootText = footText;
            FootLink = footLink;
        }

        public string Title { get; private set; }
        public string Text { get; private set; }
        public string FootText { get; private set; }
        public string FootLink { get; private set; }
    }
}
