using Beeper.Model.Orders;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using System.Net.Sockets;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Beeper.Tests
{
    /// <summary>
    /// Runs the order server stand-in, with its printer on 127.0.0.1:9100, on the port that
    /// App.config and the shipped data name.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public const string Url = "http://127.0.0.1:5080";
        public static readonly string Tickets = Path.GetFullPath("tickets.bin");
        private readonly Process server;

        public ServerFixture()
        {
            File.Delete(Tickets);
            server = Process.Start(new ProcessStartInfo("mono", $"OrderServer.exe 5080 orders.json \"{Tickets}\"") { UseShellExecute = false });
            Ui.Until(() =>
            {
                try { new TcpClient("127.0.0.1", 5080).Close(); return true; }
                catch (SocketException) { return false; }
            });
        }

        public void Dispose() => server.Kill();
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }

    /// <summary>
    /// Each test starts with no stored settings and the window messages pumped on its own thread,
    /// and closes the windows it opened.
    /// </summary>
    [Collection("server")]
    public abstract class Ui : IDisposable
    {
        protected Ui()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            File.Delete("beller");
        }

        public void Dispose()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Reverse().ToList())
            {
                form.Dispose();
            }
        }

        /// <summary>The orders of the shipped data file, as the server first lists them.</summary>
        public static OrderKitchenThumbnail Order(int serialNumber) =>
            JObject.Parse(File.ReadAllText("orders.json"))["Orders"].ToObject<List<OrderKitchenThumbnail>>().Single(one => one.SerialNumber == serialNumber);

        public static List<OrderKitchenThumbnail> Waiting() => Wait(new OrderKitchenThumbnail().WatingCalledOrders(ServerFixture.Url));

        /// <summary>The texts of a panel's controls, in order.</summary>
        public static string[] Texts(Control panel) => panel.Controls.Cast<Control>().Select(control => control.Text).ToArray();

        /// <summary>Pumps window messages until done holds, failing after 15 s.</summary>
        public static void Until(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < 15, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Wait<T>(Task<T> task)
        {
            Until(() => task.IsCompleted);
            return task.Result;
        }

        public static void Click(Control control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, [EventArgs.Empty]);

        public static T Private<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        public static object Call(object owner, string name, params object[] args) =>
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);

        /// <summary>Stores the settings, then opens the main window as the program does.</summary>
        public static MainWidget ShowMain(string serverIp, string printerIp)
        {
            File.WriteAllText("beller", new JObject { ["serverIp"] = serverIp, ["printerIp"] = printerIp, ["playSound"] = true }.ToString());
            var main = new MainWidget();
            main.Show();
            Application.DoEvents();
            return main;
        }
    }
}
