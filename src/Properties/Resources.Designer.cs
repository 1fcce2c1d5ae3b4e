namespace Tool.MainForm.Properties
{
    using System.Drawing;

    /// <summary>Strongly typed access to the images in Resources.resx.</summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new System.Resources.ResourceManager("Tool.MainForm.Properties.Resources", typeof(Resources).Assembly);

        private static Bitmap Get(string name) => (Bitmap)ResourceManager.GetObject(name);

        internal static Bitmap chrome => Get(nameof(chrome));
        internal static Bitmap yanzhengma => Get(nameof(yanzhengma));
        internal static Bitmap zhuce => Get(nameof(zhuce));
        internal static Bitmap jiarujiazu => Get(nameof(jiarujiazu));
        internal static Bitmap upgrade => Get(nameof(upgrade));
        internal static Bitmap deallink => Get(nameof(deallink));
        internal static Bitmap link => Get(nameof(link));
        internal static Bitmap batchdown => Get(nameof(batchdown));
        internal static Bitmap regex => Get(nameof(regex));
        internal static Bitmap right => Get(nameof(right));
    }
}
