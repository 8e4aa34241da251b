// Stand-in for the MetroFramework UI library: its non-visual components (tool tip, style extender, style manager).
using System.ComponentModel;
using System.Windows.Forms;

namespace MetroFramework.Components
{
    /// <summary>Only the type the tool tip's StyleManager takes; the forms set it to null.</summary>
    public class MetroStyleManager : Component
    {
    }

    public class MetroToolTip : ToolTip
    {
        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
        public MetroStyleManager StyleManager { get; set; }
    }

    public class MetroStyleExtender : Component
    {
        public MetroStyleExtender(IContainer container) { container?.Add(this); }
    }
}
