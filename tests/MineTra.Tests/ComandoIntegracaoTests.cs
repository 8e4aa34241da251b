using MineTra.Comandos;
using MineTra.Excecoes;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace MineTra.Tests
{
    /// <summary>
    /// J36: comandos de arquivo do certificado A3, com o teste no papel do integrador que responde em SAIDA.
    /// </summary>
    public class ComandoIntegracaoTests : IDisposable
    {
        private readonly string diretorio = Path.Combine(Path.GetTempPath(), "minetra-a3-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public void Dispose()
        {
            if (Directory.Exists(diretorio))
                Directory.Delete(diretorio, true);
        }

        [Fact]
        public async Task AssinaturaXmlRespondidaPeloIntegrador()
        {
            const string conteudo = "{\"xml\":\"<infNFe Id=\\\"NFe1\\\"/>\",\"tagAssinatura\":\"infNFe\"}";
            ComandoIntegracao comando = Funcoes.GetInstanciaComandoIntegracao(1, "SERIAL01", conteudo, 12, diretorio);
            Assert.IsType<ComandoAssinatura>(comando);

            string pedidoLido = null;
            Task integrador = Task.Run(() =>
            {
                for (int i = 0; i < 100 && pedidoLido == null; i++)
                {
                    Thread.Sleep(100);
                    try { pedidoLido = File.ReadAllText(Path.Combine(diretorio, "ENTRADA", "12-ASSINATURA_XML.JSON")); }
                    catch (IOException) { }
                }
                File.WriteAllText(Path.Combine(diretorio, "SAIDA", "12-ASSINATURA_XML.JSON"), "<NFe>assinado</NFe>");
            });

            string retorno = Funcoes.GetRetornoIntegracaoA3(comando);
            await integrador;

            Assert.Equal("<NFe>assinado</NFe>", retorno);
            Assert.Contains("SERIAL01", pedidoLido);
            Assert.Contains("tagAssinatura", pedidoLido);
            Assert.EndsWith("12-ASSINATURA_XML.JSON", comando.GetNomeArquivoEntrada());
            Assert.False(File.Exists(Path.Combine(diretorio, "SAIDA", "12-ASSINATURA_XML.JSON")));
        }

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
            Assert.False(File.Exists(comando.GetNomeArquivoEntrada()));
        }

        [Fact]
        public void TipoDeComandoDesconhecidoERecusado()
        {
            Assert.Throws<ValidacaoException>(() => Funcoes.GetInstanciaComandoIntegracao(8, "SERIAL01", "", 1, diretorio));
        }
    }
}
