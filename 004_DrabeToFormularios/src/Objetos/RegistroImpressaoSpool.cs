using System.Drawing;

namespace DrabeTo.Objetos
{
    /// <summary>
    /// One printed line: its text and the font FrmImpressao draws it with.
    /// </summary>
    public class RegistroImpressaoSpool
    {
        public string conteudo { get; set; }

        public Font fonte { get; set; }

        public RegistroImpressaoSpool(string conteudo, Font fonte)
        {
            this.conteudo = conteudo;
            this.fonte = fonte;
        }
    }
}
