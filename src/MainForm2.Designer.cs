partial class MainForm2
{
    private void InitializeComponent()
    {
        this.button1 = new System.Windows.Forms.Button();
        this.button2 = new System.Windows.Forms.Button();
        this.button3 = new System.Windows.Forms.Button();
        this.richTextBox1 = new System.Windows.Forms.RichTextBox();
        this.SuspendLayout();
        // 
        // button1
        // 
        this.button1.Location = new System.Drawing.Point(12, 12);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(120, 23);
        this.button1.TabIndex = 0;
        this.button1.Text = "Decode";
        this.button1.Click += new System.EventHandler(this.OnDecodeClick);
        // 
        // button2
        // 
        this.button2.Location = new System.Drawing.Point(138, 12);
        this.button2.Name = "button2";
        this.button2.Size = new System.Drawing.Size(120, 23);
        this.button2.TabIndex = 1;
        this.button2.Text = "Export";
        this.button2.Click += new System.EventHandler(this.OnExportClick);
        // 
        // button3
        // 
        this.button3.Location = new System.Drawing.Point(264, 12);
        this.button3.Name = "button3";
        this.button3.Size = new System.Drawing.Size(120, 23);
        this.button3.TabIndex = 2;
        this.button3.Text = "Open MainForm";
        this.button3.Click += new System.EventHandler(this.OnOpenMainFormClick);
        // 
        // richTextBox1
        // 
        this.richTextBox1.Location = new System.Drawing.Point(12, 41);
        this.richTextBox1.Name = "richTextBox1";
        this.richTextBox1.Size = new System.Drawing.Size(372, 200);
        this.richTextBox1.TabIndex = 3;
        this.richTextBox1.Text = "";
        // 
        // MainForm2
        // 
        this.ClientSize = new System.Drawing.Size(396, 253);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.button2);
        this.Controls.Add(this.button3);
        this.Controls.Add(this.richTextBox1);
        this.Name = "MainForm2";
        this.Text = "MainForm2";
        this.ResumeLayout(false);
    }
}
