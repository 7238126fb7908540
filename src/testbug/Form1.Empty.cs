/*
 * Declares an empty Windows Forms form type in the testbug namespace.
 */
using System.Windows.Forms;
using LogStuff;

namespace testbug
{
    public class Form1 : Form
    {
    }
}
