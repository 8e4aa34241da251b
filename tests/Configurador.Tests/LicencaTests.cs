/*
 * Exercises the main form's three licence buttons against the shared fixture. It checks the files
 * left in the local folder and the encrypted-licence parameter the buttons write or leave empty.
 */
using System.IO;
using System.Linq;
using Configurador.BD.Servicos;
using Configurador.Utils;
using Xunit;

namespace Configurador.Tests
{
    /// <summary>Licença: request file, import of a .RET, online update (the stand-in refuses).</summary>
    [Collection("OPaf")]
    public class LicencaTests
    {
        /// <summary>
        /// Builds the licence file path from the company's CNPJ in the database and
        /// Constantes.NUMERO_PDV. Passing true gives the request file; false gives the file the
        /// import reads.
        /// </summary>
        private static string Arquivo(bool requisicao)
        {
            string cnpj = new EmpresaService().Obter().cnpj;
            return Funcoes.ObterDiretorioLocal().Replace('\\', Path.DirectorySeparatorChar)
                + Funcoes.GetNomeArquivoLicenca(cnpj, Constantes.NUMERO_PDV, requisicao);
        }

        private static string LicencaGravada()
        {
            // The empty-string default makes "no stored licence" read as "".
            return new ParametroService().Obter(Constantes.PAR_LICENCA_CRIPTOGRAFADA, "").valor;
        }

        [Fact]
        public void GerarRequisicaoGravaArquivoReq()
        {
            string arquivo = Arquivo(true);
            // Deleted first, so the file's existence afterwards proves this click wrote it.
            File.Delete(arquivo);

            string mensagem = Tela.Clicar("btnEmpresaGerarLicenca").Single();

            Assert.EndsWith("gerado com sucesso!", mensagem);
            Assert.True(File.Exists(arquivo));
            Assert.StartsWith("01", File.ReadAllText(arquivo));
            Assert.NotEqual("", new ParametroService().Obter(Constantes.PAR_DATA_HORA_INSTALACAO, "").valor);
        }

        [Fact]
        public void ImportacaoDeArquivoQueNaoDescriptografaRecusada()
        {
            // Puts text that cannot be decrypted where the import looks for its file.
            File.WriteAllText(Arquivo(false), "não é uma licença");
            try
            {
                string mensagem = Tela.Clicar("btnEmpresaImportarLicenca").Single();

                Assert.StartsWith("Falha na importação da licença.", mensagem);
                Assert.Equal("", LicencaGravada());
            }
            finally
            {
                File.Delete(Arquivo(false));
            }
        }

        [Fact]
        public void AtualizacaoOnlineRecusadaPeloServidor()
        {
            string mensagem = Tela.Clicar("btnEmpresaAtualizarLicenca").Single();

            // The message starts with the PDV number in three digits, followed by the refusal.
            Assert.StartsWith("PDV: 001 - ", mensagem);
            Assert.Equal("", LicencaGravada());
        }
    }
}
