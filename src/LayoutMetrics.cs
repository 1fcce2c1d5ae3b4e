/*
 * Sizes and origin points for a window and its regions (client area, header, body, footer and
 * panel), with no layout logic of its own.
 */
using System.Drawing;

namespace Tool.MainForm
{
    /// <summary>
    /// 窗口数据模型
    /// </summary>
    class LayoutMetrics
    {
        public Size WindowSize { get; set; }

        public Size ClientSize { get; set; }

        public Point ButtonOrigin { get; set; }

        public Size HeaderSize { get; set; }

        public Size BodySize { get; set; }

        public Point BodyOrigin { get; set; }

        public Size FooterSize { get; set; }

        public Point FooterOrigin { get; set; }

        public Size PanelSize { get; set; }

        public Point PanelOrigin { get; set; }
    }
}
