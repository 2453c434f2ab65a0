namespace Beeper.Widget.Lable
{
    /// <summary>
    /// One 50-high row of an order card: the content on the left, the quantity on the right.
    /// </summary>
    internal class TwoColumnsLabelWidget : Panel
    {
        public TwoColumnsLabelWidget(string content, string qty, int width)
        {
            Width = width;
            Height = 50;
            var font = new Font("Arial", 16, FontStyle.Bold);
            // The right-docked quantity is added last, so it is laid out first and the content
            // fills what is left.
            Controls.Add(new Label { Text = content, Font = font, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            Controls.Add(new Label { Text = qty, Font = font, Dock = DockStyle.Right, Width = 80, TextAlign = ContentAlignment.MiddleRight });
        }
    }
}
