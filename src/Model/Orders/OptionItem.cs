namespace Beeper.Model.Orders
{
    /// <summary>
    /// A making method chosen for an order item.
    /// </summary>
    public class OptionItem
    {
        public string Desc { get; set; }
    }
}
