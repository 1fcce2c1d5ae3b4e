namespace Tool.MainForm
{
    /// <summary>
    /// Progress is a double with no range enforced here.
    /// </summary>
    class StatusBarModel
    {
        public string StatusText { get; set; }

        public double Progress { get; set; }
    }
}
