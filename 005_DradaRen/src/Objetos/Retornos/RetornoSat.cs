/*
 * Base for SAT replies that arrive as pipe-separated text. Fields are taken from the front one at
 * a time, each call shortening the caller's ref string, so subclasses call base(ref retorno) to
 * consume the five common fields and then keep reading their own fields in order.
 */
namespace DradaRen.Objetos.Retornos
{
    public abstract class RetornoSat
    {
        public string numeroSessao { get; set; }
        public string codigoRetorno { get; set; }
        public string mensagemRetorno { get; set; }
        public string codigoSefaz { get; set; }
        public string mensagemSefaz { get; set; }

        public RetornoSat()
        {
        }

        public RetornoSat(ref string retorno)
        {
            DetalharRetorno(ref retorno);
        }

        public void DetalharRetorno(ref string retorno)
        {
            numeroSessao = ObterUltimoAtributo(ref retorno);
            codigoRetorno = ObterUltimoAtributo(ref retorno);
            mensagemRetorno = ObterUltimoAtributo(ref retorno);
            codigoSefaz = ObterUltimoAtributo(ref retorno);
            mensagemSefaz = ObterUltimoAtributo(ref retorno);
        }

        public string ObterUltimoAtributo(ref string retorno)
        {
            var atributo = "";
            // Example: "a|b|c" returns "a" and leaves retorno as "b|c". With no pipe, or null or
            // whitespace input, the whole string is returned and retorno is not shortened, so
            // later calls return it again.
            var indicePipe = (string.IsNullOrWhiteSpace(retorno)) ? -1 : retorno.IndexOf("|");

            if (indicePipe < 0)
            {
                atributo = retorno;
            }
            else
            {
                atributo = retorno.Substring(0, indicePipe);
                indicePipe++;
                retorno = retorno.Substring(indicePipe, retorno.Length - indicePipe);
            }

            return atributo;
        }

        public abstract bool ValidarSucesso();
    }
}
