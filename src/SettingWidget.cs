/*
 * Settings window that reads and writes the "beller" local-storage file. The two check boxes store
 * the Cantonese-voice and short-name flags, and clicking a canteen or printer label stores that
 * server's or printer's IP. OnShown loads the stored values into the controls, sizes both panels
 * from the window size and fetches the canteen list from the host. Clicking a canteen saves its
 * IP, then loads that canteen's devices from its local server and lists only the printers in the
 * second panel. Every write opens a new storage instance and persists at once.
 */
using Beeper.Help;
using Beeper.Model;
using Beeper.Service;
using Hanssens.Net;
using ReaLTaiizor.Controls;
using System.Windows.Forms;

namespace Beeper
{
    public partial class SettingWidget : Form
    {
        public SettingWidget()
        {
            InitializeComponent();
        }

        private void airButton1_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void materialCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            // A new instance reads the current file, so Persist writes back the keys stored by the
            // other handlers and label clicks rather than an older snapshot.
            var storage = new LocalStorage(new LocalStorageConfiguration
            {
                Filename = "beller"
            });

            storage.Store("hkSound", materialCheckBox1.Checked);
            storage.Persist();
        }

        private void materialCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            var storage = new LocalStorage(new LocalStorageConfiguration
            {
                Filename = "beller"
            });

            storage.Store("shortName", materialCheckBox2.Checked);
            storage.Persist();
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                var storage = new LocalStorage(new LocalStorageConfiguration
                {
                    Filename = "beller"
                });

                // Both flags default to true when the key has never been stored. If this changes a
                // box from its unchecked start, CheckedChanged fires and stores the value again.
                bool hkSound = storage.Exists("hkSound") ? storage.Get<bool>("hkSound") : true;
                materialCheckBox1.Checked = hkSound;

                bool shortName = storage.Exists("shortName") ? storage.Get<bool>("shortName") : true;
                materialCheckBox2.Checked = shortName;

                var localServerIp = storage.Exists("serverIp") ? storage.Get<string>("serverIp") : "";
                label1.Text = "Server:" + localServerIp;
                label1.Update();

                var printerIp = storage.Exists("printerIp") ? storage.Get<string>("printerIp") : "";
                label2.Text = "Printer:" + printerIp;
                label2.Update();

                flowLayoutPanel1.AutoScroll = true;
                // Sizes follow the form: for a form 645 pixels high, the canteen panel is 345 high
                // and the printer panel sits at 445, below it.
                flowLayoutPanel1.Width = Width - 40;
                flowLayoutPanel1.Height = Height - 300;

                flowLayoutPanel2.Width = Width - 40;
                flowLayoutPanel2.Height = 90;
                flowLayoutPanel2.Top = Height - 200;

                // Any exception, including one thrown by this fetch, is caught below and its
                // message shown in a box.
                var canteens = await new CanteenProfile().ListAllFromHostAsync();
                generateCanteens(canteens, storage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message ?? "");
            }
        }

        private void generateCanteens(List<CanteenProfile> canteens, LocalStorage storage)
        {
            // Each label's click lambda captures this call's storage parameter, reassigns it to a
            // reloaded instance and passes that instance on to generateDevices.
            flowLayoutPanel1.Controls.Clear();
            foreach (var canteen in canteens)
            {
                var canteenLabel = new Label();
                canteenLabel.Text = canteen.Id + "/" + canteen.Name;
                canteenLabel.Width = 260;
                canteenLabel.Height = 30;
                canteenLabel.Font = new Font("Arial", 14, FontStyle.Bold);
                canteenLabel.Click += (s, e) =>
                {
                    // Reloaded, so the values that the check boxes stored since are kept.
                    storage = new LocalStorage(new LocalStorageConfiguration { Filename = "beller" });
                    storage.Store("serverIp", canteen.LocalServerIp);
                    label1.Text = canteen.Name + "," + canteen.LocalServerIp;
                    label1.Update();
                    storage.Persist();
                    generateDevices(canteen, storage);
                };

                flowLayoutPanel1.Controls.Add(canteenLabel);
            }
        }

        private async void generateDevices(CanteenProfile canteen, LocalStorage storage)
        {
            try
            { 
                var printers = await new CanteenDevice().ListAllFromLocalAsync(canteen.LocalServerIp, canteen.Id);
                // Only devices of type Printer are listed. If the fetch throws, the empty catch
                // leaves the printer panel as it was.
                printers = printers.Where((one) => { return one.DeviceType == DeviceType.Printer; }).ToList();
                displayPrinterList(printers, storage);
            }
            catch { }
        }

        private void displayPrinterList(List<CanteenDevice> printers, LocalStorage storage)
        {
            flowLayoutPanel2.Controls.Clear();
            foreach (var device in printers)
            {
                var printerLabel = new Label();
                printerLabel.Width = 200;
                printerLabel.Text = device.Desc + "," + device.Ip;
                printerLabel.Font = new Font("Arial", 16, FontStyle.Bold);
                printerLabel.Click += (s, e) =>
                {
                    // Reloaded for the same reason as in the canteen click, so that only printerIp
                    // changes in the file.
                    storage = new LocalStorage(new LocalStorageConfiguration { Filename = "beller" });
                    label2.Text = device.Desc + "|" + device.Ip;
                    label2.Update();
                    storage.Store("printerIp", device.Ip);
                    storage.Persist();
                };

                flowLayoutPanel2.Controls.Add(printerLabel);
            }
        }
    }
}
