/*
 * Fills the flow panel with label widgets for orders whose kitchen time falls within the last
 * twenty minutes, taken from the first open form's order history in reverse order. The panel is
 * rebuilt each time the form is shown.
 */
using Beeper.Model.Orders;
using Beeper.Widget.Lable;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Beeper
{
    public partial class HistoryForm : Form
    {
        public HistoryForm()
        {
            DoubleBuffered = true;
            InitializeComponent();
        }
        protected override void OnShown(EventArgs e)
        {
            // If the first open form is not a MainWidget, mw is null, data becomes an empty list
            // and the panel ends up empty.
            MainWidget mw = Application.OpenForms[0] as MainWidget;
            var dt = DateTime.Now.AddMinutes(-20);
            // CompareTo > 0 keeps only times strictly after the cutoff.
            var data = mw?.HistoryOrders.Where(one => one.KitchenDateTime.CompareTo(dt) > 0).ToList() ?? new List<OrderKitchenThumbnail>();
            data.Reverse();
            var labels = data.Select(one => new OrderLabelWidget(one, 36, true, false, false)).ToList();
            historyPanel1.Controls.Clear();
            historyPanel1.Controls.AddRange(labels.ToArray());
        }
    }
}
