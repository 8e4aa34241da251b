/*
 * Holds a management report's id and description. The second constructor sets only the
 * description.
 */
namespace DradaRen.Entidades
{
    public class RelatorioGerencial
    {
        public virtual int id { get; set; }
        public virtual string descricao { get; set; }

        public RelatorioGerencial()
        {
        }

        public RelatorioGerencial(string descricao)
        {
            this.descricao = descricao;
        }
    }
}
