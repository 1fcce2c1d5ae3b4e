namespace Tool.MainForm
{
    /// <summary>
    /// Speed is the received speed in K/s, a double with no range enforced here.
    /// </summary>
    class StatusBarModel
    {
        public string StatusText { get; set; }

        public double Speed { get; set; }
    }
}
