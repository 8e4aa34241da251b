/*
 * Runs CF-e SAT sales through SatApoio on PDV SatApoio.PdvSat, with the device answered by the
 * library mapped in the config. xUnit builds a new instance for each test, so each test gets its
 * own InstalacaoSat and disposes it afterwards. The cases are a sale and its cancellation, a
 * complementary CF-e and its cancellation, the rule that only the last sale can be cancelled,
 * refused items and a refused activation code, release of the device after a failed build, the
 * operational status fields, and calls made straight on the device class. Results are checked in
 * the database and in the XML folders.
 */
using DradaRen.Entidades;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Retornos;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using DradaRen.Solucao.TipoSat;
using MineTra.Objetos;
using MineTra.Objetos.Integracao;
using System;
using System.IO;
using Xunit;
using Xunit.Abstractions;

namespace DradaRen.Tests
{
    /// <summary>
    /// CF-e SAT sale on the TipoSolucaoSat the service builds for solucao=SAT, the device answered by the stubs/Sat
    /// library that DradaRen.exe.config maps for the vendor DLL names.
    /// </summary>
    [Collection("Sat")]
    public class SatVendaTests : IDisposable
    {
        private readonly ITestOutputHelper saida;
        private readonly InstalacaoSat instalacao = new InstalacaoSat();

        public SatVendaTests(ITestOutputHelper saida)
        {
            this.saida = saida;
        }

        public void Dispose()
        {
            instalacao.Dispose();
        }

        [Fact]
        public void VendaAutorizadaPeloSatECanceladaComoUltima()
        {
            TipoSolucaoSat solucao = SatApoio.Solucao(SatApoio.PdvSat);
            Venda venda = SatApoio.VenderEFechar(solucao, SatApoio.PdvSat, saida);
            saida.WriteLine("chave CF-e: {0} nCFe {1}", venda.chaveAutorizacao, venda.numeroCFe);

            Assert.Equal("06000", venda.codigoStatus);
            Assert.Matches("^[0-9]{44}$", venda.chaveAutorizacao);
            Assert.True(venda.numeroCFe > 0);
            Assert.Equal(26.00m, venda.valorDocumento);
            string pasta = new EmpresaService().GetDiretorioArmazenamentoXml();
            // The device's answer and the customer XML are saved under the key with an "AD"
            // prefix, in the SAT_RETORNO and XML_DESTINATARIO folders of the storage directory.
            Assert.True(File.Exists(Path.Combine(pasta, "SAT_RETORNO", "AD" + venda.chaveAutorizacao + ".xml")));
            Assert.Contains("<nCFe>", File.ReadAllText(Path.Combine(pasta, "XML_DESTINATARIO", "AD" + venda.chaveAutorizacao + ".xml")));

            SatApoio.Confirmar(solucao.CancelarUltimaVenda(), saida, "CancelarVenda");
            Venda cancelada = new VendaService().ObterUltimaVendaPdv(SatApoio.PdvSat);
            saida.WriteLine("chave cancelamento: {0}", cancelada.chaveCancelamento);
            Assert.True(cancelada.StatusCancelada());
            Assert.Matches("^[0-9]{44}$", cancelada.chaveCancelamento);
            // Cancelling produces a CF-e of its own, whose key differs from the sale's.
            Assert.NotEqual(venda.chaveAutorizacao, cancelada.chaveCancelamento);
        }

        [Fact]
        public void CfeComplementarAutorizadoECancelado()
        {
            TipoSolucaoSat solucao = SatApoio.Solucao(SatApoio.PdvSat);
            Venda venda = SatApoio.VenderEFechar(solucao, SatApoio.PdvSat, saida);
            CfeComplementarDTO cfe = new CfeComplementarDTO { observacoes = "CORRECAO DE ICMS", itens = new System.Collections.Generic.List<CfeComplementarItemDTO>() };
            cfe.itens.Add(new CfeComplementarItemDTO
            {
                ordem = 1, codigo = "1", descricao = "PRODUTO 1", ncm = "22021000", cfop = 5102, unidade = "UN",
                icmsOrigem = new IcmsDTO { cst = "00", aliquota = 12.00m, baseCalculo = 21.00m },
                icmsCorrecao = new IcmsDTO { cst = "00", aliquota = 18.00m, baseCalculo = 21.00m },
                pis = new PisCofinsDTO { cst = "07" }, cofins = new PisCofinsDTO { cst = "07" }
            });

            // The complement is tied to the sale by PDV, the sale's series and its authorization
            // key.
            Retorno registro = solucao.RegistrarCFEComplementar(SatApoio.PdvSat, venda.serieDocumento.serie, venda.chaveAutorizacao, cfe);
            SatApoio.Confirmar(registro, saida, "RegistrarCFEComplementar");
            // The returned Retorno must be a RetornoCfeComplementar, or the cast throws
            // InvalidCastException.
            CfeComplementar complementar = new CfeComplementarService().ObterPorChaveAutorizacao(((RetornoCfeComplementar)registro).cfeComplementar.chaveAutorizacao);
            saida.WriteLine("chave complementar: {0}", complementar.chaveAutorizacao);
            Assert.Matches("^[0-9]{44}$", complementar.chaveAutorizacao);
            Assert.NotEqual(venda.chaveAutorizacao, complementar.chaveAutorizacao);
            // The stored ICMS is the correction rate applied to the base, 21.00 × 18% = 3.78. It
            // is not the difference from the original 12%, which would be 3.78 − 2.52 = 1.26.
            Assert.Equal(3.78m, complementar.valorIcms);

            SatApoio.Confirmar(solucao.RegistrarCacelamentoCFEComplementar(SatApoio.PdvSat, complementar.chaveAutorizacao), saida, "RegistrarCancelamentoCFEComplementar");
            complementar = new CfeComplementarService().ObterPorChaveAutorizacao(complementar.chaveAutorizacao);
            saida.WriteLine("chave cancelamento do complementar: {0}", complementar.chaveCancelamento);
            Assert.True(complementar.StatusCancelado());
            Assert.Matches("^[0-9]{44}$", complementar.chaveCancelamento);
            // A second cancellation of the same complement is refused with code 194.
            Assert.Equal(194, solucao.RegistrarCacelamentoCFEComplementar(SatApoio.PdvSat, complementar.chaveAutorizacao).codigo);
        }

        [Fact]
        public void SoAUltimaVendaPodeSerCancelada()
        {
            TipoSolucaoSat solucao = SatApoio.Solucao(SatApoio.PdvSat);
            Venda primeira = SatApoio.VenderEFechar(solucao, SatApoio.PdvSat, saida);
            SatApoio.VenderEFechar(solucao, SatApoio.PdvSat, saida);

            Retorno retorno = solucao.CancelarVenda(SatApoio.PdvSat, primeira.serieDocumento.serie, primeira.serieDocumento.numero);

            saida.WriteLine("{0} {1} {2}", retorno.codigo, retorno.valor, retorno.mensagem);
            Assert.Equal(25, retorno.codigo);
            // Read back with both flags true, the first sale is still not cancelled after the
            // refusal.
            Assert.False(new VendaService().Obter(SatApoio.PdvSat, primeira.serieDocumento.serie, primeira.serieDocumento.numero, true, true).StatusCancelada());
        }

        [Fact]
        public void ItemDeCfeSemCstDePisOuCofinsRecusado()
        {
            TipoSolucaoSat solucao = SatApoio.Solucao(SatApoio.PdvSat);
            SatApoio.Confirmar(solucao.AbrirVenda(null, SatApoio.ModeloCfe), saida, "AbrirVenda");
            VendaItem semCofins = SatApoio.Item("1", 1m, 10.00m);
            // Each item comes fresh from SatApoio.Item, so one lacks only the COFINS CST and the
            // other only the PIS CST.
            semCofins.cofins.cst = "";
            VendaItem semPis = SatApoio.Item("1", 1m, 10.00m);
            semPis.pis.cst = "";

            // A missing COFINS CST gives 63 and a missing PIS CST gives 64, each checked on the
            // item that lacks it.
            Assert.Equal(63, solucao.VenderItem(semCofins).codigo);
            Assert.Equal(64, solucao.VenderItem(semPis).codigo);
            // A venda aberta, que não chegou ao equipamento, é cancelada só no banco.
            SatApoio.Confirmar(solucao.CancelarUltimaVenda(), saida, "CancelarVenda");
            Assert.True(new VendaService().ObterUltimaVendaPdv(SatApoio.PdvSat).StatusCancelada());
        }

        [Fact]
        public void CodigoDeAtivacaoErradoRecusado()
        {
            DradaRen.Objetos.Pdv pdv = new PdvService().Obter(SatApoio.PdvSat);
            // The solution is built with an activation code other than the PDV's. The day opens
            // and the sale is paid with it, and the close is where it is refused.
            TipoSolucaoSat solucao = new TipoSolucaoSat(SatApoio.PdvSat, pdv.equipamento.fabricante, "00000000");
            solucao.AbrirMovimentoDiario(new DradaRen.Objetos.Pagamento { id = SatApoio.Dinheiro, valor = 0m });
            SatApoio.VenderEPagar(solucao, SatApoio.PdvSat, saida, new DradaRen.Objetos.Pagamento { id = SatApoio.Dinheiro, valor = 30.00m });

            Retorno retorno = solucao.FecharVenda(new DradaRen.Objetos.InformacaoComplementar(), true);

            // The close comes back with code 40 and the device's answer "06001" in valor.
            Assert.Equal(40, retorno.codigo);
            Assert.Equal("06001", retorno.valor);
            // The device is not left marked busy after the refused close.
            Assert.False(DradaRen.Utils.StatusSat.EmProcessamento());
            // A venda continua paga e aberta: fechada com o código certo, o CF-e sai.
            SatApoio.Confirmar(new TipoSolucaoSat(SatApoio.PdvSat).FecharVenda(new DradaRen.Objetos.InformacaoComplementar(), true), saida, "FecharVenda");
        }

        [Fact]
        public void FalhaAoMontarOCfeLiberaOEquipamento()
        {
            TipoSolucaoSat solucao = SatApoio.Solucao(SatApoio.PdvSat);
            Venda venda = SatApoio.VenderEPagar(solucao, SatApoio.PdvSat, saida, new DradaRen.Objetos.Pagamento { id = SatApoio.Dinheiro, valor = 30.00m });
            // Um CST de ICMS que não é número, gravado depois da validação do item, faz falhar a montagem do CF-e.
            venda.itens[0].icms.cst = "X";
            // Saved straight through VendaService, which skips the item validation that VenderItem
            // applies.
            new VendaService().Salvar(venda);

            // Record.Exception swallows whatever FecharVenda throws, and the test asserts only the
            // state left afterwards.
            Record.Exception(() => solucao.FecharVenda(new DradaRen.Objetos.InformacaoComplementar(), true));

            Assert.False(DradaRen.Utils.StatusSat.EmProcessamento());
            // The sale, still open after the failed close, can be cancelled as the last one.
            SatApoio.Confirmar(solucao.CancelarUltimaVenda(), saida, "CancelarVenda");
        }

        [Fact]
        public void StatusOperacionalLidoCampoACampo()
        {
            // Built with the PDV only, and each field is read from the device's answer into its
            // own property.
            RetornoConsultaStatusOperacional status = new TipoSolucaoSat(SatApoio.PdvSat).ObterDadosStatusOperacional();

            Assert.Equal("900012345", status.numeroSerie);
            Assert.Equal("01.00.00", status.versaoSoftwareBasico);
            Assert.Equal("00.07", status.versaoLayout);
            Assert.Equal("20250101", status.dataEmissaoCertificado);
            Assert.Equal("20300101", status.dataVencimentoCertificado);
            Assert.Equal("0", status.estadoOperacao);
        }

        [Fact]
        public void TrocaDoCodigoDeAtivacaoEConfiguracaoDeRedeReconhecidas()
        {
            string codigo = new PdvService().Obter(SatApoio.PdvSat).equipamento.codigoAtivacao;
            // The device refuses the change when the class is constructed with a code other than
            // the current one. It accepts the change when the current code is given as both old
            // and new.
            Assert.False(new SatBematech("00000000").TrocarCodigoAtivacao(1, codigo, codigo).ValidarSucesso());
            Assert.True(new SatBematech(codigo).TrocarCodigoAtivacao(1, codigo, codigo).ValidarSucesso());
            // Network settings go as an XML fragment with the ETHE interface and DHCP addressing.
            Assert.True(new SatBematech(codigo).ConfigurarInterfaceRede("<config><tipoInter>ETHE</tipoInter><tipoLan>DHCP</tipoLan></config>").ValidarSucesso());
        }
    }
}
