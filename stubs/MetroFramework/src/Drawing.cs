// Stand-in for the MetroFramework UI library: the fonts its labels and text boxes take from their size/weight.
using System.Drawing;

namespace MetroFramework.Drawing
{
    internal static class MetroFonts
    {
        public static Font Label(MetroLabelSize tamanho, MetroLabelWeight peso)
        {
            float pontos = tamanho == MetroLabelSize.Small ? 12f : tamanho == MetroLabelSize.Medium ? 14f : 18f;
            FontStyle estilo = peso == MetroLabelWeight.Bold ? FontStyle.Bold : FontStyle.Regular;
            return new Font(FontFamily.GenericSansSerif, pontos, estilo, GraphicsUnit.Pixel);
        }

        public static Font TextBox(MetroTextBoxSize tamanho)
        {
            float pontos = tamanho == MetroTextBoxSize.Small ? 12f : tamanho == MetroTextBoxSize.Medium ? 14f : 18f;
            return new Font(FontFamily.GenericSansSerif, pontos, FontStyle.Regular, GraphicsUnit.Pixel);
        }
    }
}
