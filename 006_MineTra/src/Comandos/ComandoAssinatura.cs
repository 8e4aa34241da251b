/*
 * Signing command for the file exchange: gives ComandoIntegracao operation code 1, a readable
 * label and the name that ends its request and reply files.
 */
namespace MineTra.Comandos
{
    public class ComandoAssinatura : ComandoIntegracao
    {
        public ComandoAssinatura(string numeroSerial, string conteudo, int numeroSessao, string diretorioIntegracaoCertificado)
            : base(numeroSerial, conteudo, numeroSessao, diretorioIntegracaoCertificado)
        {
        }

        public override int codigoOperacao
        {
            get
            {
                return 1;
            }
        }

        public override string descricaoOperacao
        {
            get
            {
                return "Assinatura";
            }
        }

        public override string nomeOperacao
        {
            get
            {
                // With session 7, the request file becomes ENTRADA\7-ASSINATURA_XML.JSON under the
                // exchange directory.
                return "ASSINATURA_XML.JSON";
            }
        }
    }
}
