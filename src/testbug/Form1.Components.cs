/*
 * Disposes the form's component container on explicit disposal, then lets the base Form finish.
 */
using System.Windows.Forms;

namespace testbug
{
    public partial class Form1 : Form
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
