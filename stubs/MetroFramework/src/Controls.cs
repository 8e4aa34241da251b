// Stand-in for the MetroFramework UI library: its controls are the plain Windows Forms controls
// with the Metro style properties (Style, UseSelectable, sizes) that the forms set.
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Drawing;

namespace MetroFramework.Controls
{
    public class MetroButton : Button
    {
        public bool UseSelectable { get; set; }
    }

    public class MetroLabel : Label
    {
        private MetroLabelSize fontSize = MetroLabelSize.Medium;
        private MetroLabelWeight fontWeight = MetroLabelWeight.Light;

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

    public class MetroTextBox : TextBox
    {
        private MetroTextBoxSize fontSize = MetroTextBoxSize.Small;

        public MetroTextBox()
        {
            CustomButton = new MetroTextButton();
        }

        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public bool UseSelectable { get; set; }
        public MetroTextButton CustomButton { get; private set; }
        public Color WaterMarkColor { get; set; } = Color.Gray;
        public Font WaterMarkFont { get; set; }

        public MetroTextBoxSize FontSize
        {
            get { return fontSize; }
            set { fontSize = value; Font = MetroFonts.TextBox(fontSize); }
        }

        /// <summary>Button that MetroTextBox can show inside its border; forms only set its look.</summary>
        public class MetroTextButton : Button
        {
            public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
            public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;
            public bool UseSelectable { get; set; }
        }
    }

    public class MetroComboBox : ComboBox
    {
        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public bool UseSelectable { get; set; }
    }

    public class MetroCheckBox : CheckBox
    {
        public bool UseSelectable { get; set; }
    }

    public class MetroToggle : CheckBox
    {
        /// <summary>
        /// Unlike MetroFramework's MetroToggle, which paints its own on/off switch, this stub shows
        /// the toggle as a push-button CheckBox.
        /// </summary>
        public MetroToggle()
        {
            Appearance = Appearance.Button;
        }

        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public bool UseSelectable { get; set; }
    }

    public class MetroDateTime : DateTimePicker
    {
    }

    public class MetroProgressBar : ProgressBar
    {
        public new MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
    }

    public class MetroGrid : DataGridView
    {
        public float HighLightPercentage { get; set; } = 1f;
    }

    public class MetroTabControl : TabControl
    {
        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public bool UseSelectable { get; set; }
    }

    public class MetroTabPage : TabPage
    {
        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; } = 10;
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; } = 10;
    }
}
