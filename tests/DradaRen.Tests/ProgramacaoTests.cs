/*
 * Calls the programming operations of a TipoSolucaoNFCe built directly on the fixture's PDV. It
 * checks that a first entry is accepted, that a repeat is refused, and that empty or fixed-type
 * input is rejected. The first test writes to the database, so its accepted calls return 1 only
 * when those entries are not already there.
 */
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using Xunit;

namespace DradaRen.Tests
{
    /// <summary>Programação atrás da validação de licença: repetições dão os códigos 9 a 12.</summary>
    [Collection("BDEvleVia")]
    public class ProgramacaoTests
    {
        private readonly SolucaoFiscal solucao;
        private readonly int pdv;

        public ProgramacaoTests(BancoDradaRen banco)
        {
            // BancoDradaRen is shared through the BDEvleVia collection fixture, so each test gets
            // a new solution over the same PDV and the same database.
            pdv = banco.Pdv;
            solucao = new TipoSolucaoNFCe(pdv);
        }

        [Fact]
        public void TabelasProgramadasERepeticoesRecusadas()
        {
            Assert.Equal(1, solucao.ProgramarAliquota(new Aliquota { valor = 25m }).codigo);
            Assert.Equal(9, solucao.ProgramarAliquota(new Aliquota { valor = 25m }).codigo);
            // The same rate with servico set is a separate entry, and it is accepted after the
            // plain repeat was refused.
            Assert.Equal(1, solucao.ProgramarAliquota(new Aliquota { valor = 25m, servico = true }).codigo);

            var vale = new Pagamento { descricao = "VALE TESTE", tipo = "12" };
            Assert.Equal(1, solucao.ProgramarFormaPagamento(vale).codigo);
            Assert.Equal(10, solucao.ProgramarFormaPagamento(vale).codigo);

            Assert.Equal(1, solucao.ProgramarRelatorioGerencial("RELATORIO TESTE").codigo);
            Assert.Equal(11, solucao.ProgramarRelatorioGerencial("RELATORIO TESTE").codigo);

            Assert.Equal(1, solucao.ProgramarTotalizadorNaoFiscal("TOTALIZADOR TESTE").codigo);
            Assert.Equal(12, solucao.ProgramarTotalizadorNaoFiscal("TOTALIZADOR TESTE").codigo);

            Assert.Equal(1, solucao.ProgramarIdentificacaoApp("APP TESTE 1.0").codigo);
            Assert.Equal("APP TESTE 1.0", new PdvService().Obter(pdv).identificacaoAplicativo);
            Assert.Equal(1, solucao.ProgramarTruncamento().codigo);
            // Truncation is stored on the company, not on the PDV, so it is read through
            // EmpresaService.
            Assert.True(new EmpresaService().Obter().realizaTruncamento);

            // The rate list is text with the value in comma-decimal form, so 25m appears as
            // "25,00".
            Assert.Contains("25,00;1", solucao.ObterAliquotas().valor);
            Assert.Contains("VALE TESTE", solucao.ObterFormasPagamento().valor);
            Assert.Contains("RELATORIO TESTE", solucao.ObterRelatoriosGerenciais().valor);
        }

        [Fact]
        public void ProgramacaoSemDadosOuDeTipoFixoRecusada()
        {
            Assert.Equal(13, solucao.ProgramarAliquota(null).codigo);
            // Types "00" and "77" are both refused with 44, whatever the description.
            Assert.Equal(44, solucao.ProgramarFormaPagamento(new Pagamento { descricao = "TROCO 2", tipo = "00" }).codigo);
            Assert.Equal(44, solucao.ProgramarFormaPagamento(new Pagamento { descricao = "SEM TIPO", tipo = "77" }).codigo);
            // A description made only of a space counts as empty.
            Assert.Equal(14, solucao.ProgramarFormaPagamento(new Pagamento { descricao = " ", tipo = "12" }).codigo);
            Assert.Equal(15, solucao.ProgramarRelatorioGerencial("").codigo);
            Assert.Equal(16, solucao.ProgramarTotalizadorNaoFiscal(null).codigo);
        }
    }
}
