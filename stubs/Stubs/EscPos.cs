// Stand-in for the ESCPOS_NET package, which no registry here serves: the EPSON emitter returns
// the ESC/POS command bytes, and ImmediateNetworkPrinter sends bytes to a printer over TCP.
using System.Net.Sockets;
using System.Text;

namespace ESCPOS_NET
{
    public class ImmediateNetworkPrinterSettings
    {
        /// <summary>"host:port"</summary>
        public string ConnectionString { get; set; }
        public string PrinterName { get; set; }
    }

    public class ImmediateNetworkPrinter
    {
        private readonly ImmediateNetworkPrinterSettings settings;

        public ImmediateNetworkPrinter(ImmediateNetworkPrinterSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>Sends the bytes over one connection, closed once they are written.</summary>
        public async Task WriteAsync(byte[] bytes)
        {
            var parts = settings.ConnectionString.Split(':');
            using (var client = new TcpClient())
            {
                await client.ConnectAsync(parts[0], int.Parse(parts[1]));
                var stream = client.GetStream();
                await stream.WriteAsync(bytes, 0, bytes.Length);
            }
        }
    }
}

namespace ESCPOS_NET.Emitters
{
    /// <summary>
    /// This stub defines only None, DoubleHeight and DoubleWidth, while the ESCPOS_NET PrintStyle
    /// enum also has other flags, such as Bold and Underline.
    /// </summary>
    [Flags]
    public enum PrintStyle
    {
        None = 0,
        DoubleHeight = 0x10,
        DoubleWidth = 0x20
    }

    public class EPSON
    {
        private const byte ESC = 0x1B;
        private const byte GS = 0x1D;

        public byte[] Initialize() => [ESC, (byte)'@'];

        public byte[] CenterAlign() => [ESC, (byte)'a', 1];

        public byte[] LeftAlign() => [ESC, (byte)'a', 0];

        public byte[] SetStyles(PrintStyle style) => [ESC, (byte)'!', (byte)style];

        public byte[] PrintLine(string line) => Encoding.UTF8.GetBytes(line + "\n");

        public byte[] FeedLines(int lines) => [ESC, (byte)'d', (byte)lines];

        public byte[] FullCutAfterFeed(int lines) => [GS, (byte)'V', (byte)'A', (byte)lines];
    }
}

namespace ESCPOS_NET.Utilities
{
    public static class ByteSplicer
    {
        public static byte[] Combine(params byte[][] parts) => parts.SelectMany(part => part).ToArray();
    }
}
