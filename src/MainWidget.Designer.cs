using Hanssens.Net;

namespace Beeper
{
    partial class MainWidget
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components is not null)
            {
                timer1.Stop();
                timer1.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.timer1.Enabled = false;
            this.BackColor = Color.FromArgb(41, 41, 41);
            printIsAvailable = true;
            this.printSwitchButton.Icon = Properties.Resources.printer;
            this.printSwitchButton.Update();
            try
            {
                var storage = new LocalStorage(new LocalStorageConfiguration
                {
                    Filename = "beller"
                });

                if (storage.Exists("serverIp"))
                {
                    var ip = storage.Get<string>("serverIp");
                    if (Service.Assistant.IsUrl(ip))
                    {
                        localServerIp = ip;
                        CanteenName.Text = "Server:" + localServerIp;

                        if (storage.Exists("printerIp"))
                        {
                            var printerIp = storage.Get<string>("printerIp");

                            if (Service.Assistant.IsIpAddress(printerIp ?? ""))
                            {
                                this.printerIp = printerIp;
                                this.printerLabel.Text = "Printer:" + this.printerIp;
                            }
                            else
                            {
                                showSetting();
                            }
                        }
                        else
                        {
                            showSetting();
                        }

                    }
                    else
                    {
                        showSetting();
                    }
                }
                else
                {
                    showSetting();
                }
          
                var queueDisplay = new QueueDisplayWidget();

                var monitors = Screen.AllScreens;

     
                if (monitors.Length == 2)
                {
                    var rect = monitors[1].Bounds;
                    queueDisplay.SetBounds(rect.X + 1920, rect.Y, 1920, 1080);
                    queueDisplay.SetDesktopLocation(rect.X, rect.Y);
                    queueDisplay.Width = 1920;
                    queueDisplay.Height = 1080;
                    queueDisplay.StartPosition = FormStartPosition.Manual;
                    queueDisplay.Show();
                }

                if (storage.Exists("playSound"))
                {
                    playSound = storage.Get<bool>("playSound");
                }
                else
                {
                    playSound = true;
                }

                if (storage.Exists("shortName"))
                {
                    shortName = storage.Get<bool>("shortName");
                }
                else
                {
                   shortName = true;
                }


                this.materialFloatingActionButton4.Icon = playSound ? Properties.Resources.volume : Properties.Resources.mute;

                if (storage.Exists("hkSound"))
                {
                    hkSound= storage.Get<bool>("hkSound");
                }
                else
                {
                    hkSound = true;
                }

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message ?? "");
            }

        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            materialFloatingActionButton1 = new ReaLTaiizor.Controls.MaterialFloatingActionButton();
            CanteenName = new Label();
            WaitingCalledList = new FlowLayoutPanel();
            bigLabel1 = new ReaLTaiizor.Controls.BigLabel();
            flowLayoutPanel1 = new FlowLayoutPanel();
            bigLabel2 = new ReaLTaiizor.Controls.BigLabel();
            materialFloatingActionButton2 = new ReaLTaiizor.Controls.MaterialFloatingActionButton();
            timer1 = new System.Windows.Forms.Timer(components);
            printerLabel = new Label();
            printDemo = new ReaLTaiizor.Controls.MaterialFloatingActionButton();
            metroDivider1 = new ReaLTaiizor.Controls.MetroDivider();
            clockLabel = new Label();
            materialFloatingActionButton3 = new ReaLTaiizor.Controls.MaterialFloatingActionButton();
            materialFloatingActionButton4 = new ReaLTaiizor.Controls.MaterialFloatingActionButton();
            headerLabel1 = new ReaLTaiizor.Controls.HeaderLabel();
            historyButton = new ReaLTaiizor.Controls.MaterialFloatingActionButton();
            printSwitchButton = new ReaLTaiizor.Controls.MaterialFloatingActionButton();
            SuspendLayout();
            // 
            // materialFloatingActionButton1
            // 
            materialFloatingActionButton1.Depth = 0;
            materialFloatingActionButton1.ForeColor = Color.White;
            materialFloatingActionButton1.Icon = Properties.Resources.power_off;
            materialFloatingActionButton1.Location = new Point(1843, 993);
            materialFloatingActionButton1.MouseState = ReaLTaiizor.Helper.MaterialDrawHelper.MaterialMouseState.HOVER;
            materialFloatingActionButton1.Name = "materialFloatingActionButton1";
            materialFloatingActionButton1.Size = new Size(56, 56);
            materialFloatingActionButton1.TabIndex = 9;
            materialFloatingActionButton1.Text = "materialFloatingActionButton1";
            materialFloatingActionButton1.UseVisualStyleBackColor = false;
            materialFloatingActionButton1.Click += materialFloatingActionButton1_Click;
            // 
            // CanteenName
            // 
            CanteenName.AutoSize = true;
            CanteenName.Font = new Font("Microsoft YaHei UI", 14F);
            CanteenName.ForeColor = SystemColors.ControlLightLight;
            CanteenName.Location = new Point(27, 18);
            CanteenName.Margin = new Padding(2, 0, 2, 0);
            CanteenName.Name = "CanteenName";
            CanteenName.Size = new Size(89, 25);
            CanteenName.TabIndex = 6;
            CanteenName.Text = "Canteen";
            // 
            // WaitingCalledList
            // 
            WaitingCalledList.AutoScroll = true;
            WaitingCalledList.Location = new Point(27, 108);
            WaitingCalledList.Margin = new Padding(2, 3, 2, 3);
            WaitingCalledList.Name = "WaitingCalledList";
            WaitingCalledList.Size = new Size(1129, 937);
            WaitingCalledList.TabIndex = 7;
            // 
            // bigLabel1
            // 
            bigLabel1.AutoSize = true;
            bigLabel1.BackColor = Color.Transparent;
            bigLabel1.Font = new Font("Segoe UI", 25F);
            bigLabel1.ForeColor = Color.White;
            bigLabel1.Location = new Point(475, 41);
            bigLabel1.Name = "bigLabel1";
            bigLabel1.Size = new Size(192, 46);
            bigLabel1.TabIndex = 8;
            bigLabel1.Text = "PREPARING";
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoScroll = true;
            flowLayoutPanel1.Location = new Point(1244, 108);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(579, 937);
            flowLayoutPanel1.TabIndex = 9;
            // 
            // bigLabel2
            // 
            bigLabel2.AutoSize = true;
            bigLabel2.BackColor = Color.Transparent;
            bigLabel2.Font = new Font("Segoe UI", 25F);
            bigLabel2.ForeColor = Color.White;
            bigLabel2.Location = new Point(1416, 41);
            bigLabel2.Name = "bigLabel2";
            bigLabel2.Size = new Size(244, 46);
            bigLabel2.TabIndex = 10;
            bigLabel2.Text = "NOW SERVING";
            // 
            // materialFloatingActionButton2
            // 
            materialFloatingActionButton2.Depth = 0;
            materialFloatingActionButton2.Icon = Properties.Resources.settings;
            materialFloatingActionButton2.Location = new Point(1843, 888);
            materialFloatingActionButton2.MouseState = ReaLTaiizor.Helper.MaterialDrawHelper.MaterialMouseState.HOVER;
            materialFloatingActionButton2.Name = "materialFloatingActionButton2";
            materialFloatingActionButton2.Size = new Size(56, 56);
            materialFloatingActionButton2.TabIndex = 11;
            materialFloatingActionButton2.Text = "materialFloatingActionButton2";
            materialFloatingActionButton2.UseVisualStyleBackColor = true;
            materialFloatingActionButton2.Click += materialFloatingActionButton2_Click;
            // 
            // timer1
            // 
            timer1.Interval = 1000;
            timer1.Tick += timer1_Tick;
            // 
            // printerLabel
            // 
            printerLabel.AutoSize = true;
            printerLabel.Font = new Font("Microsoft YaHei UI", 14F);
            printerLabel.ForeColor = Color.Snow;
            printerLabel.Location = new Point(27, 64);
            printerLabel.Name = "printerLabel";
            printerLabel.Size = new Size(73, 25);
            printerLabel.TabIndex = 12;
            printerLabel.Text = "Printer";
            // 
            // printDemo
            // 
            printDemo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            printDemo.BackColor = Color.Beige;
            printDemo.BackgroundImage = Properties.Resources.printersetting;
            printDemo.Depth = 0;
            printDemo.Icon = Properties.Resources.printersetting;
            printDemo.Location = new Point(1843, 787);
            printDemo.MouseState = ReaLTaiizor.Helper.MaterialDrawHelper.MaterialMouseState.HOVER;
            printDemo.Name = "printDemo";
            printDemo.Size = new Size(56, 56);
            printDemo.TabIndex = 13;
            printDemo.Text = "materialFloatingActionButton3";
            printDemo.UseCompatibleTextRendering = true;
            printDemo.UseVisualStyleBackColor = true;
            printDemo.Click += printDemo_Click;
            // 
            // metroDivider1
            // 
            metroDivider1.IsDerivedStyle = true;
            metroDivider1.Location = new Point(1196, 108);
            metroDivider1.Name = "metroDivider1";
            metroDivider1.Orientation = ReaLTaiizor.Enum.Metro.DividerStyle.Vertical;
            metroDivider1.Size = new Size(4, 937);
            metroDivider1.Style = ReaLTaiizor.Enum.Metro.Style.Light;
            metroDivider1.StyleManager = null;
            metroDivider1.TabIndex = 14;
            metroDivider1.Text = "metroDivider1";
            metroDivider1.ThemeAuthor = "Taiizor";
            metroDivider1.ThemeName = "MetroLight";
            metroDivider1.Thickness = 2;
            // 
            // clockLabel
            // 
            clockLabel.AutoSize = true;
            clockLabel.Font = new Font("Microsoft YaHei UI", 14F);
            clockLabel.ForeColor = Color.WhiteSmoke;
            clockLabel.Location = new Point(1416, 1048);
            clockLabel.Name = "clockLabel";
            clockLabel.Size = new Size(62, 25);
            clockLabel.TabIndex = 15;
            clockLabel.Text = "Clock";
            clockLabel.Click += clockLabel_Click;
            // 
            // materialFloatingActionButton3
            // 
            materialFloatingActionButton3.Depth = 0;
            materialFloatingActionButton3.Icon = Properties.Resources.play;
            materialFloatingActionButton3.Location = new Point(1843, 41);
            materialFloatingActionButton3.MouseState = ReaLTaiizor.Helper.MaterialDrawHelper.MaterialMouseState.HOVER;
            materialFloatingActionButton3.Name = "materialFloatingActionButton3";
            materialFloatingActionButton3.Size = new Size(56, 56);
            materialFloatingActionButton3.TabIndex = 16;
            materialFloatingActionButton3.Text = "materialFloatingActionButton3";
            materialFloatingActionButton3.UseVisualStyleBackColor = true;
            materialFloatingActionButton3.Click += materialFloatingActionButton3_Click;
            // 
            // materialFloatingActionButton4
            // 
            materialFloatingActionButton4.Depth = 0;
            materialFloatingActionButton4.Icon = null;
            materialFloatingActionButton4.Location = new Point(1843, 255);
            materialFloatingActionButton4.MouseState = ReaLTaiizor.Helper.MaterialDrawHelper.MaterialMouseState.HOVER;
            materialFloatingActionButton4.Name = "materialFloatingActionButton4";
            materialFloatingActionButton4.Size = new Size(56, 56);
            materialFloatingActionButton4.TabIndex = 17;
            materialFloatingActionButton4.Text = "materialFloatingActionButton4";
            materialFloatingActionButton4.UseVisualStyleBackColor = true;
            materialFloatingActionButton4.Click += materialFloatingActionButton4_Click;
            // 
            // headerLabel1
            // 
            headerLabel1.AutoSize = true;
            headerLabel1.BackColor = Color.Transparent;
            headerLabel1.Font = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold);
            headerLabel1.ForeColor = Color.Firebrick;
            headerLabel1.Location = new Point(700, 51);
            headerLabel1.Name = "headerLabel1";
            headerLabel1.Size = new Size(159, 31);
            headerLabel1.TabIndex = 18;
            headerLabel1.Text = "Not started";
            // 
            // historyButton
            // 
            historyButton.Depth = 0;
            historyButton.Icon = Properties.Resources.history;
            historyButton.Location = new Point(1843, 528);
            historyButton.MouseState = ReaLTaiizor.Helper.MaterialDrawHelper.MaterialMouseState.HOVER;
            historyButton.Name = "historyButton";
            historyButton.Size = new Size(56, 56);
            historyButton.TabIndex = 19;
            historyButton.Text = "materialFloatingActionButton5";
            historyButton.UseVisualStyleBackColor = true;
            historyButton.Click += historyButton_Click;
            // 
            // printSwitchButton
            // 
            printSwitchButton.Depth = 0;
            printSwitchButton.Icon = null;
            printSwitchButton.Location = new Point(1843, 152);
            printSwitchButton.MouseState = ReaLTaiizor.Helper.MaterialDrawHelper.MaterialMouseState.HOVER;
            printSwitchButton.Name = "printSwitchButton";
            printSwitchButton.Size = new Size(56, 56);
            printSwitchButton.TabIndex = 20;
            printSwitchButton.Text = "materialFloatingActionButton6";
            printSwitchButton.UseVisualStyleBackColor = true;
            printSwitchButton.Click += printSwitchButton_Click;
            // 
            // MainWidget
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DarkGray;
            ClientSize = new Size(1920, 1080);
            Controls.Add(printSwitchButton);
            Controls.Add(historyButton);
            Controls.Add(headerLabel1);
            Controls.Add(materialFloatingActionButton4);
            Controls.Add(materialFloatingActionButton3);
            Controls.Add(clockLabel);
            Controls.Add(metroDivider1);
            Controls.Add(printDemo);
            Controls.Add(printerLabel);
            Controls.Add(materialFloatingActionButton2);
            Controls.Add(materialFloatingActionButton1);
            Controls.Add(bigLabel2);
            Controls.Add(flowLayoutPanel1);
            Controls.Add(bigLabel1);
            Controls.Add(WaitingCalledList);
            Controls.Add(CanteenName);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            Name = "MainWidget";
            Text = "Form1";
            TopMost = true;
            WindowState = FormWindowState.Maximized;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label CanteenName;
        private System.Windows.Forms.FlowLayoutPanel WaitingCalledList;
        private ReaLTaiizor.Controls.BigLabel bigLabel1;
        private ReaLTaiizor.Controls.MaterialFloatingActionButton materialFloatingActionButton1;
        private FlowLayoutPanel flowLayoutPanel1;
        private ReaLTaiizor.Controls.BigLabel bigLabel2;
        private ReaLTaiizor.Controls.MaterialFloatingActionButton materialFloatingActionButton2;
        private System.Windows.Forms.Timer timer1;
        private Label printerLabel;
        private ReaLTaiizor.Controls.MaterialFloatingActionButton printDemo;
        private ReaLTaiizor.Controls.MetroDivider metroDivider1;
        private Label clockLabel;
        private ReaLTaiizor.Controls.MaterialFloatingActionButton materialFloatingActionButton3;
        private ReaLTaiizor.Controls.MaterialFloatingActionButton materialFloatingActionButton4;
        private ReaLTaiizor.Controls.HeaderLabel headerLabel1;
        private ReaLTaiizor.Controls.MaterialFloatingActionButton historyButton;
        private ReaLTaiizor.Controls.MaterialFloatingActionButton printSwitchButton;
    }
}
