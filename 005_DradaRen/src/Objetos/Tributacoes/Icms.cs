/*
 * ICMS tax data that extends the shared tax fields with nullable modality, reduction, Simples
 * credit, retained-ST and ST fields. TributosProduto copies these into the XML ICMS groups.
 */
using DradaRen.Objetos.Enums;

namespace DradaRen.Objetos.Tributacoes
{
    public class Icms : Imposto
    {
        public int? modalidadeBaseCalculo { get; set; }
        public decimal? percentualReducaoBaseCalculo { get; set; }
        public decimal valorDesonerado { get; set; }
        public string motivoDesoneracao { get; set; }

        // Simples
        public decimal? aliquotaCalculoCreditoSn { get; set; }
        public decimal? valorCreditoSn { get; set; }

        // CST 60
        public decimal? baseCalculoStRetido { get; set; }
        public decimal? valorStRetido { get; set; }

        public decimal? baseCalculoSt { get; set; }
        public decimal? aliquotaSt { get; set; }
        public decimal? aliquotaStConsumidorFinal { get; set; }
        public decimal? valorSt { get; set; }

        public int? modalidadeBaseCalculoSt { get; set; }
        public decimal? percentualReducaoBaseCalculoSt { get; set; }
        public decimal? percentualMargemValorAdicionadoSt { get; set; }


        public int ObterValorModalidadeBaseCalculo()
        {
            // TributosProduto uses this for modBC in the CST 00, 20 and 90 groups and the 900
            // group. Because of that, an item with no modality set is written with 3.
            return this.modalidadeBaseCalculo.HasValue ? this.modalidadeBaseCalculo.Value : 3;
        }   
    }
}
