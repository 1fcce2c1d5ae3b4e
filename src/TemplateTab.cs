/*
 * Pairs a PatternModel template with a Button; it holds data only.
 */
using System.Windows.Forms;

namespace Tool.MainForm
{
    class TemplateTab
    {
        public Models.PatternModel Template { get; set; }

        public Button Btn { get; set; }
    }
}
