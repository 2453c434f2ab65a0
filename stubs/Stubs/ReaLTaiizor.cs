// Stand-in for the ReaLTaiizor control library, which no registry here serves: the controls,
// members and enums that Beeper's forms use, drawn plainly.
namespace ReaLTaiizor.Helper
{
    public static class MaterialDrawHelper
    {
        public enum MaterialMouseState
        {
            HOVER,
            Out
        }
    }
}

namespace ReaLTaiizor.Enum.Metro
{
    public enum DividerStyle
    {
        Horizontal,
        Vertical
    }

    public enum Style
    {
        Light
    }
}

namespace ReaLTaiizor.Controls
{
    using ReaLTaiizor.Enum.Metro;
    using static ReaLTaiizor.Helper.MaterialDrawHelper;

    /// <summary>A round button that draws its Icon in the middle.</summary>
    public class MaterialFloatingActionButton : Button
    {
        public int Depth { get; set; }
        public Image Icon { get; set; }
        public MaterialMouseState MouseState { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Parent?.BackColor ?? BackColor);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (var brush = new SolidBrush(Color.FromArgb(0, 150, 136)))
            {
                e.Graphics.FillEllipse(brush, 0, 0, Width - 1, Height - 1);
            }
            if (Icon != null)
            {
                e.Graphics.DrawImage(Icon, (Width - 24) / 2, (Height - 24) / 2, 24, 24);
            }
        }
    }

    public class BigLabel : Label
    {
    }

    public class HeaderLabel : Label
    {
    }

    /// <summary>A line Thickness wide along Orientation.</summary>
    public class MetroDivider : Control
    {
        public bool IsDerivedStyle { get; set; }
        public DividerStyle Orientation { get; set; }
        public Style Style { get; set; }
        public object StyleManager { get; set; }
        public string ThemeAuthor { get; set; }
        public string ThemeName { get; set; }
        public int Thickness { get; set; } = 1;

        protected override void OnPaint(PaintEventArgs e)
        {
            using (var pen = new Pen(Color.LightGray, Thickness))
            {
                if (Orientation == DividerStyle.Vertical)
                {
                    e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
                }
                else
                {
                    e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
                }
            }
        }
    }

    public class MaterialCheckBox : CheckBox
    {
        public int Depth { get; set; }
        public Point MouseLocation { get; set; }
        public MaterialMouseState MouseState { get; set; }
        /// <summary>
        /// ReadOnly is only stored in this stub, so a click still toggles the box, whereas
        /// ReaLTaiizor's MaterialCheckBox ignores user changes while ReadOnly is set.
        /// </summary>
        public bool ReadOnly { get; set; }
        public bool Ripple { get; set; }
        public bool UseAccentColor { get; set; }
    }

    public class ForeverButton : Button
    {
    }
}
