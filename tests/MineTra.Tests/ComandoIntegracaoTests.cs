/*
 * Checks how the A3 certificate integration commands fail, through Funcoes. One test covers a
 * command whose integrator never answers its input file. The other covers a command type number
 * that Funcoes does not know. Each test instance gets its own unique temporary directory, which
 * Dispose deletes with everything in it.
 */
using MineTra.Comandos;
using MineTra.Excecoes;
using System;
using System.IO;
using Xunit;

namespace MineTra.Tests
{
    /// <summary>
    /// Comandos de arquivo do certificado A3 que o integrador não responde ou não conhece.
    /// </summary>
    public class ComandoIntegracaoTests : IDisposable
    {
        private readonly string diretorio = Path.Combine(Path.GetTempPath(), "minetra-a3-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public void Dispose()
        {
            if (Directory.Exists(diretorio))
                Directory.Delete(diretorio, true);
        }

        /// <summary>
        /// A minimal command that returns 2 from GetNumeroMaximoInteracaoesProcessamento, so the
        /// processing loop gives up on a missing reply after only two iterations.
        /// </summary>
        private class ComandoCurto : ComandoIntegracao
        {
            public ComandoCurto(string diretorio) : base("SERIAL01", null, 1, diretorio) { }
            public override int codigoOperacao => 5;
            public override string nomeOperacao => "OBTENCAO_DATA.JSON";
            public override string descricaoOperacao => "Obtenção do vencimento certificado";
            public override int GetNumeroMaximoInteracaoesProcessamento() => 2;
        }

        [Fact]
        public void SemRespostaDoIntegradorFalhaComCodigoManagerNaoEncontrado()
        {
            ComandoCurto comando = new ComandoCurto(diretorio);

            ValidacaoException ex = Assert.Throws<ValidacaoException>(() => Funcoes.GetRetornoIntegracaoA3(comando));

            Assert.Equal(Constantes.COD_CERTIFICADO_MANAGER_NAO_ENCONTRADO, ex.GetCodigo());
            // After the failure, the command's input file must not be left behind in the
            // directory.
            Assert.False(File.Exists(comando.GetNomeArquivoEntrada()));
        }

        [Fact]
        public void TipoDeComandoDesconhecidoERecusado()
        {
            // Command type 8 must be refused with a ValidacaoException rather than producing an
            // instance.
            Assert.Throws<ValidacaoException>(() => Funcoes.GetInstanciaComandoIntegracao(8, "SERIAL01", "", 1, diretorio));
        }
    }
}
