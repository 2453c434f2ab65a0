namespace Beeper
{
    partial class HistoryForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            historyPanel1 = new FlowLayoutPanel();
            SuspendLayout();
            // 
            // historyPanel1
            // 
            historyPanel1.Location = new Point(12, 12);
            historyPanel1.Name = "historyPanel1";
            historyPanel1.Size = new Size(1192, 521);
            historyPanel1.TabIndex = 0;
            // 
            // HistoryForm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1216, 545);
            Controls.Add(historyPanel1);
            Name = "HistoryForm";
            Text = "History";
            ResumeLayout(false);
        }

        private FlowLayoutPanel historyPanel1;
    }
}
