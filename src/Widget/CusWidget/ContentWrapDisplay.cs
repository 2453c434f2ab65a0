namespace Beeper.Widget.CusWidget
{
    /// <summary>
    /// A transparent panel of the queue display that wraps its labels in rows, from its location
    /// to the bottom of the 1920x1080 screen, half the screen wide.
    /// </summary>
    internal class ContentWrapDisplay : FlowLayoutPanel
    {
        public ContentWrapDisplay(int x, int y)
        {
            Location = new Point(x, y);
            Size = new Size(870, 1080 - y);
            WrapContents = true;
            BackColor = Color.Transparent;
        }
    }
}
