/*
 * Interprets replies that carry only the five common SAT fields, choosing the expected success
 * code by the TipoRetornoSat given at construction.
 */
using System;

namespace DradaRen.Objetos.Retornos
{
    public class RetornoSatComun : RetornoSat
    {
        /// <summary>
        /// Set after the base constructor has parsed the text; ValidarSucesso reads it to pick the
        /// expected code.
        /// </summary>
        private TipoRetornoSat tipoRetorno;


        public RetornoSatComun(string retorno, TipoRetornoSat tipoRetorno) : base(ref retorno)
        {
            this.tipoRetorno = tipoRetorno;
        }

        public override bool ValidarSucesso()
        {
            switch (tipoRetorno)
            {
                case TipoRetornoSat.ASSOCIAR_ASSINATURA:
                    return "13000".Equals(codigoRetorno);
                case TipoRetornoSat.ATUALIZACAO:
                    return "14000".Equals(codigoRetorno);
                case TipoRetornoSat.BLOQUEIO:
                    return "16000".Equals(codigoRetorno);
                // The state query succeeds on 08000, the activation code change on 18000 and the
                // network setup on 12000.
                case TipoRetornoSat.CONSULTA_ESTADO:
                    return "08000".Equals(codigoRetorno);
                case TipoRetornoSat.DESBLOQUEIO:
                    return "17000".Equals(codigoRetorno);
                case TipoRetornoSat.TROCA_CODIGO_ATIVACAO:
                    return "18000".Equals(codigoRetorno);
                case TipoRetornoSat.CONFIGURAR_INTERFACE_REDE:
                    return "12000".Equals(codigoRetorno);
                // Any type not listed above counts as a failure whatever the returned code.
                default:
                    return false;
            }
        }
    }
}
