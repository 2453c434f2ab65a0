/*
 * Builds order cards from the shipped orders.json and checks their labels, colours and layout,
 * then drives the main window, history form and queue display through private members reached by
 * reflection. Each test gets fresh settings and pumped messages from the Ui base, with the order
 * server fixture already running. The last test sets each done order's kitchen time relative to
 * now, so which orders are served, moved to history or dropped depends on their ages.
 */
using Beeper.Widget.CusWidget;
using Beeper.Widget.Lable;
using Beeper.Widget.OrderCard;
using ReaLTaiizor.Controls;
using Xunit;

namespace Beeper.Tests
{
    public class WidgetTests : Ui
    {
        [Fact]
        public void CardShowsTitleRowsAndCall()
        {
            // Only the last flag differs from shortCard below, and with it set the rows use short
            // item names.
            var card = new OrderCardWidget(Order(22), ServerFixture.Url, false, false, false).Generate();

            Assert.Equal("22", card.Controls[0].Text);
            // Each TwoColumnsLabelWidget is one row, and joining its controls' texts gives name
            // and count, such as "Kids Set" and "X2".
            Assert.Equal(["Kids Set X2", "Fries+No salt X2", "Apple Juice X2"], card.Controls.OfType<TwoColumnsLabelWidget>().Select(row => string.Join(" ", Texts(row))));
            var call = card.Controls.OfType<ForeverButton>().Single();
            Assert.Equal("CALL", call.Text);
            Assert.Equal(250, call.Top);
            Assert.Equal(300, card.Height);

            var shortCard = new OrderCardWidget(Order(22), ServerFixture.Url, false, false, true).Generate();
            Assert.Equal(["KS X2", "FR+No salt X2", "AJ X2"], shortCard.Controls.OfType<TwoColumnsLabelWidget>().Select(row => string.Join(" ", Texts(row))));

            // An item may come without a sub-item list.
            var single = Order(22);
            // With every sub-item list nulled, Generate must still build the top-level row without
            // throwing.
            single.Items.ForEach(item => item.Items = null);
            var singleCard = new OrderCardWidget(single, ServerFixture.Url, false, false, false).Generate();
            Assert.Equal(["Kids Set X2"], singleCard.Controls.OfType<TwoColumnsLabelWidget>().Select(row => string.Join(" ", Texts(row))));
        }

        [Fact]
        public void TitleShowsTagAndColourOfPriceLabelOrType()
        {
            // Builds a fresh card for each call and takes its first control, the title label.
            Control Title(int serialNumber) => new OrderCardWidget(Order(serialNumber), ServerFixture.Url, false, false, false).Generate().Controls[0];

            Assert.Equal(Color.FromArgb(254, 254, 42), Title(22).BackColor);
            Assert.Equal("23 TAG:A7", Title(23).Text);
            Assert.Equal(Color.FromArgb(0, 205, 190), Title(23).BackColor);
            Assert.Equal(Color.FromArgb(255, 255, 255), Title(23).ForeColor);
            Assert.Equal(Color.Coral, Title(25).BackColor);
            Assert.Equal(Color.CadetBlue, Title(21).BackColor);
        }

        [Fact]
        public void CalledOrdersServeThenGoToHistoryAndShowOnQueueDisplay()
        {
            var main = ShowMain(ServerFixture.Url, "127.0.0.1");
            // Keys are serial numbers and values are seconds since the order left the kitchen, so
            // 22 is the newest at 0 s.
            var seconds = new Dictionary<int, int> { [24] = 1500, [25] = 400, [21] = 181, [22] = 0 };
            foreach (var pair in seconds)
            {
                var order = Order(pair.Key);
                order.KitchenDateTime = DateTime.Now.AddSeconds(-pair.Value);
                main.DoneOrders.Add(order);
            }
            main.DoingOrders = [Order(23)];

            // After this refresh only 22 is served, while 21 at 181 s, 25 at 400 s and 24 at 1500
            // s are not.
            Call(main, "freshDoneLabels");
            Assert.Equal(["22"], Texts(Private<FlowLayoutPanel>(main, "flowLayoutPanel1")));
            var served = Private<FlowLayoutPanel>(main, "flowLayoutPanel1").Controls[0];
            // A second refresh rebuilds the panel, so the first label must be disposed rather than
            // reused.
            Call(main, "freshDoneLabels");
            Assert.True(served.IsDisposed);

            var history = new HistoryForm();
            history.Show();
            Application.DoEvents();
            // History lists 21 and 25 but neither the served 22 nor 24 at 1500 s.
            Assert.Equal(["21", "25"], Texts(Private<FlowLayoutPanel>(history, "historyPanel1")));

            var queue = new QueueDisplayWidget();
            queue.Show();
            Application.DoEvents();
            // The tick is invoked directly so the test decides when the panels refresh, and the
            // second tick must dispose the labels from the first.
            Call(queue, "timer1_Tick", null, EventArgs.Empty);
            var shown = new[] { Private<ContentWrapDisplay>(queue, "doingPanel").Controls[0], Private<ContentWrapDisplay>(queue, "donePanel").Controls[0] };
            Call(queue, "timer1_Tick", null, EventArgs.Empty);
            Assert.All(shown, label => Assert.True(label.IsDisposed));
            Assert.Equal(["23"], Texts(Private<ContentWrapDisplay>(queue, "doingPanel")));
            Assert.Equal(["22"], Texts(Private<ContentWrapDisplay>(queue, "donePanel")));
        }
    }
}
