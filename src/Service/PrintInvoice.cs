/*
 * Turns an order into ESC/POS bytes with the ESCPOS_NET EPSON emitter and sends them to port 9100
 * of printerIp in three writes: a header with the serial number, an optional tag line and the
 * order type; the item rows; then a closing rule and a full cut. All item rows are built into
 * orderContent before the first write. After the last write it tells the local server the order is
 * printed and returns the order's Id. Any exception along the way, including one from that server
 * call, shows a message box and gives -1.
 */
using Beeper.Help;
using Beeper.Model.Orders;
using ESCPOS_NET;
using ESCPOS_NET.Emitters;
using ESCPOS_NET.Utilities;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Beeper.Service
{
    /// <summary>
    /// Prints an order as an ESC/POS ticket on a network printer, then tells the local server it
    /// is printed.
    /// </summary>
    public class PrintInvoice
    {
        /// <summary>
        /// Base URL handed to DoneAfterPrinted once the ticket is written.
        /// </summary>
        private string localServerIp;
        private bool shortName;

        /// <summary>
        /// shortName prints each item's Shortcut instead of its Desc, as the order card does.
        /// </summary>
        public PrintInvoice(string localServerIp, bool shortName)
        {
            this.localServerIp = localServerIp;
            this.shortName = shortName;
        }

        public async Task<long> PrintAndDoneTicket(OrderKitchenThumbnail order, string printerIp)
        {
            // Collects the item rows in order, so they can be written after the header even though
            // they are built first.
            byte[][] orderContent = [];
            try
            {
                // Without this registration, GetEncoding("GBK") below throws on .NET Core, because
                // GBK is not built in there.
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                int port = 9100; //or 515 etc..
    
                var printer = new ImmediateNetworkPrinter(new ImmediateNetworkPrinterSettings()
                {
                    ConnectionString = $"{printerIp}:{port}",
                    PrinterName = "TestPrinter"
                });

                // GBK turns Chinese names into two-byte codes; the tests decode the printed bytes
                // with the same encoding.
                var encoding = Encoding.GetEncoding("GBK");

                var epson = new EPSON();


                epson.Initialize();

                order.Items.ForEach((orderItem) =>
                {
                    string desc = (shortName ? orderItem.Shortcut : orderItem.Desc) + orderItem.MakingMethods.MakingMethodDesc();
                    // PadRight counts characters, not bytes, and never shortens the text:
                    // "RDR+Extra sauce,No onion" becomes 42 characters followed by "X1", while a
                    // name over 42 characters pushes the X further right.
                    byte[] nline = encoding.GetBytes($"{desc.PadRight(42)}X{orderItem.Qty}");

                    orderContent = orderContent.Append(nline).ToArray();
                    // The row bytes carry no line end; PrintLine("") ends the row.
                    orderContent = orderContent.Append(epson.PrintLine("")).ToArray();
                    orderContent = orderContent.Append(epson.FeedLines(1)).ToArray();

                    // A null sub-item list prints only the parent row.
                    foreach (var item in orderItem.Items ?? [])
                    {
                        var sdesc = (shortName ? item.Shortcut : item.Desc) + item.MakingMethods.MakingMethodDesc();
                        byte[] nline2 = encoding.GetBytes($"{sdesc.PadRight(42)}X{item.Qty}");
                        orderContent = orderContent.Append(nline2).ToArray();
                        orderContent = orderContent.Append(epson.PrintLine("")).ToArray();
                        orderContent = orderContent.Append(epson.FeedLines(1)).ToArray();
                    }



                    // Adds one blank line after each item together with its sub-items.
                    orderContent = orderContent.Append(epson.FeedLines(1)).ToArray();
                });

                // An empty CallNum gives the header without a tag line; otherwise "TAG:" and the
                // CallNum print under the serial number.
                if (order.CallNum == "")
                {
                    await printer.WriteAsync(ByteSplicer.Combine(
               epson.CenterAlign(),
               epson.SetStyles(PrintStyle.DoubleHeight),
               epson.SetStyles(PrintStyle.DoubleWidth),
               epson.PrintLine($"#{order.SerialNumber}#"),
                epson.FeedLines(1),
                order.OrderType == OrderType.TakeAway ? epson.PrintLine("Take away") : epson.PrintLine("Dine in"),
               epson.FeedLines(1),
               epson.LeftAlign(),
               epson.SetStyles(PrintStyle.None),
               epson.SetStyles(PrintStyle.DoubleHeight),
               epson.PrintLine("____________________________________________"),
               epson.FeedLines(2)
          ));

                }
                else
                {
                    await printer.WriteAsync(ByteSplicer.Combine(
                    epson.CenterAlign(),
                    epson.SetStyles(PrintStyle.DoubleHeight),
                    epson.SetStyles(PrintStyle.DoubleWidth),
                    epson.PrintLine($"#{order.SerialNumber}#"),
                    epson.PrintLine("TAG:" + order.CallNum),
                     epson.FeedLines(1),
                    order.OrderType == OrderType.TakeAway ? epson.PrintLine("Take away") : epson.PrintLine("Dine in"),
                    epson.FeedLines(1),
                    epson.LeftAlign(),
                    epson.SetStyles(PrintStyle.None),
                    epson.SetStyles(PrintStyle.DoubleHeight),
                    epson.PrintLine("____________________________________________"),
                    epson.FeedLines(2)
               ));
                }


                // Items go out only after the header write has completed, so the ticket reads
                // header first.
                await printer.WriteAsync(ByteSplicer.Combine(orderContent));


                await printer.WriteAsync(ByteSplicer.Combine(
                  epson.FeedLines(1),
                    epson.PrintLine("____________________________________________"),
                 epson.FeedLines(3),
                  epson.FullCutAfterFeed(1) //Full cut paper.
                    ));

                // Runs only after all three writes succeed; if any of them throws, the server is
                // not told and -1 is returned.
                await new OrderKitchenThumbnail().DoneAfterPrinted(localServerIp, order.Id);

                return order.Id;
            }
            catch (Exception x)
            {
                // MessageBox.Show is modal, so the caller waits here until the box is closed.
                MessageBox.Show("Print error:" + x.Message);
                return -1;
            }


        }
    }
}
