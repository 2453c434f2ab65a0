/*
 * Full-screen borderless queue board that, once shown, rebuilds two panels every two seconds from
 * the order lists of the first open form. In-progress orders go under the "PREPARING" heading and
 * finished orders under "NOW SERVING". OnShown adds the headings and both panels, sets the
 * background image and starts the timer. timer1_Tick then replaces each panel's children
 * completely. The lists are read from MainWidget, whose DoneOrders gains an entry when an order
 * card's CALL button is clicked.
 */
using Beeper.Help;
using Beeper.Service;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Beeper.Widget.CusWidget;
using Beeper.Widget.Lable;
using Beeper.Model.Orders;
using Timer = System.Windows.Forms.Timer;
using Point = System.Drawing.Point;

namespace Beeper
{
    public partial class QueueDisplayWidget : Form
    {
        private readonly ContentWrapDisplay doingPanel = new ContentWrapDisplay(60, 150);
        private readonly ContentWrapDisplay donePanel = new ContentWrapDisplay(990, 150);

        public QueueDisplayWidget()
        {
            WindowState = FormWindowState.Normal;
            FormBorderStyle = FormBorderStyle.None;
            DoubleBuffered = true;  // 启用双缓冲

            // 窗口级别
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            InitializeComponent();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // If the first open form is not a MainWidget, main is null and both panels are emptied
            // on every tick.
            var main = Application.OpenForms[0] as MainWidget;


            var doingList = main?.DoingOrders
                .Select((one) => new OrderLabelWidget(one, 46, true, true, false)).ToList() ?? [];

            doingPanel.SuspendLayout();
            // ToList takes a snapshot of the children first, because disposing a control removes
            // it from the collection being enumerated. Clear alone would leave the removed labels
            // undisposed.
            doingPanel.Controls.Cast<Control>().ToList().ForEach(one => one.Dispose());
            doingPanel.Controls.Clear(); // 清空之前的内容
            doingPanel.Controls.AddRange(doingList.ToArray()); // 逐个添加
            doingPanel.ResumeLayout();

            var doneList = main?.DoneOrders
                .Select((one) => new OrderLabelWidget(one, 52, true, true, true)).ToList() ?? [];

            donePanel.SuspendLayout();
            donePanel.Controls.Cast<Control>().ToList().ForEach(one => one.Dispose());
            donePanel.Controls.Clear(); // 清空之前的内容
            donePanel.Controls.AddRange(doneList.ToArray()); // 逐个添加
            donePanel.ResumeLayout();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            DoubleBuffered = true;  // 启用双缓冲

            var p1 = new Label { Text = "PREPARING", Font = new Font("Segoe UI", 42), ForeColor = Color.FromArgb(80, 80, 80), AutoSize = true, BackColor = Color.Transparent, Location = new Point(310, 46), Name = "bigLabel1", Size = new Size(240, 80), TabIndex = 0 };
            var p2 = new Label { Text = "NOW SERVING", Font = new Font("Segoe UI", 46), ForeColor = Color.Green, AutoSize = true, BackColor = Color.Transparent, Location = new Point(1220, 46), Name = "bigLabel2", Size = new Size(240, 80), TabIndex = 1 };

            Controls.Add(p1);
            Controls.Add(p2);
            Controls.Add(donePanel);
            Controls.Add(doingPanel);
            try
            {
                BackgroundImage = Properties.Resources._04512;
                // The timer starts only if the background image loads without throwing. Any
                // exception here is swallowed, and the panels then stay empty.
                timer1.Start();
            }
            catch { }
        }
    }
}
