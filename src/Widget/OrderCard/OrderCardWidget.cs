/*
 * Fixed-width card for one kitchen order, made of a coloured title, one row per item and per
 * sub-item, and a CALL button. The constructor only counts rows and sets the height. Generate must
 * then be called once to add the child controls, and it returns the card for chaining. Clicking
 * CALL stamps the order's kitchen time and adds the order to MainWidget's DoneOrders, which the
 * queue board shows on its next tick. It then notifies the local server and, if enabled, plays the
 * serial number aloud.
 */
using Beeper.Help;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Padding = System.Windows.Forms.Padding;
using System;
using Beeper.Widget.Lable;
using Beeper.Model.Orders;
using Beeper.Service;

namespace Beeper.Widget.OrderCard
{
    internal class OrderCardWidget : Control
    {
        /// <summary>
        /// Number of 50-pixel rows: one per item plus one per sub-item.
        /// </summary>
        int _total = 0;
        private OrderKitchenThumbnail _order;
        private string _localServerIp;
        private bool _playSound;
        private bool _hkSound;
        private bool _shortName;

        public OrderCardWidget(OrderKitchenThumbnail order, string localServerIp, bool playSound, bool hkSound, bool shortName)
        {
            _order = order;
            _localServerIp = localServerIp;
            _playSound = playSound;
            _hkSound = hkSound;
            _shortName = shortName;

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            this.BackColor = Color.WhiteSmoke;
            this.Width = 366;

            _order.Items.ForEach((item) =>
            {
                _total++;
                _total += item.Items?.Count ?? 0;
            });
            // The height is 60 for the title, 50 per row, a 40 gap and 50 for the button. For two
            // items, one of them with three sub-items, _total is 5 and the height is 400.
            this.Height = 150 + 50 * _total;
        }

        public OrderCardWidget Generate()
        {
            // The background is coral for take-away orders and cadet blue otherwise, unless the
            // short price-label code checked below overrides it.
            var title = new Label { Text = _order.SerialNumber + Assistant.GenerateTitle(_order), Width = this.Width, Height = 60, Font = new Font("Arial", 32, FontStyle.Bold), BackColor = this._order.OrderType == OrderType.TakeAway ? Color.Coral : Color.CadetBlue };

            if (Assistant.PriceLabelCodeToShort(_order.PriceLabel.Trim()) == "K")
            {
                title.BackColor = Color.FromArgb(254, 254, 42);
            }

            if (Assistant.PriceLabelCodeToShort(_order.PriceLabel.Trim()) == "D")
            {
                title.BackColor = Color.FromArgb(0, 205, 190);
                title.ForeColor = Color.FromArgb(255, 255, 255);
            }

            this.Controls.Add(title);

            int pointer = 0;
            _order.Items.ForEach((item) =>
            {
                var content = "";
                var qty = "";
                // The short-name setting picks Shortcut over Desc; in both cases the making-method
                // text is appended.
                if (_shortName)
                {
                    content = item.Shortcut + item.MakingMethods.MakingMethodDesc();
                    qty = $"X{item.Qty}";
                }
                else
                {
                    content = item.Desc + item.MakingMethods.MakingMethodDesc();
                    qty = $"X{item.Qty}";
                }


                var itemLabel = new TwoColumnsLabelWidget(content, qty, this.Width - 10);
                itemLabel.Top = 60 + pointer * 50;
                this.Controls.Add(itemLabel);
                pointer++;

                item.Items?.ForEach((innerItem) =>
                {
                    var innerContent = "";
                    var innerQty = "";

                    if (_shortName)
                    {
                        innerContent = innerItem.Shortcut + innerItem.MakingMethods.MakingMethodDesc();
                        // Sub-item quantities are multiplied by the parent's quantity: two of an
                        // item that contains three of a sub-item shows X6.
                        innerQty = $"X{item.Qty * innerItem.Qty}";
                    }
                    else
                    {
                        innerContent = innerItem.Desc + innerItem.MakingMethods.MakingMethodDesc();
                        innerQty = $"X{item.Qty * innerItem.Qty}";
                    }

                    var itemInnerLabel = new TwoColumnsLabelWidget(innerContent, innerQty, this.Width - 10);
                    // pointer is shared with the outer loop, so sub-item rows follow their parent
                    // and later items continue below them.
                    itemInnerLabel.Top = 60 + pointer * 50;
                    this.Controls.Add(itemInnerLabel);
                    pointer++;
                });
            });

            var button = new ReaLTaiizor.Controls.ForeverButton();
            button.Height = 50;
            button.Width = this.Width;
            button.Text = "CALL";
            button.Font = new Font("Arial", 24);
            // After the loops pointer equals _total, so the button's bottom edge, 150 + 50 *
            // pointer, meets the card height set in the constructor.
            button.Top = 100 + 50 * pointer;
            button.Click += async (sender, e) =>
            {
                button.Cursor = Cursors.WaitCursor;
                var main = Application.OpenForms[0] as MainWidget;
                _order.KitchenDateTime = DateTime.Now;
                // The order joins DoneOrders before the server call is awaited, so the queue board
                // can show it while the call is still pending.
                main?.DoneOrders.Add(_order);

                button.Text = "Ringing...";
                await new OrderKitchenThumbnail().OrderCalled(_order.Id, _localServerIp);
                button.Update();


                if(_playSound)
                {
                    // The second argument selects the Cantonese voice, taken from the setting
                    // passed to the constructor.
                    new PlaySound().Play(_order.SerialNumber, _hkSound);
                }

                button.Cursor = Cursors.Default;
            };
            this.Controls.Add(button);

            return this;
        }
    }
}
