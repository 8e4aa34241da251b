// Stand-in for the MetroFramework UI library: its controls are the plain Windows Forms controls
// with the Metro style properties (Style, Theme, UseSelectable, sizes) that the forms set.
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Components;
using MetroFramework.Drawing;
using MetroFramework.Interfaces;

namespace MetroFramework.Controls
{
    public class MetroButton : Button, IMetroControl
    {
        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
        public MetroStyleManager StyleManager { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroLabel : Label, IMetroControl
    {
        private MetroLabelSize fontSize = MetroLabelSize.Medium;
        private MetroLabelWeight fontWeight = MetroLabelWeight.Light;

        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
        public MetroStyleManager StyleManager { get; set; }
        public bool UseSelectable { get; set; }

        public MetroLabelSize FontSize
        {
            get { return fontSize; }
            set { fontSize = value; Font = MetroFonts.Label(fontSize, fontWeight); }
        }

        public MetroLabelWeight FontWeight
        {
            get { return fontWeight; }
            set { fontWeight = value; Font = MetroFonts.Label(fontSize, fontWeight); }
        }
    }

    public class MetroTextBox : TextBox, IMetroControl
    {
        private MetroTextBoxSize fontSize = MetroTextBoxSize.Small;

        public MetroTextBox()
        {
            CustomButton = new MetroTextButton();
        }

        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
        public MetroStyleManager StyleManager { get; set; }
        public bool UseSelectable { get; set; }
        public MetroTextButton CustomButton { get; private set; }
        public Color WaterMarkColor { get; set; } = Color.Gray;
        public Font WaterMarkFont { get; set; }
        public string WaterMark { get; set; }

        public MetroTextBoxSize FontSize
        {
            get { return fontSize; }
            set { fontSize = value; Font = MetroFonts.TextBox(fontSize); }
        }

        /// <summary>Button that MetroTextBox can show inside its border; forms only set its look.</summary>
        public class MetroTextButton : Button, IMetroControl
        {
            public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
            public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
            public bool UseSelectable { get; set; }
        }
    }

    public class MetroComboBox : ComboBox, IMetroControl
    {
        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
        public MetroStyleManager StyleManager { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroCheckBox : CheckBox, IMetroControl
    {
        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
        public MetroStyleManager StyleManager { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroToggle : CheckBox, IMetroControl
    {
        public MetroToggle()
        {
            Appearance = Appearance.Button;
        }

        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
        public MetroStyleManager StyleManager { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroDateTime : DateTimePicker, IMetroControl
    {
        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
        public MetroStyleManager StyleManager { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroProgressBar : ProgressBar, IMetroControl
    {
        public new MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
        public MetroStyleManager StyleManager { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroGrid : DataGridView, IMetroControl
    {
        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
        public MetroStyleManager StyleManager { get; set; }
        public bool UseSelectable { get; set; }
        public float HighLightPercentage { get; set; } = 1f;
    }

    public class MetroTabControl : TabControl, IMetroControl
    {
        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
        public MetroStyleManager StyleManager { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroTabPage : TabPage, IMetroControl
    {
        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
        public MetroStyleManager StyleManager { get; set; }
        public bool UseSelectable { get; set; }
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; } = 10;
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; } = 10;
    }
}
