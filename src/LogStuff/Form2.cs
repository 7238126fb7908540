using System.Windows.Forms;

namespace LogStuff
{
    public class Form2 : Form
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // No resources of its own are released here; the base Form handles its controls.
            base.Dispose(disposing);
        }
    }
}
