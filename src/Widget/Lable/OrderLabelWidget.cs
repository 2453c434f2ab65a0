using Beeper.Model.Orders;

namespace Beeper.Widget.Lable
{
    /// <summary>
    /// An order's serial number in bold, as listed under PREPARING, NOW SERVING and in history.
    /// </summary>
    internal class OrderLabelWidget : Label
    {
        /// <param name="darkText">dark text for a light background, else white</param>
        /// <param name="transparent">a transparent background, for the queue display's image</param>
        /// <param name="green">the green of NOW SERVING</param>
        public OrderLabelWidget(OrderKitchenThumbnail order, int fontSize, bool darkText, bool transparent, bool green)
        {
            Text = $"{order.SerialNumber}";
            Font = new Font("Arial", fontSize, FontStyle.Bold);
            AutoSize = true;
            ForeColor = green ? Color.Green : darkText ? Color.FromArgb(41, 41, 41) : Color.White;
            if (transparent)
            {
                BackColor = Color.Transparent;
            }
        }
    }
}
