/*
 * Keeps a full-screen kitchen board in step with a local order server. timer1 ticks once a second
 * and updates the clock on every tick. On Unix seconds divisible by 5 it refetches the waiting
 * orders, rebuilds their cards and, while printing is switched on, prints tickets for orders not
 * yet printed. On even seconds it moves done orders older than three minutes into history. The
 * timer starts disabled and only the play/pause button starts it, after OnShown has loaded the
 * server, printer and sound settings from the "beller" local storage file.
 */
using Beeper.Help;
using Beeper.Model.Orders;
using Beeper.Service;
using Beeper.Widget.Lable;
using Beeper.Widget.OrderCard;
using ESCPOS_NET;
using ESCPOS_NET.Emitters;
using ESCPOS_NET.Utilities;
using Hanssens.Net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ToolTip;

namespace Beeper
{
    public partial class MainWidget : Form
    {
        /// <summary>
        /// Only set in OnShown when the stored value passes IsIpAddress. The test print skips
        /// everything while it is null or empty.
        /// </summary>
        private string printerIp { get; set; }
        /// <summary>
        /// Stays empty until OnShown finds a stored value that IsUrl accepts. It is passed to every
        /// server fetch, card and ticket print.
        /// </summary>
        private string localServerIp = "";
        /// <summary>
        /// These false defaults are overwritten in OnShown: printIsAvailable is set true, and
        /// playSound, hkSound and shortName become true when their storage keys are missing.
        /// </summary>
        bool playSound = false;
        bool printIsAvailable = false;
        bool hkSound = false;
        bool shortName = false;
        /// <summary>
        /// Holds the last fetched waiting list, so the next poll can skip rebuilding cards when
        /// nothing changed.
        /// </summary>
        public List<OrderKitchenThumbnail> DoingOrders { get; set; }
        /// <summary>
        /// Orders stay here while their KitchenDateTime is within the last 180 seconds;
        /// freshDoneLabels moves older ones out.
        /// </summary>
        public List<OrderKitchenThumbnail> DoneOrders { get; set; }
        /// <summary>
        /// Only appended to in this form, by freshDoneLabels.
        /// </summary>
        public List<OrderKitchenThumbnail> HistoryOrders { get; set; }

        System.Speech.Synthesis.SpeechSynthesizer synth = new System.Speech.Synthesis.SpeechSynthesizer();
        public MainWidget()
        {
            // The lists are created before any tick can run, because IsEqual reads Count and would
            // throw on null.
            DoingOrders = new List<OrderKitchenThumbnail>();
            DoneOrders = new List<OrderKitchenThumbnail>();
            HistoryOrders = new List<OrderKitchenThumbnail>();
            InitializeComponent();

        }

        /// <summary>
        /// Returns the fetched list even when the panel is left unchanged, so the caller can still
        /// print new orders. A failed fetch yields an empty list.
        /// </summary>
        private async Task<List<OrderKitchenThumbnail>> loadWaitingCalledOrdersAndFreshWaitingPanel()
        {
          

            try
            {
                List<OrderKitchenThumbnail> orders = await new OrderKitchenThumbnail().WaitingCalledOrders(localServerIp);

                // The comparison looks only at count and serial numbers, so changes to other
                // fields of the same orders leave the old cards on screen.
                if (!IsEqual(DoingOrders, orders))
                {
                    DoingOrders = orders;
                  
                    var cards = new List<Control>();
                    DoingOrders.ForEach(order =>
                    {
                        cards.Add(new OrderCardWidget(order, localServerIp, playSound, hkSound,shortName).Generate());
                    });
                              WaitingCalledList.SuspendLayout();
                              // Controls.Clear removes child controls without disposing them, so
                              // the old cards are disposed first to release their handles.
                              WaitingCalledList.Controls.Cast<Control>().ToList().ForEach(one => one.Dispose());
                              WaitingCalledList.Controls.Clear();
                              WaitingCalledList.Controls.AddRange(cards.ToArray());
                              WaitingCalledList.ResumeLayout();
                }
                return orders;

            }

            catch (Exception ex)
            {
                // The timer waits while the box is open, so later polls stack no more boxes on it.
                var running = timer1.Enabled;
                timer1.Stop();
                MessageBox.Show(ex.Message ?? "");
                // Restores the earlier state instead of forcing the timer on, so a paused board
                // stays paused after the message.
                timer1.Enabled = running;
                return new List<OrderKitchenThumbnail>();
            }

        }

        /// <summary>
        /// With cutoff = now − 180 s, an order finished at 12:00:00 and checked at 12:03:00 is
        /// exactly at the cutoff and goes to history (&lt;= 0). Checked at 12:02:59, it stays on
        /// screen. The panel is then rebuilt from the remaining done orders.
        /// </summary>
        private void freshDoneLabels()
        {
            var orderLabels = new List<Control>();
            var cutoff = DateTime.Now.AddSeconds(-180);
            var tookout = DoneOrders.Where((one) => { return one.KitchenDateTime.CompareTo(cutoff) <= 0; }).ToList();
            HistoryOrders.AddRange(tookout);
            this.DoneOrders = this.DoneOrders.Where((one) => { return one.KitchenDateTime.CompareTo(cutoff) > 0; }).ToList();

                                  foreach (var order in DoneOrders)
                                  {
                                      orderLabels.Add(new OrderLabelWidget(order, 38, false, false, false));
                                  }
                                  this.flowLayoutPanel1.SuspendLayout();
                                  this.flowLayoutPanel1.Controls.Cast<Control>().ToList().ForEach(one => one.Dispose());
                                  this.flowLayoutPanel1.Controls.Clear();
                                  this.flowLayoutPanel1.Controls.AddRange(orderLabels.ToArray());
                                  this.flowLayoutPanel1.ResumeLayout();
        }

        private void materialFloatingActionButton1_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private async void timer1_Tick(object sender, EventArgs e)
        {
            // Work is keyed to wall-clock seconds, not to a tick count. At second …25 only the
            // fetch runs, at …26 only the done labels, and at …30 both run. A tick that lands late
            // skips that round.
            var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            clockLabel.Text = DateTime.Now.ToString("F");

            if (now % 5 == 0)
            {
                try
                {
                    var orders = await loadWaitingCalledOrdersAndFreshWaitingPanel();

                    if (printIsAvailable)
                    {
                        // Each order with Printed false gets a new PrintInvoice built from the
                        // server address and the shortName flag.
                        await orders.ForEachAsync(async order =>
                        {
                            if (!order.Printed) await new PrintInvoice(localServerIp,shortName).PrintAndDoneTicket(order, printerIp);
                        });
                    }

                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message ?? "");
                }
            }

            if (now % 2 == 0)
                freshDoneLabels();

        }

   


        private void materialFloatingActionButton2_Click(object sender, EventArgs e)
        {
            showSetting();
        }

        /// <summary>
        /// Opens a new non-modal, top-most settings window on every call, so the main board keeps
        /// running behind it.
        /// </summary>
        private void showSetting()
        {

            var sf = new SettingWidget();
            sf.SetBounds(0, 0, 1500, 690);
            sf.StartPosition = FormStartPosition.CenterScreen;
            sf.TopMost = true;
            sf.Show();
        }

        private async void printDemo_Click(object sender, EventArgs e)
        {
            try
            {
                // Registering the code-page provider is needed before Encoding.GetEncoding("GBK")
                // can succeed on .NET Core.
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                if (!string.IsNullOrEmpty(printerIp))
                {

                    int port = 9100; //or 515 etc..

                    var printer = new ImmediateNetworkPrinter(new ImmediateNetworkPrinterSettings()
                    {
                        ConnectionString = $"{printerIp}:{port}",
                        PrinterName = "TestPrinter"
                    });

                    var encoding = Encoding.GetEncoding("GBK");
              

                    var epson = new EPSON();


                    epson.Initialize();

                    // The first write prints a double-size centred header and sample text. The
                    // second prints a rule line, feeds paper and cuts.
                    await printer.WriteAsync(ByteSplicer.Combine(
                        epson.CenterAlign(),
                        epson.SetStyles(PrintStyle.DoubleHeight),
                        epson.SetStyles(PrintStyle.DoubleWidth),
                        epson.PrintLine("#10000023#"),
                         epson.FeedLines(1),
                         epson.FeedLines(1),
                          epson.LeftAlign(),
                         epson.SetStyles(PrintStyle.None),
                         epson.PrintLine("1234567890ABCDEFDH0987654321"),
                        epson.PrintLine("Two roads diverged in a yellow wood,And sorry I could not travel both\r\nAnd be one traveler, long I stood"),
                        epson.FeedLines(2)

                    ));
               
                    await printer.WriteAsync(ByteSplicer.Combine(
                       epson.FeedLines(1),
                       epson.PrintLine("____________________________________________"),
                      epson.FeedLines(3),
                      epson.FullCutAfterFeed(1) //Full cut paper.
                ));
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }

        /// <summary>
        /// True when both lists have the same count and every serial in list1 appears in list2.
        /// [A,B] and [B,A] are equal. [A,A] against [A,B] also counts as equal, because duplicates
        /// are not counted.
        /// </summary>
        private bool IsEqual(List<OrderKitchenThumbnail> list1, List<OrderKitchenThumbnail> list2)
        {

            if (list1.Count == list2.Count)
            {
                var equal = true;
                foreach (var item in list1)
                {
                    equal = equal && list2.FirstOrDefault(one => one.SerialNumber == item.SerialNumber) != null;

                }
                return equal;
            }
            return false;
        }

        private void materialFloatingActionButton3_Click(object sender, EventArgs e)
        {
            // The icon and header text are updated together with the timer, so the screen shows
            // whether polling is running.
            timer1.Enabled = !timer1.Enabled;

            if (timer1.Enabled)
            {
                this.materialFloatingActionButton3.Icon = Properties.Resources.pause;
                this.headerLabel1.Text = "Started";
                this.headerLabel1.ForeColor = System.Drawing.Color.Green;
                this.headerLabel1.Update();
            }
            else
            {
                this.materialFloatingActionButton3.Icon = Properties.Resources.play;
                this.headerLabel1.Text = "Not started";
                this.headerLabel1.ForeColor = System.Drawing.Color.IndianRed;
                this.headerLabel1.Update();
            }
            this.materialFloatingActionButton3.Update();
        }

        private void materialFloatingActionButton4_Click(object sender, EventArgs e)
        {
            // Uses the same storage file that OnShown reads, and Persist writes the new value so
            // the next start restores it.
            var storage = new LocalStorage(new LocalStorageConfiguration
            {
                Filename = "beller"
            });

            playSound = !playSound;

            storage.Store("playSound", playSound);

            storage.Persist();

            this.materialFloatingActionButton4.Icon = playSound ? Properties.Resources.volume : Properties.Resources.mute;


            this.materialFloatingActionButton4.Update();
        }

        private void clockLabel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This switch is not saved, so OnShown turns printing back on at every start.
        /// </summary>
        private void printSwitchButton_Click(object sender, EventArgs e)
        {
            printIsAvailable = !printIsAvailable;
            this.printSwitchButton.Icon = printIsAvailable ? Properties.Resources.printer : Properties.Resources.noprint;
            this.printSwitchButton.Update();
        }

        /// <summary>
        /// Each click opens another non-modal, top-most history window.
        /// </summary>
        private void historyButton_Click(object sender, EventArgs e)
        {
            var historyForm = new HistoryForm();
           
            historyForm.StartPosition = FormStartPosition.CenterScreen;
            historyForm.TopMost = true;
            historyForm.Show();

        }

    
    }
}
