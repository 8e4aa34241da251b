/*
 * Retorno that also carries a CfeComplementarDTO. Without a record argument it creates an empty
 * one. The other constructors keep the given record and take code, value and message either
 * directly or from a Retorno.
 */
using MineTra.Objetos.Integracao;

namespace MineTra.Objetos
{
    public class RetornoCfeComplementar : Retorno
    {
        public CfeComplementarDTO cfeComplementar { get; set; }

        public RetornoCfeComplementar()
            : base(0, "", "")
        {
            this.cfeComplementar = new CfeComplementarDTO();
        }

        public RetornoCfeComplementar(int codigo, string valor = "", string mensagem = "")
            : base(codigo, valor, mensagem)
        {
            this.cfeComplementar = new CfeComplementarDTO();
        }

        public RetornoCfeComplementar(CfeComplementarDTO cfeComplementar, Retorno retorno)
            : base(retorno.codigo, retorno.valor, retorno.mensagem)
        {
            // Kept by reference, so the caller's later changes show here, and a null argument is
            // stored as null.
            this.cfeComplementar = cfeComplementar;
        }

        public RetornoCfeComplementar(CfeComplementarDTO cfeComplementar, int codigo, string valor = "", string mensagem = "")
            : base(codigo, valor, mensagem)
        {
            this.cfeComplementar = cfeComplementar;
        }

        /// <summary>
        /// Copies only code, message and value; registros and cfeComplementar stay unchanged.
        /// </summary>
        public void AtualizarRetorno(Retorno retorno)
        {
            this.codigo = retorno.codigo;
            this.mensagem = retorno.mensagem;
            this.valor = retorno.valor;
        }
    }
}
