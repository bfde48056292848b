/*
 * An empty ComboBox subclass that adds no behaviour of its own.
 */
using System.Windows.Forms;

namespace brareria
{
    public class NoKeyUpCombo : System.Windows.Forms.ComboBox
    {
    }
}
