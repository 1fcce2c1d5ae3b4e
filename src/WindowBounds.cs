/*
 * Window size and position as integer width, height, left and top.
 */
namespace Tool.MainForm
{
    class WindowBounds
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public int Left { get; set; }

        public int Top { get; set; }
    }
}
