// Stand-in for the maker's DwrUi library (not served by any registry): only the members the
// program calls, written from its callers. BaseForm is a plain Form with the maker's DragSize
// switch and the short-lived message boxes the forms show.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DwrUi { }
namespace DwrUi.Common { }
namespace DwrUi.UiMethod { }
namespace DwrUi.Utilities { }

namespace DwrUi.Forms
{
    public class BaseForm : Form
    {
        /// <summary>Whether the user may resize the window by dragging its border.</summary>
        public bool DragSize
        {
            get => FormBorderStyle == FormBorderStyle.Sizable;
            set => FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
        }

        public void Message(string msg, int ms) => Toast.Show(this, msg, ms, Color.FromArgb(200, 60, 60));

        public void Success(string msg, int ms) => Toast.Show(this, msg, ms, Color.FromArgb(40, 150, 70));

        /// <summary>Closes the form on Esc; other keys are left to the form.</summary>
        public bool Esc(Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return false;
        }
    }

    /// <summary>A message that shows over its owner and closes itself after the given time.</summary>
    public class Toast : Form
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White };

        private Toast(string msg, int ms, Color back)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = back;
            label.Text = msg;
            Controls.Add(label);
            Size = new Size(Math.Max(160, TextRenderer.MeasureText(msg ?? "", label.Font).Width + 40), 40);
            var timer = new Timer { Interval = Math.Max(1, ms) };
            timer.Tick += (s, e) => { timer.Dispose(); Close(); };
            timer.Start();
        }

        public static void Show(Form owner, string msg, int ms, Color back)
        {
            var t = new Toast(msg, ms, back);
            if (owner != null)
            {
                t.Owner = owner;
                t.Location = new Point(owner.Left + (owner.Width - t.Width) / 2, owner.Top + (owner.Height - t.Height) / 2);
            }
            t.Show();
        }
    }
}
