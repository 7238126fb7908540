partial class MainForm
{
    private void InitializeComponent()
    {
        this.button1 = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // button1
        // 
        this.button1.Location = new System.Drawing.Point(12, 12);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(120, 23);
        this.button1.TabIndex = 0;
        this.button1.Text = "Export";
        this.button1.Click += new System.EventHandler(this.Button1_Click);
        // 
        // MainForm
        // 
        this.ClientSize = new System.Drawing.Size(284, 61);
        this.Controls.Add(this.button1);
        this.Name = "MainForm";
        this.Text = "MainForm";
        this.ResumeLayout(false);
    }
}
