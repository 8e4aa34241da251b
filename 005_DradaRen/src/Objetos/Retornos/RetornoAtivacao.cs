/*
 * Parses an activation reply: the base constructor consumes the five common fields, the next
 * pipe-separated field becomes csrCodificado, and success means code 04000.
 */
namespace DradaRen.Objetos.Retornos
{
    public class RetornoAtivacao : RetornoSat
    {
        /// <summary>
        /// atributo reservado ao serviço de ativação
        /// </summary>
        public string csrCodificado { get; set; }

        public RetornoAtivacao(string retorno) : base(ref retorno)
        {
            csrCodificado = ObterUltimoAtributo(ref retorno);
        }

        public override bool ValidarSucesso()
        {
            return "04000".Equals(this.codigoRetorno);
        }

    }
}
