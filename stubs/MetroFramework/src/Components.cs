// Stand-in for the MetroFramework UI library: its non-visual components (tool tip, style extender, style manager).
using System.ComponentModel;
using System.Windows.Forms;

namespace MetroFramework.Components
{
    public class MetroStyleManager : Component
    {
        public MetroStyleManager() { }
        public MetroStyleManager(IContainer container) { container?.Add(this); }
        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
    }

    public class MetroToolTip : ToolTip
    {
        public MetroToolTip() { }
        public MetroToolTip(IContainer container) : base(container) { }
        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
        public MetroStyleManager StyleManager { get; set; }
    }

    public class MetroStyleExtender : Component
    {
        public MetroStyleExtender() { }
        public MetroStyleExtender(IContainer container) { container?.Add(this); }
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
        public MetroStyleManager StyleManager { get; set; }
    }
}
