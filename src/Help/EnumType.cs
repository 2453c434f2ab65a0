/*
 * Declares enums for order status, order type and device type; members number from zero.
 */
namespace Beeper.Help
{
    public enum OrderStatus
    {
        Placed,
        Confirmed,
        Done,
    }
    public enum OrderType
    {
        EatIn,
        TakeAway,
        Online
    }
    public enum DeviceType
    {
        Kiosk,
        Pos,
        Kds,
        Printer,
        Server
    }
}
