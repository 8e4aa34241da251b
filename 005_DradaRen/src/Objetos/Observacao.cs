/*
 * Carries the final message, tax-source fields and the fiscal observation identifier and content,
 * with no logic.
 */
namespace DradaRen.Objetos
{
    public class Observacao
    {
        public string mensagemFinal { get; set; }

        public string fonteTributos { get; set; }

        public string chaveTributos { get; set; }

        public string identificacaoObservacaoFisco { get; set; }

        public string conteudoObservacaoFisco { get; set; }
    }
}
