using System.Collections.Generic;

namespace Beeper.Model.Orders
{
    /// <summary>
    /// One line of an order; Items holds its sub-items, whose Qty is per unit of this item.
    /// </summary>
    public class OrderItem
    {
        public OrderItem()
        {
            MakingMethods = new List<OptionItem>();
            Items = new List<OrderItem>();
        }
        public string Desc { get; set; }
        public string Shortcut { get; set; }
        public int Qty { get; set; }
        public List<OptionItem> MakingMethods { get; set; }
        public List<OrderItem> Items { get; set; }
    }
}
