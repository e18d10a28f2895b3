// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Windows Mobile soft keyboard. A
// desktop has a real keyboard, so the panel is a plain component that does nothing.
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        public InputPanel(IContainer container)
        {
            container.Add(this);
        }
    }
}
