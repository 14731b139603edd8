// Stand-in for the NotificationWindow.PopupNotifier component, which no package registry serves.
// Written from SolbelorParent, its only user: the properties it sets, the Click event and
// Popup(). It shows a small borderless window above the tray (bottom-right of the screen) with a
// header bar, the title, the content and the footer text, hides it after Delay milliseconds, and
// raises Click when the window is clicked.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NotificationWindow
{
    public class PopupNotifier : Component
    {
        public event EventHandler Click;

        public Color ContentColor { get; set; } = SystemColors.ControlText;
        public Font ContentFont { get; set; } = SystemFonts.DefaultFont;
        public Color ContentHoverColor { get; set; } = SystemColors.HotTrack;
        public Font ContentHoverFont { get; set; } = SystemFonts.DefaultFont;
        public Padding ContentPadding { get; set; }
        public string ContentText { get; set; } = string.Empty;
        public int Delay { get; set; } = 3000;
        public Color FooterColor { get; set; } = SystemColors.ControlText;
        public Font FooterFont { get; set; } = SystemFonts.DefaultFont;
        public Color FooterHoverColor { get; set; } = SystemColors.HotTrack;
        public Font FooterHoverFont { get; set; } = SystemFonts.DefaultFont;
        public Padding FooterPadding { get; set; }
        public string FooterText { get; set; } = string.Empty;
        public Color HeaderColor { get; set; } = SystemColors.ControlDark;
        public int HeaderHeight { get; set; } = 9;
        public Image Image { get; set; }
        public Padding ImagePadding { get; set; }
        public ContextMenuStrip OptionsMenu { get; set; }
        public bool ShowGrip { get; set; } = true;
        public Size Size { get; set; } = new Size(400, 100);
        public Color TitleColor { get; set; } = SystemColors.ControlText;
        public Font TitleFont { get; set; } = SystemFonts.DefaultFont;
        public Font TitleHoverFont { get; set; } = SystemFonts.DefaultFont;
        public Padding TitlePadding { get; set; }
        public string TitleText { get; set; } = string.Empty;

        private PopupWindow _window;
        private Timer _timer;

        /// <summary>
        /// Shows the notification with the current texts, replacing one still on screen, and
        /// starts the Delay countdown that hides it. The pointer over the window holds it open.
        /// </summary>
        public void Popup()
        {
            if (_window == null || _window.IsDisposed)
            {
                _window = new PopupWindow(this);
                _timer = new Timer();
                _timer.Tick += delegate
                {
                    if (!_window.Hovered)
                    {
                        _timer.Stop();
                        _window.Hide();
                    }
                };
            }
            _timer.Stop();
            _window.Size = Size;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            _window.Location = new Point(area.Right - Size.Width - 2, area.Bottom - Size.Height - 2);
            _window.Invalidate();
            // The window shows and hides at once in this stub, while the library's PopupNotifier
            // fades it in and out over its AnimationDuration.
            _window.Show();
            _timer.Interval = Math.Max(1, Delay);
            _timer.Start();
        }

        internal void OnClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_timer != null) _timer.Dispose();
                if (_window != null) _window.Dispose();
            }
            base.Dispose(disposing);
        }

        private class PopupWindow : Form
        {
            private readonly PopupNotifier _owner;
            public bool Hovered;

            public PopupWindow(PopupNotifier owner)
            {
                _owner = owner;
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                TopMost = true;
                StartPosition = FormStartPosition.Manual;
                BackColor = Color.White;
                DoubleBuffered = true;
                // Here OptionsMenu opens on a right-click anywhere on the window, whereas the
                // library shows it from an options button when ShowOptionsButton is set.
                ContextMenuStrip = owner.OptionsMenu;
                MouseEnter += delegate { Hovered = true; Invalidate(); };
                MouseLeave += delegate { Hovered = false; Invalidate(); };
                MouseClick += delegate (object s, MouseEventArgs e)
                {
                    if (e.Button != MouseButtons.Left)
                        return;
                    Hide();
                    _owner.OnClick();
                };
            }

            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                using (Brush header = new SolidBrush(_owner.HeaderColor))
                    g.FillRectangle(header, 0, 0, Width, _owner.HeaderHeight);
                g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);

                int left = 0;
                if (_owner.Image != null)
                {
                    Padding p = _owner.ImagePadding;
                    g.DrawImage(_owner.Image, p.Left, _owner.HeaderHeight + p.Top);
                    left = p.Left + _owner.Image.Width + p.Right;
                }

                int top = _owner.HeaderHeight;
                top = DrawText(g, _owner.TitleText, Hovered ? _owner.TitleHoverFont : _owner.TitleFont, _owner.TitleColor, _owner.TitlePadding, left, top);
                DrawText(g, _owner.ContentText, Hovered ? _owner.ContentHoverFont : _owner.ContentFont, Hovered ? _owner.ContentHoverColor : _owner.ContentColor, _owner.ContentPadding, left, top);

                Font footerFont = Hovered ? _owner.FooterHoverFont : _owner.FooterFont;
                int footerTop = Height - footerFont.Height - _owner.FooterPadding.Vertical - 2;
                DrawText(g, _owner.FooterText, footerFont, Hovered ? _owner.FooterHoverColor : _owner.FooterColor, _owner.FooterPadding, left, footerTop);
            }

            /// <summary>
            /// Draws one text block from the given top and returns the top of the next one.
            /// </summary>
            private int DrawText(Graphics g, string text, Font font, Color color, Padding padding, int left, int top)
            {
                if (string.IsNullOrEmpty(text))
                    return top;
                Rectangle box = new Rectangle(left + padding.Left + 4, top + padding.Top, Width - left - padding.Horizontal - 8, Height - top - padding.Vertical);
                TextRenderer.DrawText(g, text, font, box, color, TextFormatFlags.WordBreak | TextFormatFlags.Left | TextFormatFlags.Top);
                return top + padding.Vertical + TextRenderer.MeasureText(g, text, font, box.Size, TextFormatFlags.WordBreak).Height;
            }
        }
    }
}
