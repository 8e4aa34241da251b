/*
 * Base for commands exchanged as files in a certificate's integration directory. Subclasses fix
 * the operation code, label and file name. This class stores the serial number, content, session
 * id and directory, and from them builds the request path under ENTRADA and the reply path under
 * SAIDA. The constructor passes the directory by reference to Funcoes.ValidarContraBarraDiretorio,
 * which may rewrite it, and then to Funcoes.CriarDiretorio before storing it.
 */
using System;

namespace MineTra.Comandos
{
    public abstract class ComandoIntegracao
    {
        //Diretório solicitado pelo usuário para a troca de arquivos entre LibSat e software SAT criado pelo desenvolvedor
        private string diretorioIntegracao;

        private int idOperacao;

        public string numeroSerial { get; set; }

        public string conteudo { get; set; }

        public abstract int codigoOperacao { get; }

        public abstract string nomeOperacao { get; }

        public abstract string descricaoOperacao { get; }

        public ComandoIntegracao(string numeroSerial, string conteudo, int idOperacao, string diretorioIntegracaoCertificado)
        {
            Funcoes.ValidarContraBarraDiretorio(ref diretorioIntegracaoCertificado);
            Funcoes.CriarDiretorio(diretorioIntegracaoCertificado);
            this.numeroSerial = numeroSerial;
            this.conteudo = conteudo;
            this.idOperacao = idOperacao;
            this.diretorioIntegracao = diretorioIntegracaoCertificado;
        }

        public string GetDiretorioIntegracao()
        {
            return this.diretorioIntegracao;
        }

        public string GetNomeArquivoEntrada()
        {
            // The directory is joined to ENTRADA with no separator, so the stored path must
            // already end in a backslash. For example, C:\sat\ with session 3 on a
            // ComandoConsultaProtocolo gives C:\sat\ENTRADA\3-CONSULTA_PROTOCOLO.JSON.
            return String.Format(@"{0}ENTRADA\{1}-{2}", this.diretorioIntegracao, idOperacao, this.nomeOperacao);
        }

        public string GetNomeArquivoSaida()
        {
            return String.Format(@"{0}SAIDA\{1}-{2}", this.diretorioIntegracao, idOperacao, this.nomeOperacao);
        }

        /// <summary>
        /// Returns 180 by default; ComandoObtencaoData overrides it with 60.
        /// </summary>
        public virtual int GetNumeroMaximoInteracaoesProcessamento()
        {
            return 180;
        }

        public override string ToString()
        {
            return String.Format("{0} - {1}", this.codigoOperacao, this.numeroSerial);
        }
    }
}
