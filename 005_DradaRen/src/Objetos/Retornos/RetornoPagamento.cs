/*
 * Carries one payment step's result: its position, a processing id and whether it was stored
 * locally.
 */
namespace DradaRen.Objetos.Retornos
{
    public class RetornoPagamento
    {
        public int ordem { get; set; }
        public string processamentoId { get; set; }
        public bool armazenadoLocalmente { get; set; }

        public RetornoPagamento(bool armazenadoLocalmente = false, string processamentoId = "")
        {
            this.armazenadoLocalmente = armazenadoLocalmente;
            this.processamentoId = processamentoId;
        }

        public void AtualizarOrdem(int ordem)
        {
            this.ordem = ordem;
            // An explicit null from the constructor becomes an empty string here, so
            // processamentoId is never null after this call.
            processamentoId = processamentoId ?? string.Empty;
        }
    }
}
