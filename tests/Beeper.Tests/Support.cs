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
    /// Counts the message boxes open at once, on a timer that ticks inside their modal loops, and
    /// closes the newest once the first has been open for the given seconds.
    /// </summary>
    public sealed class Boxes : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new() { Interval = 100 };
        private DateTime? since;

        public Boxes(double seconds)
        {
            timer.Tick += (s, e) =>
            {
                var open = Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToList();
                Most = Math.Max(Most, open.Count);
                since = open.Count == 0 ? null : since ?? DateTime.Now;
                if (DateTime.Now - since >= TimeSpan.FromSeconds(seconds)) open.Last().Close();
            };
            timer.Start();
        }

        public int Most { get; private set; }

        public void Dispose() => timer.Dispose();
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

        public static List<OrderKitchenThumbnail> Waiting() => Wait(new OrderKitchenThumbnail().WaitingCalledOrders(ServerFixture.Url));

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
