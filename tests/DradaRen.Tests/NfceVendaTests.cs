/*
 * Runs full NFC-e sales through NfceApoio and checks what the solution stores and emits. The cases
 * are a sale with a discount, a customer and a cancelled third item; the responsible-technician
 * hash in the sent XML; cancelling by event and refusing an unknown number; and NCM updates on the
 * open sale and on a saved sale, which is re-sent. Each test reads back through VendaService,
 * EmpresaService or the XML itself, so the asserts check stored data rather than only the returned
 * Retorno.
 */
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Persistencia.Servicos;
using MineTra.Objetos;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Xunit;
using Xunit.Abstractions;

namespace DradaRen.Tests
{
    /// <summary>
    /// The NFC-e sale step by step on the TipoSolucaoNFCe the service builds behind its licence gate, with the SEFAZ
    /// stand-in answering on 127.0.0.1:8090 and the A1 test certificate selected in configuracao_servico.
    /// </summary>
    [Collection("Nfce")]
    public class NfceVendaTests : NfceTeste
    {
        public NfceVendaTests(ITestOutputHelper saida) : base(saida) { }

        [Fact]
        public void VendaDeDoisItensComDescontoEClienteAutorizadaGravadaEEnviadaAoCliente()
        {
            // Snapshot of the messages already received, handed to AguardarMensagem with the
            // recipient so the wait concerns this sale's message.
            string[] mensagens = NfceApoio.MensagensRecebidas();
            Venda venda = NfceApoio.VenderEFechar(solucao, saida, NfceApoio.Cliente(), cancelarTerceiro: true, desconto: 1.00m);
            saida.WriteLine("chave {0} protocolo {1}", venda.chaveAutorizacao, venda.protocoloAutorizacao);

            Assert.Equal("100", venda.codigoStatus);
            Assert.Equal(44, venda.chaveAutorizacao.Length);
            Assert.Equal("JOAO DA SILVA", venda.cliente.nomeRazao);
            // The cancelled item stays in the sale with a flag, so only the two others are
            // counted.
            Assert.Equal(2, venda.itens.Count(i => !i.cancelado));
            Assert.Equal(1.00m, venda.valorTotalDesconto);
            Assert.Equal(25.00m, venda.valorTotalAutorizado);
            Assert.Contains("<nProt>" + venda.protocoloAutorizacao + "</nProt>", venda.xmlAutorizado);
            // Enviado, retorno e autorizado (procNFe) gravados com a chave no nome.
            string pasta = new EmpresaService().GetDiretorioArmazenamentoXml();
            // Matches the key anywhere under the storage folder, so any other file whose name
            // holds the key would break the count of three.
            Assert.Equal(3, Directory.GetFiles(pasta, "*" + venda.chaveAutorizacao + "*", SearchOption.AllDirectories).Length);
            // O DANFE e o XML seguem por e-mail para o cliente da venda.
            Assert.Contains(venda.chaveAutorizacao + "-nfe.xml", NfceApoio.AguardarMensagem(mensagens, "joao@localhost"));
        }

        [Fact]
        public void HashDoResponsavelTecnicoCalculadoComAChaveDaNota()
        {
            const string csrt = "G8063VRTNDMO886SFNK5LDUDEI24XJ22YIPO";
            var servico = new ConfiguracaoServicoService();
            ConfiguracaoServico configuracao = servico.Obter();
            // Enables sending with a known code so the test can recompute the hash, and the
            // finally block turns it off again.
            configuracao.codigoSegurancaResponsavelTecnico = new DadosResponsavelTecnico { realizarEnvio = true, codigo = csrt, identificador = "01" };
            servico.Salvar(configuracao);
            try
            {
                Venda venda = NfceApoio.VenderEFechar(solucao, saida);
                string hash = XElement.Parse(venda.xmlEnvio).Descendants().Single(e => e.Name.LocalName == "hashCSRT").Value;
                using (SHA1 sha1 = SHA1.Create())
                {
                    // The expected value is SHA-1 over the ASCII bytes of the code followed by the
                    // 44-character key, in Base64. It is compared with the hashCSRT element, found
                    // by local name whatever its namespace.
                    Assert.Equal(Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(csrt + venda.chaveAutorizacao))), hash);
                }
            }
            finally
            {
                // Reads the configuration again instead of reusing the earlier object, then saves
                // it with sending disabled and an empty code and identifier.
                configuracao = servico.Obter();
                configuracao.codigoSegurancaResponsavelTecnico = new DadosResponsavelTecnico { realizarEnvio = false, codigo = string.Empty, identificador = string.Empty };
                servico.Salvar(configuracao);
            }
        }

        [Fact]
        public void CancelamentoDaVendaPorEventoEVendaDesconhecidaRecusada()
        {
            Venda venda = NfceApoio.VenderEFechar(solucao, saida);

            NfceApoio.Confirmar(solucao.CancelarVenda(NfceApoio.Pdv, venda.serieDocumento.serie, venda.serieDocumento.numero), saida, "CancelarVenda");
            Venda cancelada = new VendaService().Obter(venda.id);
            saida.WriteLine("chave {0} protocolo de cancelamento {1}", cancelada.chaveAutorizacao, cancelada.protocoloCancelamento);
            Assert.Equal("135", cancelada.codigoStatus);
            Assert.False(string.IsNullOrEmpty(cancelada.protocoloCancelamento));
            Assert.Contains("<procEventoNFe", cancelada.xmlCancelamento);

            // Number 999999 in the same series is taken to have no sale, so the cancel must come
            // back with any code but 1.
            Retorno desconhecida = solucao.CancelarVenda(NfceApoio.Pdv, venda.serieDocumento.serie, 999999);
            Assert.NotEqual(1, desconhecida.codigo);
        }

        [Fact]
        public void StatusDoCupomENcmDaVendaAbertaEDaVendaConsultada()
        {
            NfceApoio.Confirmar(solucao.AbrirVenda(null, 65), saida, "AbrirVenda");
            NfceApoio.Confirmar(solucao.VenderItem(NfceApoio.Item("7", 1m, 4.00m)), saida, "VenderItem");
            NfceApoio.Confirmar(solucao.VerificarStatusCupom(), saida, "VerificarStatusCupom");
            // Without a series and number, AtualizarNCM works on the sale still open, and item
            // ordem 1 is the one just sold.
            NfceApoio.Confirmar(solucao.AtualizarNCM(new List<VendaItem> { new VendaItem { ordem = 1, ncm = "19059090", cest = "1704600" } }), saida, "AtualizarNCMVenda");
            Assert.Equal("19059090", new VendaService().ObterUltimaVendaPdv(NfceApoio.Pdv).itens.Single().ncm);
            NfceApoio.Confirmar(solucao.Subtotalizar(new DradaRen.Objetos.Subtotal(0m, 0m, 0m)), saida, "SubtotalizarVenda");
            NfceApoio.Confirmar(solucao.EfetuarPagamento(new DradaRen.Objetos.Pagamento { id = 1, valor = 4.00m }), saida, "EfetuarPagamento");
            // The payment of 4.00 equals the single item at 1 × 4.00, so nothing remains to pay
            // when the sale closes.
            NfceApoio.Confirmar(solucao.FecharVenda(new DradaRen.Objetos.InformacaoComplementar(), true), saida, "FecharVenda");
            Venda venda = new VendaService().ObterUltimaVendaPdv(NfceApoio.Pdv);

            // AtualizarNCMConsulta: troca o NCM de uma venda já gravada e a transmite de novo.
            NfceApoio.Confirmar(solucao.AtualizarNCM(new List<VendaItem> { new VendaItem { ordem = 1, ncm = "22021000" } }, venda.serieDocumento.serie, venda.serieDocumento.numero), saida, "AtualizarNCMConsulta");
            Venda retransmitida = new VendaService().Obter(venda.id);
            Assert.Equal("100", retransmitida.codigoStatus);
            // The new NCM must appear in the authorized XML, so the sale has to be rebuilt and
            // re-authorized, not only updated in the database.
            Assert.Contains("<NCM>22021000</NCM>", retransmitida.xmlAutorizado);
        }
    }
}
