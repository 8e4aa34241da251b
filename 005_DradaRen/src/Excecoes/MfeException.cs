/*
 * Validation error raised when no reply comes back from the MFE integrator. Its default message
 * asks the user to check that the integrator is running and that its directory matches the one set
 * in the configuration tab.
 */
using MineTra.Excecoes;

namespace DradaRen.Excecoes
{
    public class MfeException : ValidacaoException
    {
        public MfeException(string mensagem = "Falha ao tentar obter retorno do integrador MFE, verifque se o mesmo está" +
            " em execução e se o diretório configurado é o mesmo informado na aba configurações!") : base(mensagem)
        {
           
        }

        public MfeException(int codigo, string mensagem = "Falha ao tentar obter retorno do integrador MFE, verifque se o mesmo está" +
            " em execução e se o diretório configurado é o mesmo informado na aba configurações!") : base(mensagem)
        {
            // Only this constructor assigns the inherited codigo member.
            this.codigo = codigo;
        }
    }
}
