using DradaRen.Entidades;
using DradaRen.Objetos.Vos;
using DradaRen.Persistencia.Servicos;
using MineTra.Objetos;
using Xunit;
using Xunit.Abstractions;

namespace DradaRen.Tests
{
    /// <summary>Recovering a sale whose reply was lost, voiding a number range, and the lists of sales by status.</summary>
    [Collection("Nfce")]
    public class NfceRecuperacaoTests : NfceTeste
    {
        public NfceRecuperacaoTests(ITestOutputHelper saida) : base(saida) { }

        [Fact]
        public void ResolverNotaRecuperaOProtocoloDeVendaSemRetorno()
        {
            Venda venda = NfceApoio.VenderEFechar(solucao, saida);
            string protocolo = venda.protocoloAutorizacao;
            // Retorno perdido: a venda fica sem status, protocolo nem XML autorizado.
            venda.codigoStatus = null;
            venda.protocoloAutorizacao = null;
            venda.xmlAutorizado = null;
            new VendaService().Salvar(venda);
            Assert.Contains(venda.chaveAutorizacao, solucao.ObterVendasInconsistentes().valor);
            NfceApoio.Confirmar(solucao.ListarVendaStatus(), saida, "ObterStatusVendasInconsistentes");

            NfceApoio.Confirmar(solucao.ResolverNota(new VendaService().Obter(venda.id)), saida, "ResolverNota");
            Venda resolvida = new VendaService().Obter(venda.id);
            saida.WriteLine("chave {0} protocolo {1}", resolvida.chaveAutorizacao, resolvida.protocoloAutorizacao);
            Assert.Equal("100", resolvida.codigoStatus);
            Assert.Equal(protocolo, resolvida.protocoloAutorizacao);
            Assert.Contains("<nProt>" + protocolo + "</nProt>", resolvida.xmlAutorizado);

            Retorno informacoes = solucao.ObterStatusVendas();
            NfceApoio.Confirmar(informacoes, saida, "ObterInformacoesVendas");
            Assert.Contains("'vendasContingencia':0", informacoes.valor);
            Retorno detalhamento = solucao.ObterDetalhamentoVenda(resolvida.serieDocumento.serie, resolvida.serieDocumento.numero);
            NfceApoio.Confirmar(detalhamento, saida, "ObterDetalhamentoVenda");
            Assert.Contains(resolvida.chaveAutorizacao, detalhamento.valor);
        }

        [Fact]
        public void InutilizacaoDeFaixaHomologadaGravaXmlEAvancaASerie()
        {
            // Uma faixa adiante da série (o substituto da SEFAZ guarda as faixas já inutilizadas enquanto está no ar).
            long inicial = new PdvService().Obter(NfceApoio.Pdv).ObterSerieDocumento(65, false).numero + new System.Random().Next(1, 100000);
            InutilizacaoVO faixa = new InutilizacaoVO { modelo = 65, serie = 1, inicial = inicial, final = inicial + 2, justificativa = "FALHA NA NUMERACAO DO PDV" };
            NfceApoio.Confirmar(solucao.RealizarInutilizacao(faixa), saida, "Inutiliza");
            Assert.Equal(inicial + 2, new PdvService().Obter(NfceApoio.Pdv).ObterSerieDocumento(65, false).numero);
            // Gravada hoje, entra na lista do dia (a do pacote do contabilista) como procInutNFe.
            Assert.Contains(new InutilizacaoService().Listar(System.DateTime.Today, System.DateTime.Today),
                i => i.xml.StartsWith("<procInutNFe") && i.xml.Contains(inicial.ToString().PadLeft(9, '0') + (inicial + 2).ToString().PadLeft(9, '0')));
            // A mesma faixa outra vez: a SEFAZ responde que já está inutilizada (109).
            Assert.Equal(109, solucao.RealizarInutilizacao(faixa).codigo);
            Assert.Equal(169, solucao.RealizarInutilizacao(new InutilizacaoVO { modelo = 59, serie = 1, inicial = 1, final = 1 }).codigo);
        }
    }
}
