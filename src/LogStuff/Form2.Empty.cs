/*
 * Declares an empty Windows Forms form type with no members of its own.
 */
using System.Windows.Forms;

namespace LogStuff
{
    public class Form2 : Form
    {
    }
}
