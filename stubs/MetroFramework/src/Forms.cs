// Stand-in for the MetroFramework UI library: MetroForm is a plain Windows Forms Form with the Metro style properties.
using System.Windows.Forms;

namespace MetroFramework.Forms
{
    public class MetroForm : Form
    {
        private MetroFormBorderStyle borderStyle = MetroFormBorderStyle.None;
        private bool resizable = true;

        public MetroColorStyle Style { get; set; } = MetroColorStyle.Blue;
        public MetroThemeStyle Theme { get; set; } = MetroThemeStyle.Light;

        public MetroFormBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; AjustarBorda(); }
        }

        public bool Resizable
        {
            get { return resizable; }
            set { resizable = value; AjustarBorda(); }
        }

        /// <summary>
        /// This stub uses the native Windows borders, unlike MetroFramework, whose MetroForm is
        /// borderless and draws its own frame.
        /// </summary>
        private void AjustarBorda()
        {
            if (resizable)
                FormBorderStyle = FormBorderStyle.Sizable;
            else
                FormBorderStyle = borderStyle == MetroFormBorderStyle.None ? FormBorderStyle.FixedDialog : FormBorderStyle.FixedSingle;
        }
    }
}
