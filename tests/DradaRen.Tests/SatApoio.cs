using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Tributacoes;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using MineTra.Objetos;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using Xunit.Abstractions;

namespace DradaRen.Tests
{
    /// <summary>
    /// What the SAT and MF-e tests share: the TipoSolucaoSat that SolucaoFiscalService.CriarSat builds for a PDV
    /// (the seed's PDV with the SAT equipment, answered by stubs/Sat, and the one with the MF-e, answered by
    /// stubs/IntegradorMfe) and a CF-e sale made step by step.
    /// </summary>
    public static class SatApoio
    {
        public static int PdvSat => PdvDoEquipamento(false);
        public static int PdvMfe => PdvDoEquipamento(true);
        public const int ModeloCfe = 59;
        public const int Dinheiro = 1;
        public const int CartaoPos = 2;

        private static int PdvDoEquipamento(bool mfe)
        {
            return new PdvService().Listar().First(p => p.equipamento != null && TSat.MFE.Equals(p.equipamento.fabricante) == mfe).id;
        }

        public static TipoSolucaoSat Solucao(int pdv)
        {
            TipoSolucaoSat solucao = new TipoSolucaoSat(pdv);
            // Caixa do dia aberto (código 1, ou 3 se já aberto hoje).
            solucao.AbrirMovimentoDiario(new Pagamento { id = Dinheiro, valor = 0m });
            return solucao;
        }

        public static VendaItem Item(string codigo, decimal quantidade, decimal valorUnitario)
        {
            return new VendaItem
            {
                codigo = codigo, descricao = "PRODUTO " + codigo, origem = 0, ncm = "22021000", cfop = 5102, unidade = "UN",
                quantidade = quantidade, valorUnitario = valorUnitario,
                icms = new Icms { cst = "00", aliquota = 18.00m },
                pis = new Pis { cst = "01", aliquota = 1.65m },
                cofins = new Cofins { cst = "01", aliquota = 7.60m }
            };
        }

        public static void Confirmar(Retorno retorno, ITestOutputHelper saida, string passo)
        {
            saida?.WriteLine("{0}: {1} {2} {3}", passo, retorno.codigo, retorno.mensagem, retorno.valor?.Length > 200 ? retorno.valor.Substring(0, 200) : retorno.valor);
            Assert.True(retorno.codigo == 1, passo + ": " + retorno.codigo + " " + retorno.mensagem + " " + retorno.valor);
        }

        /// <summary>Abre a venda, vende dois itens (26,00), subtotaliza e paga; devolve a venda paga, ainda não fechada.</summary>
        public static Venda VenderEPagar(TipoSolucaoSat solucao, int pdv, ITestOutputHelper saida, Pagamento pagamento)
        {
            Confirmar(solucao.AbrirVenda(null, ModeloCfe), saida, "AbrirVenda");
            Confirmar(solucao.VenderItem(Item("1", 2m, 10.50m)), saida, "VenderItem 1");
            Confirmar(solucao.VenderItem(Item("2", 1m, 5.00m)), saida, "VenderItem 2");
            Confirmar(solucao.Subtotalizar(new Subtotal(0m, 0m, 0m)), saida, "SubtotalizarVenda");
            Confirmar(solucao.EfetuarPagamento(pagamento), saida, "EfetuarPagamento");
            return new VendaService().ObterUltimaVendaPdv(pdv);
        }

        /// <summary>Venda paga em dinheiro (30,00) e fechada: o CF-e vai ao equipamento.</summary>
        public static Venda VenderEFechar(TipoSolucaoSat solucao, int pdv, ITestOutputHelper saida)
        {
            VenderEPagar(solucao, pdv, saida, new Pagamento { id = Dinheiro, valor = 30.00m });
            Confirmar(solucao.FecharVenda(new InformacaoComplementar(), true), saida, "FecharVenda");
            return new VendaService().ObterUltimaVendaPdv(pdv);
        }
    }

    /// <summary>
    /// A SAT installation: ZentaTor.xml with solucao=SAT while a test runs, as Configuracao reads
    /// mfe_integracao_diretorio only then.
    /// </summary>
    public class InstalacaoSat : ZentaTorAlterado
    {
        public InstalacaoSat() : base("solucao", "SAT") { }
    }

    /// <summary>ZentaTor.xml (in the tests' folder) with one element's value changed until the Dispose puts the file back.</summary>
    public class ZentaTorAlterado : IDisposable
    {
        private readonly string arquivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZentaTor.xml");
        private readonly string original;

        public ZentaTorAlterado(string elemento, string valor)
        {
            original = File.ReadAllText(arquivo);
            File.WriteAllText(arquivo, Regex.Replace(original, $"<{elemento}>.*</{elemento}>", $"<{elemento}>{valor}</{elemento}>"));
        }

        public void Dispose()
        {
            File.WriteAllText(arquivo, original);
        }
    }
}
