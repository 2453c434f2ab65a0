/*
 * Runs end-to-end checks of the main window's polling, calling and printing against the order
 * server at ServerFixture.Url, whose printer side appends every ticket to ServerFixture.Tickets. A
 * test reads what was printed by noting the file's Length before an action and decoding the bytes
 * added after it with Ticket, so earlier tickets never count. Effects that finish later, such as
 * spoken audio or ticket bytes, are awaited with Until rather than read at once. Private and Call
 * take member names as strings, so renaming those members in the window breaks these tests.
 */
using Beeper.Model.Orders;
using Beeper.Service;
using Beeper.Widget.OrderCard;
using ReaLTaiizor.Controls;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Beeper.Tests
{
    public class OrderTests : Ui
    {
        private const string Url = ServerFixture.Url;

        [Fact]
        public void PollShowsOneCardPerWaitingOrder()
        {
            var main = ShowMain(Url, "127.0.0.1");
            // Awaits the poll's own returned task, so the cards are inspected only after the poll
            // has finished.
            var orders = Wait((Task<List<OrderKitchenThumbnail>>)Call(main, "loadWaitingCalledOrdersAndFreshWaitingPanel"));

            // A card title is the serial number followed by GenerateTitle's text, so splitting on
            // spaces and keeping the first part leaves the number: "23 TAG:A7" gives "23".
            var titles = Private<FlowLayoutPanel>(main, "WaitingCalledList").Controls.OfType<OrderCardWidget>()
                .Select(card => card.Controls[0].Text.Split(' ')[0]);
            Assert.NotEmpty(orders);
            // The cards must appear in the same order as the server's waiting list.
            Assert.Equal(Waiting().Select(order => $"{order.SerialNumber}"), titles);
            // Each poll closes its connection.
            Assert.DoesNotContain(IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections(), connection => connection.RemoteEndPoint.Port == 5080 && connection.State == TcpState.Established);

            // A changed list replaces the cards, and the old ones are released.
            var card = Private<FlowLayoutPanel>(main, "WaitingCalledList").Controls[0];
            // Emptying DoingOrders makes the next poll's list differ from the held one, even
            // though the server returns the same orders.
            main.DoingOrders = [];
            Wait((Task<List<OrderKitchenThumbnail>>)Call(main, "loadWaitingCalledOrdersAndFreshWaitingPanel"));
            Assert.True(card.IsDisposed);
        }

        [Fact]
        public void UnreachableServerShowsOneErrorAtATimeAndPollsOn()
        {
            // Nothing listens on port 5081, so every poll fails.
            var main = ShowMain("http://127.0.0.1:5081", "127.0.0.1");
            using var boxes = new Boxes(6);
            Click(Private<Control>(main, "materialFloatingActionButton3"));
            Until(() => boxes.Most > 0);

            // An error box appears, yet never more than one at a time, and the failures leave
            // timer1 running.
            Assert.Equal(1, boxes.Most);
            Assert.True(Private<System.Windows.Forms.Timer>(main, "timer1").Enabled);
        }

        [Fact]
        public void CallTellsTheServerAndSpeaksTheNumber()
        {
            var main = ShowMain(Url, "127.0.0.1");
            var wav = Path.GetFullPath("speech.wav");
            // Deleting any earlier file ensures the check below that nothing was spoken sees only
            // this test's output.
            File.Delete(wav);
            // The Speech stub has espeak-ng write its audio to this file.
            Environment.SetEnvironmentVariable("SPEECH_WAV", wav);

            // Sound off: the order is called and nothing is spoken.
            PressCall(new OrderCardWidget(Order(21), Url, false, true, false));
            Assert.DoesNotContain(Waiting(), order => order.SerialNumber == 21);
            Assert.False(File.Exists(wav));

            PressCall(new OrderCardWidget(Order(23), Url, true, true, false));
            Assert.DoesNotContain(Waiting(), order => order.SerialNumber == 23);
            Assert.Contains(main.DoneOrders, order => order.SerialNumber == 23);
            // SpeakAsync returns before espeak-ng finishes, so the test waits for the file to
            // equal espeak-ng's own output for the yue voice, which the stub picks for zh-HK.
            Until(() => File.Exists(wav) && File.ReadAllBytes(wav).SequenceEqual(Espeak("yue", "23")));

            File.Delete(wav);
            // Play with hkSound false selects en-US, which the stub maps to the en voice.
            new PlaySound().Play(23, false);
            Until(() => File.Exists(wav) && File.ReadAllBytes(wav).SequenceEqual(Espeak("en", "23")));
        }

        [Fact]
        public void TimerPrintsEachUnprintedOrderOnce()
        {
            var main = ShowMain(Url, "127.0.0.1");
            // Only orders the server still lists as unprinted before the tick are expected on
            // paper.
            var unprinted = Waiting().Where(order => !order.Printed).Select(order => order.SerialNumber).ToList();
            Assert.NotEmpty(unprinted);
            var before = Length();

            Tick(main);
            // Finishes once the server marks every waiting order printed and each expected serial
            // appears as #n# in the bytes printed since before.
            Until(() => Waiting().All(order => order.Printed) && unprinted.All(n => Ticket(before).Contains($"#{n}#")));
            var after = Length();
            // A second tick must print nothing new, because every order is now flagged Printed;
            // waiting two seconds gives any stray ticket time to arrive.
            Tick(main);
            var end = DateTime.Now.AddSeconds(2);
            Until(() => DateTime.Now > end);

            Assert.Equal(after, Length());
            // Each serial must occur exactly once in everything printed during the test.
            Assert.All(unprinted, n => Assert.Single(Regex.Matches(Ticket(before), $"#{n}#").Cast<Match>()));
        }

        [Fact]
        public void TicketCarriesTagTypeItemsAndCut()
        {
            var before = Length();
            // PrintAndDoneTicket returns the order's Id on success and -1 after any error, so 103
            // shows that both the printing and the server call succeeded.
            Assert.Equal(103, Wait(new PrintInvoice(Url, true).PrintAndDoneTicket(Order(23), "127.0.0.1")));
            // The ticket's last write ends with these full-cut bytes, so the test waits for them
            // before reading.
            Until(() => Ticket(before).EndsWith("\u001dVA\u0001"));
            var ticket = Ticket(before);
            // An item row is the name padded to 42 characters, then X and the quantity, ended by
            // PrintLine's newline; with shortName on, the Shortcut RDR replaces the Desc.
            var parts = new[] { "#23#\nTAG:A7\n", "Dine in", "RDR+Extra sauce,No onion".PadRight(42) + "X1\n", "MT+Less sugar".PadRight(42) + "X2\n", "\u001bd\u0001____" };
            Assert.All(parts, part => Assert.Contains(part, ticket));
            // The pieces must appear in this order: the header, the order type, the items, then
            // the closing feed and rule.
            Assert.Equal(parts.Select(part => ticket.IndexOf(part)).OrderBy(i => i), parts.Select(part => ticket.IndexOf(part)));

            // No tag line without a CallNum; full names in GBK.
            before = Length();
            // With shortName off the Desc is printed, and Order(24) takes the header branch that
            // has no tag line.
            Assert.Equal(104, Wait(new PrintInvoice(Url, false).PrintAndDoneTicket(Order(24), "127.0.0.1")));
            Until(() => Ticket(before).EndsWith("\u001dVA\u0001"));
            Assert.DoesNotContain("TAG:", Ticket(before));
            Assert.Contains("叉燒飯+走蔥".PadRight(42) + "X1", Ticket(before));

            // An item without a sub-item list prints alone.
            var single = Order(25);
            // A null sub-item list exercises the empty-list fallback in PrintAndDoneTicket.
            single.Items.ForEach(item => item.Items = null);
            before = Length();
            using (new Boxes(0))
            {
                // Getting 105 rather than -1 shows that the null list never reached the catch that
                // shows an error box.
                Assert.Equal(105, Wait(new PrintInvoice(Url, false).PrintAndDoneTicket(single, "127.0.0.1")));
            }
            Until(() => Ticket(before).EndsWith("\u001dVA\u0001"));
            Assert.Contains("Lunch Box".PadRight(42) + "X1", Ticket(before));
        }

        /// <summary>Clicks the card's CALL button and waits for its handler to finish.</summary>
        private static void PressCall(OrderCardWidget card)
        {
            // The generated card holds exactly one ForeverButton, its CALL button; Single throws
            // otherwise.
            var button = card.Generate().Controls.OfType<ForeverButton>().Single();
            Click(button);
            // The handler is treated as finished once the button's cursor returns to Default.
            Until(() => button.Cursor == Cursors.Default);
        }

        private static byte[] Espeak(string voice, string text)
        {
            var file = Path.GetFullPath("expected.wav");
            // WaitForExit ensures the file is complete before it is read; each call overwrites
            // expected.wav.
            Process.Start(new ProcessStartInfo("espeak-ng", $"-v {voice} -w \"{file}\" {text}") { UseShellExecute = false }).WaitForExit();
            return File.ReadAllBytes(file);
        }

        /// <summary>Runs the main window's timer tick on a second that polls.</summary>
        private static void Tick(MainWidget main)
        {
            // Waits for the next second divisible by five: at second 100 the first wait runs until
            // 101 and the second until 105, so the handler starts at the beginning of a polling
            // second and not at its end.
            Until(() => DateTimeOffset.UtcNow.ToUnixTimeSeconds() % 5 != 0);
            Until(() => DateTimeOffset.UtcNow.ToUnixTimeSeconds() % 5 == 0);
            Call(main, "timer1_Tick", null, EventArgs.Empty);
        }

        /// <summary>
        /// Gives zero when nothing has been printed yet, so Ticket then reads the whole file.
        /// </summary>
        private static long Length() => File.Exists(ServerFixture.Tickets) ? new FileInfo(ServerFixture.Tickets).Length : 0;

        /// <summary>What the printer received since the given length, read as GBK.</summary>
        private static string Ticket(long from) => !File.Exists(ServerFixture.Tickets) ? "" :
            Encoding.GetEncoding("GBK").GetString(File.ReadAllBytes(ServerFixture.Tickets).Skip((int)from).ToArray());
    }
}
