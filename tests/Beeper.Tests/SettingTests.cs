/*
 * Checks the settings window against the order server, which lists canteens as id/name and a
 * canteen's devices as description,address, and checks that the choices land as JSON in the beller
 * storage file. It also checks that the main window opens settings unless the stored server is an
 * http URL and the printer a dotted IPv4 address, and tests the two address checks that decide
 * this.
 */
using Beeper.Service;
using Newtonsoft.Json.Linq;
using ReaLTaiizor.Controls;
using Xunit;

namespace Beeper.Tests
{
    public class SettingTests : Ui
    {
        [Fact]
        public void SettingsStoreCanteenPrinterAndChoices()
        {
            var settings = new SettingWidget();
            settings.Show();
            var canteens = Private<FlowLayoutPanel>(settings, "flowLayoutPanel1");
            // Canteens load after Show returns, so the test waits until they appear.
            Until(() => canteens.Controls.Count > 0);
            Assert.Equal(["1/North Hall", "2/South Hall"], Texts(canteens));

            Click(Private<MaterialCheckBox>(settings, "materialCheckBox1"));
            Click(canteens.Controls[0]);
            var printers = Private<FlowLayoutPanel>(settings, "flowLayoutPanel2");
            Until(() => printers.Controls.Count > 0);
            Assert.Equal(["Kitchen printer,127.0.0.1"], Texts(printers));
            // Picking a printer stores the choices; the checkbox clicked earlier leaves shortName
            // on and hkSound off.
            Click(printers.Controls[0]);

            var stored = JObject.Parse(File.ReadAllText("beller"));
            Assert.Equal(ServerFixture.Url, (string)stored["serverIp"]);
            Assert.Equal("127.0.0.1", (string)stored["printerIp"]);
            Assert.False((bool)stored["hkSound"]);
            Assert.True((bool)stored["shortName"]);
        }

        [Fact]
        public void StartOpensSettingsUnlessServerAndPrinterAreValid()
        {
            var main = ShowMain(ServerFixture.Url, "127.0.0.1");
            Assert.Equal("Server:" + ServerFixture.Url, Private<Label>(main, "CanteenName").Text);
            Assert.Equal("Printer:127.0.0.1", Private<Label>(main, "printerLabel").Text);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form is SettingWidget);
            Dispose();

            // The first pair fails IsUrl because it has no http scheme; the second fails
            // IsIpAddress.
            foreach (var (serverIp, printerIp) in new[] { ("127.0.0.1:5080", "127.0.0.1"), (ServerFixture.Url, "printer") })
            {
                ShowMain(serverIp, printerIp);
                var settings = Application.OpenForms.OfType<SettingWidget>().Single();
                // The settings form must open and load its canteens before the next case runs.
                Until(() => Private<FlowLayoutPanel>(settings, "flowLayoutPanel1").Controls.Count > 0);
                Dispose();
            }
        }

        [Fact]
        public void AddressChecks()
        {
            Assert.True(Assistant.IsUrl("https://canteen.example:8443/api"));
            Assert.False(Assistant.IsUrl("ftp://127.0.0.1"));
            Assert.False(Assistant.IsUrl("canteen"));
            Assert.True(Assistant.IsIpAddress("192.168.0.255"));
            Assert.False(Assistant.IsIpAddress("256.1.1.1"));
            Assert.False(Assistant.IsIpAddress("1.2.3"));
            // The pattern is anchored at both ends, so an address inside a URL fails.
            Assert.False(Assistant.IsIpAddress("http://1.2.3.4"));
        }
    }
}
