// Stand-in for the maker's NF-e library (IDNfe), which no registry serves: the exceptions DradaRen catches.
using System;

namespace IDNfe.Classes.Excecoes
{
    /// <summary>O XML entregue ao serviço não é válido; nada foi transmitido.</summary>
    public class NfeValidacaoException : Exception
    {
    }

    /// <summary>O serviço da SEFAZ não atendeu (paralisado, sem resposta).</summary>
    public class NfeServicoException : Exception
    {
        public NfeServicoException(string mensagem) : base(mensagem)
        {
        }
    }

    /// <summary>A SEFAZ devolveu um erro que a aplicação não cataloga.</summary>
    public class NfeErroNaoCatalogadoException : Exception
    {
        public NfeErroNaoCatalogadoException(string mensagem) : base(mensagem)
        {
        }
    }
}
