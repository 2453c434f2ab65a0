// Stand-in for the canteen's local order server and the cloud host that lists the canteens, and
// for the kitchen's network ticket printer. Usage: OrderServer.exe PORT DATA.json TICKETS.bin
// It serves HTTP on 127.0.0.1:PORT from the orders, canteens and devices in DATA.json, held in
// memory and changed by the calls, and appends the bytes of every connection to 127.0.0.1:9100
// to TICKETS.bin.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Net.Sockets;

namespace OrderServer
{
    internal static class Program
    {
        private static JObject data;

        private static void Main(string[] args)
        {
            data = JObject.Parse(File.ReadAllText(args[1]));
            new Thread(() => Print(args[2])) { IsBackground = true }.Start();

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
            listener.Start();
            Console.WriteLine($"Order server on http://127.0.0.1:{args[0]}, printer on 127.0.0.1:9100 writing to {args[2]}");
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    var request = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
                    var content = Answer(context.Request.Url.AbsolutePath, (JObject)request["ActionParam"]);
                    if (content == null)
                    {
                        context.Response.StatusCode = 404;
                    }
                    else
                    {
                        var body = JsonConvert.SerializeObject(new JObject { ["Content"] = content });
                        var bytes = System.Text.Encoding.UTF8.GetBytes(body);
                        context.Response.ContentType = "application/json";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    context.Response.StatusCode = 400;
                }
                context.Response.Close();
            }
        }

        private static JToken Answer(string path, JObject param)
        {
            var orders = data["Orders"].Children<JObject>();
            switch (path)
            {
                case "/canteen/order/list/watingCalled":
                    return new JArray(orders.Where(order => (bool?)order["Called"] != true));
                case "/canteen/order/modify/called":
                    return Mark(orders, (string)param["orderId"], "Called");
                case "/canteen/order/modify/printed":
                    return Mark(orders, (string)param["id"], "Printed");
                case "/canteen/profile/list":
                    return data["Canteens"];
                case "/canteen/device/list":
                    return new JArray(data["Devices"].Where(device => (string)device["CanteenId"] == (string)param["canteenId"]));
                default:
                    return null;
            }
        }

        /// <summary>
        /// Sets the flag on the order with that id and returns the number of orders changed.
        /// </summary>
        private static int Mark(IEnumerable<JObject> orders, string id, string flag)
        {
            var found = orders.Where(order => (string)order["Id"] == id).ToList();
            found.ForEach(order => order[flag] = true);
            return found.Count;
        }

        /// <summary>
        /// The printer: takes one connection at a time and appends all its bytes to the file.
        /// </summary>
        private static void Print(string file)
        {
            var printer = new TcpListener(IPAddress.Loopback, 9100);
            printer.Start();
            while (true)
            {
                using (var client = printer.AcceptTcpClient())
                using (var output = new FileStream(file, FileMode.Append))
                {
                    client.GetStream().CopyTo(output);
                }
            }
        }
    }
}
