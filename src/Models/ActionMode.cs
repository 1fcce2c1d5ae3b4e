namespace Tool.Models
{
    /// <summary>The program's modes and steps; the number of the chosen mode is what gets saved.</summary>
    public enum ActionMode
    {
        Main = 0,
        SiteDownload = 1,
        SiteImageDownload = 2,
        SiteAll = 3,
        PageBats = 4,
        SiteAllBat = 5,
        SiteImages = 6,
        GenLinks = 7,
        DealLinks = 8,
        ExtractLinks = 9,
        DownFile = 10,
        PageListDownload = 11,
        FileListDownload = 12,
        SiteListDownload = 13,
    }

    /// <summary>The state file's content: the number of the last chosen mode.</summary>
    public class SavedState
    {
        public int A { get; set; }
    }

    /// <summary>One entry of an option combo box.</summary>
    public class ComboItem
    {
        public ComboItem(string displayText, string realValue)
        {
            DisplayText = displayText;
            RealValue = realValue;
        }

        public string DisplayText { get; set; }

        public string RealValue { get; set; }
    }
}
