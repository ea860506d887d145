// Stand-in for the Guna.UI2.WinForms package, which no registry here serves.
// The library uses only Text, KeyDown and PerformClick, so each is a plain Button.
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    public class Guna2Button : Button { }
    public class Guna2GradientButton : Button { }
}
