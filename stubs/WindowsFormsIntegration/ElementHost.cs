// Stand-in for WinForms-WPF interop (System.Windows.Forms.Integration), which Mono lacks: a plain
// panel that holds the WPF child object it is given and draws nothing of it.
using System.Windows.Forms;

namespace System.Windows.Forms.Integration
{
    public class ElementHost : Control
    {
        public object Child { get; set; }
    }
}
