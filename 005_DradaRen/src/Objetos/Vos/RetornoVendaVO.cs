/*
 * Returns a sale's number, series and model. The model comes from a new Configuracao, so building
 * one from a SerieDocumento reads ZentaTor.xml and maps the solution type to a model number.
 */
using DradaRen.Entidades;

namespace DradaRen.Objetos.Vos
{
    public class RetornoVendaVO
    {
        public long numero { get; set; }
        public int modelo { get; set; }
        public int serie { get; set; }

        public RetornoVendaVO()
        {

        }

        public RetornoVendaVO(SerieDocumento serieDocumento)
        {
            numero = serieDocumento.numero;
            serie = serieDocumento.serie;
            modelo = (new Configuracao()).GetModeloNota();
        }
    }
}
