/*
 * Drives a sale through its life: opening it with new PDV counters and a document series, adding
 * items, taking payments, subtotalling, closing, cancelling and marking numbers as inutilized,
 * plus queries and totals over stored sales. Every state change ends in Salvar. Salvar drops a
 * client that was not informed, saves a new sale once without its client to obtain an id before
 * linking the client, and runs string validation over the sale and its payments. Counter and GT
 * updates go through PdvService, which saves the PDV itself. Status is kept as single letters: C,
 * F, V, P, S and I.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Retornos;
using DradaRen.Objetos.Vos;
using DradaRen.Persistencia.Daos;
using DradaRen.Utils;
using MineTra.Excecoes;
using log4net;

namespace DradaRen.Persistencia.Servicos
{
    public class VendaService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Remove o cliente da venda caso não for informar o mesmo
        /// </summary>
        private void AtualizarCliente(Venda venda)
        {
            // This runs before every save, so a client that was filled in and later blanked is
            // also removed on the next save.
            if (venda.cliente != null && !venda.cliente.ValidarClienteInformado())
            {
                venda.cliente = null;
            }
        }

        /// <summary>
        /// Obtém um venda pelo seu identificar interno (coluna ID da tabela)
        /// </summary>
        public Venda Obter(long id)
        {
            return new DaoVenda().Obter(id);
        }

        /// <summary>
        /// Obtém a venda a partir dos dados preenchidos nos parâmetros
        /// </summary>
        /// <param name="modelo">Modelo 59 (SAT)</param>
        /// <param name="chaveAutorizacao">Por exemplo, uma chave da venda acessada a partir da tela de confirmar pagamentos</param>
        public Venda Obter(int modelo, int serie, string chaveAutorizacao)
        {
            return new DaoVenda().Obter(modelo, serie, chaveAutorizacao);
        }

        /// <summary>
        /// Obtém a venda pelo número do PDV, série e número do documento
        /// </summary>
        public Venda Obter(int numeroPdv, int serie, long numeroDocumento, bool ignorarItensCancelados = true, bool ignorarFormaTroco = true)
        {
            return new DaoVenda().Obter(numeroPdv, serie, numeroDocumento);
        }

        /// <summary>
        /// Obtém a última venda do movimento diário (se houver, caso contrário gera uma exceção
        /// </summary>
        public Venda ObterUltimaVendaMovimento(int movimentoDiarioId)
        {
            return new DaoVenda().ObterUltimo(movimentoDiarioId);
        }

        /// <summary>
        /// Obtém a última venda do mesmo PDV do parâmetro informado (se houver, caso contrário gera uma exceção)
        /// </summary>
        public Venda ObterUltimaVendaPdv(int numeroPdv)
        {
            return new DaoVenda().ObterUltimoPorPdv(numeroPdv);
        }

        /// <summary>
        /// Exclui a venda do banco de dados
        /// </summary>
        public void Excluir(Venda venda)
        {
            new DaoVenda().Excluir(venda);
        }

        /// <summary>
        /// Grava a venda no banco de dados.
        /// </summary>
        public void Salvar(Venda venda)
        {
            DaoVenda daoVenda = new DaoVenda();

            AtualizarCliente(venda);

            if (venda.cliente != null)
            {
                // A client whose vendaId is still 0 belongs to a sale with no id yet. The sale is
                // saved once without the client so that it receives an id, the id is copied into
                // the client, and the client is reattached before the final save. A client with a
                // nonzero vendaId skips this step and is saved with the sale in a single pass.
                if (venda.cliente.vendaId.Equals(0L))
                {
                    VendaCliente vendaCliente = venda.cliente;
                    venda.cliente = null;
                    daoVenda.Salvar(venda);
                    vendaCliente.vendaId = venda.id;
                    MineTra.Funcoes.ValidarAtributosString(vendaCliente);
                    venda.cliente = vendaCliente;
                }
            }

            // Validation runs over the sale, then over every payment and its card data, before the
            // final write.
            MineTra.Funcoes.ValidarAtributosString(venda);
            ValidarAtributosStringFinanceiro(ref venda);
            new DaoVenda().Salvar(venda);
        }

        private void ValidarAtributosStringFinanceiro(ref Venda venda)
        {
            // When financeiro is null, the lifted comparison against a null Count is false, so the
            // loop does not run.
            for (int i = 0; i < venda.financeiro?.Count; i++)
            {
                MineTra.Funcoes.ValidarAtributosString(venda.financeiro[i]);
                MineTra.Funcoes.ValidarAtributosString(venda.financeiro[i].dadosCartao);
            }
        }

        /// <summary>
        /// Abre a venda e caso a mesma já tenha sido aberta, exclui a venda existente e cria uma nova.
        /// Essa amarração foi feita a fim de resolver problemas de contingência, em que o ERP efetua o cancelamento de um item
        /// posterior e sentido a finalização da NFC-e que por algum motivo não obteve retorno da SEFAZ
        /// </summary>
        public void AbrirVenda(int numeroPdv, Venda venda)
        {
            // A positive id means the sale was already opened. The id, client link, emission form
            // and sent XML are cleared so that the following Salvar inserts the record afresh. The
            // existing series is kept, and no counters move on this path.
            if (venda.id > 0)
            {
                Excluir(venda);
                venda.id = 0;
                if (venda.cliente != null) venda.cliente.vendaId = 0;
                venda.formaEmissao = 0;
                venda.xmlEnvio = null;
            }
            else
            {
                // First opening: CCF is incremented and saved inside ObterComContadorAtualizado,
                // then COO is incremented and the PDV is saved a second time; numeroPdv is used
                // only here.
                PdvService pdvService = new PdvService();
                Objetos.Pdv pdv = pdvService.ObterComContadorAtualizado(numeroPdv, TContador.CCF);

                pdv.coo++;
                pdvService.Salvar(pdv);

                // The series for the sale's model is taken from the PDV with the flag set to true,
                // and it is saved before being attached to the sale.
                SerieDocumento serieDocumento = pdv.ObterSerieDocumento(venda.modelo, true);

                new SerieDocumentoService().Salvar(serieDocumento);

                venda.serieDocumento = serieDocumento;
            }

            // A version already recorded on the sale, for example when reopening, is kept; only a
            // blank one is filled in.
            if (string.IsNullOrWhiteSpace(venda.versaoApp))
            {
                venda.versaoApp = Funcoes.ObterVersaoAplicativo();
            }

            // Environment and emission data are refreshed on both paths, replacing the
            // formaEmissao of 0 set above on the reopening path.
            AtualizarDadosVenda(venda);

            Salvar(venda);
        }

        /// <summary>
        /// Fills the environment, emission form, CSC and token from the service configuration and
        /// resets formaAtualizada. The defaults of 1 and 1 remain for model 59, which skips the
        /// configuration, and also when an InexistenteException escapes the block, because that
        /// exception is swallowed.
        /// </summary>
        private void AtualizarDadosVenda(Venda venda)
        {
            int ambiente = 1;
            int formaEmissao = 1;

            try
            {
                // Model 59 never reads the configuration, so its csc and token are left as they
                // were.
                if (!venda.modelo.Equals(59))
                {
                    ConfiguracaoServico configuracaoServico = new ConfiguracaoServicoService().Obter();

                    ambiente = configuracaoServico.ambiente;
                    formaEmissao = configuracaoServico.formaEmissao;
                    venda.csc = configuracaoServico.csc;
                    venda.token = configuracaoServico.token;

                    // A null token counts as length 0. Anything other than exactly 6 characters
                    // aborts with a ValidacaoException, which the catch below does not name, after
                    // csc and token have already been copied onto the sale.
                    if ((configuracaoServico.token ?? string.Empty).Length != 6)
                    {
                        throw new ValidacaoException(117, "Tamanho do token configurado é inválido");

                    }

                    // Outside environment 1 the client name is replaced with the homologation
                    // notice; a sale without a client is left unchanged.
                    if (!ambiente.Equals(1))
                    {
                        if (venda?.cliente != null)
                        {
                            venda.cliente.nomeRazao = "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";
                        }
                    }
                }
            }
            catch (InexistenteException)
            {   
            }

            // These assignments run whether or not the configuration was found, so ambienteEmissao
            // and formaEmissao are always overwritten here.
            venda.ambienteEmissao = ambiente;
            venda.formaEmissao = formaEmissao;
            venda.formaAtualizada = false;
        }

        /// <summary>
        /// Abre a venda e retorna objeto com informações da venda aberta para que as mesmas sejam complementadas posteriormente nos demais procedimentos
        /// </summary>
        public RetornoVendaVO AbrirVenda(MovimentoDiario movimento, VendaCliente cliente, int modelo, string emailCliente)
        {
            // Uses the same counter sequence as the first-opening path of the other overload: CCF
            // is saved through ObterComContadorAtualizado, then COO is incremented and saved.
            PdvService pdvService = new PdvService();
            Objetos.Pdv pdv = pdvService.ObterComContadorAtualizado(movimento.pdv.id, TContador.CCF);

            pdv.coo++;
            pdvService.Salvar(pdv);

            // The series comes from the PDV of the movement and is saved before the new sale is
            // built from it.
            SerieDocumento serieDocumento = pdv.ObterSerieDocumento(modelo, true);

            new SerieDocumentoService().Salvar(serieDocumento);

            Venda venda = new Venda(movimento, serieDocumento, cliente);
            venda.emailCliente = emailCliente;
            venda.versaoApp = Funcoes.ObterVersaoAplicativo();

            AtualizarDadosVenda(venda);

            Salvar(venda);

            // The caller receives an object built from the series, which later steps use to
            // complete the sale.
            return new RetornoVendaVO(serieDocumento);
        }

        /// <summary>
        /// Ao cancelar a venda, é lançado um incremento no campo contador de CFC do PDV
        /// </summary>
        public void CancelarVenda(int numeroPdv, Venda venda)
        {
            // Captured before the status is overwritten with C.
            bool statusAnterior = venda.StatusConcluida();

            venda.status = "C";
            Salvar(venda);

            // CFC is incremented and saved for every cancellation. COO advances only when the sale
            // had been concluded, which costs a second PDV save.
            Objetos.Pdv pdv = new PdvService().ObterComContadorAtualizado(numeroPdv, TContador.CFC);

            if (statusAnterior)
            {
                pdv.coo++;
                new PdvService().Salvar(pdv);
            }
        }

        public void Fechar(Venda venda)
        {
            venda.status = "F";
            Salvar(venda);
        }

        public void VenderItem(int numeroPdv, Venda venda, VendaItem item)
        {
            venda.status = "V";

            venda.itens = venda.itens ?? new List<VendaItem>();

            // The order is 1-based and follows insertion: a sale with 3 items gives the new one
            // ordem 4, computed before the add.
            item.ordem = venda.itens.Count + 1;
            item.descricao = MineTra.Funcoes.NormalizarEspacosEmBranco(item.descricao);
            item.venda = venda;

            // Taxes are calculated before the item is added to the sale or saved.
            item.CalcularTributos();

            // Only the item with ordem 1 is renamed, so a sale carries one homologation notice
            // among its items.
            if (AlteracaoDescricaoItemHomologacao())
            {
                if (item.ordem.Equals(1))
                {
                    item.descricao = "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";
                }
            }

            venda.itens.Add(item);

            Salvar(venda);

            // The PDV running total grows by the item's net value only after the sale is saved, so
            // GT is not touched if Salvar throws.
            new PdvService().AtualizarGt(numeroPdv, item.valorLiquido);
        }

        /// <summary>
        /// Returns true only for the NFCE solution type when the service configuration's
        /// environment is not 1; the configuration is read even when the solution is not NFCE.
        /// </summary>
        private bool AlteracaoDescricaoItemHomologacao()
        {
            ConfiguracaoServico configuracaoServico = new ConfiguracaoServicoService().Obter();
            Configuracao configuracao = new Configuracao("");

            if (TSolucao.NFCE.Equals(configuracao.tipoSolucao))
            {
                return !1.Equals(configuracaoServico.ambiente);
            }

            return false;
        }

        public RetornoPagamento EfetuarPagamento(Venda venda, Pagamento pagamento, RetornoPagamento retornoPagamento)
        {
            // Change is measured against the amount due before this payment is recorded. For
            // example, owing 50.00 and paying 70.00 gives 20.00, paying 30.00 gives -20.00, and
            // paying exactly 50.00 gives 0.
            decimal troco = pagamento.valor - venda.GetTotalReceber();

            venda.financeiro = venda.financeiro ?? new List<VendaFinanceiro>();
            
            VendaFinanceiro vendaFin = new VendaFinanceiro(
                venda: venda, 
                formaPagamento: new FormaPagamentoService().Obter(pagamento.id),
                valorPagamento: pagamento.valor,
                formaTroco: false,
                autorizacaoCartao: pagamento.dadosCartao?.codigoAutorizacao
            );

            // Payment entries are numbered from 1 in the order they are added, and change entries
            // share the same sequence.
            vendaFin.ordem = venda.financeiro.Count + 1;
            // These card fields are written on every payment, card or not, from the processing
            // result.
            vendaFin.dadosCartao.integradorFilaId = retornoPagamento.processamentoId;
            vendaFin.dadosCartao.lancamentoManual = retornoPagamento.armazenadoLocalmente;
            
            vendaFin.AtualizarDadosPos(pagamento.dadosPos);
            // Card details from the payment are applied only for TEF-type cards.
            if (pagamento.cartaoTipoTef)
            {
                vendaFin.AtualizarDadosCartao(pagamento.dadosCartao);
            }

            // The flag is sticky: once any payment carries a non-blank processing id, later
            // payments cannot clear it.
            venda.realizarConfirmacaoPagamento = venda.realizarConfirmacaoPagamento || !string.IsNullOrWhiteSpace(retornoPagamento.processamentoId);
            
            venda.financeiro.Add(vendaFin);

            // A change of zero or more means the sale is fully paid and moves to P; a negative
            // value leaves the status unchanged so that further payments can follow. Only a
            // positive change adds an entry, such as the 20.00 above, recorded as a formaTroco
            // entry ordered after the payment.
            if (troco >= 0)
            {
                venda.status = "P";

                if (troco > 0)
                {
                    VendaFinanceiro vendaTroco = new VendaFinanceiro(
                       venda: venda,
                       formaPagamento: new FormaPagamentoService().ObterFormaPagamentoTroco(),
                       valorPagamento: troco,
                       formaTroco: true,
                       autorizacaoCartao: pagamento.dadosCartao?.codigoAutorizacao
                   );

                    vendaTroco.ordem = venda.financeiro.Count + 1;

                    venda.financeiro.Add(vendaTroco);
                }
            }

            Salvar(venda);

            // The returned object carries the payment's own order, never that of the change entry.
            retornoPagamento.AtualizarOrdem(vendaFin.ordem);
            
            return retornoPagamento;
        }

        public void SubtotalizarVenda(Venda venda, Subtotal subtotal)
        {
            // With a null subtotal the amounts and the apportionment are skipped, but ICMS is
            // still recalculated and the status is still set to S.
            if (subtotal != null)
            {
                venda.valorAcrescimo = subtotal.acrescimo;
                venda.valorDesconto = subtotal.desconto;
                venda.totalDescontoPromocional = subtotal.descontoPromocional;

                // Acréscimo and desconto are spread over the items only when the sale reports that
                // it has apportionment.
                if (venda.PossuiRateio())
                {
                    venda.RatearAcrescimoDesconto();
                }
            }

            venda.AtualizarValorICMS();

            venda.status = "S";

            Salvar(venda);
        }

        public void ConcluirVendasAbertas(int movimentoDiarioId)
        {
            // Sales are listed with false as the second argument, unlike the totals queries below,
            // which pass true.
            List<Venda> vendas = new DaoVenda().Listar(movimentoDiarioId, false);

            foreach (Venda venda in vendas)
            {
                // Each sale not yet in an ended state is forced to status C and saved
                // individually; ended sales are left alone.
                if (!venda.StatusEncerrada())
                {
                    venda.status = "C";
                    Salvar(venda);
                }
            }
        }

        public void AtualizarStatusVendasParaInutilizadas(int modelo, int serie, long numeroInicial, long numeroFinal, string mensagemRetorno)
        {
            List<Venda> vendas = new DaoVenda().Listar(modelo, serie, numeroInicial, numeroFinal);

            foreach (Venda venda in vendas)
            {
                // Sales that already carry code 102 keep their existing return message; the others
                // get the code and the given message.
                if (!"102".Equals(venda.codigoStatus))
                {
                    venda.codigoStatus = "102";
                    venda.informacaoRetornoEnvio = mensagemRetorno;

                }

                venda.status = "I";
                Salvar(venda);
            }
        }

        /// <summary>
        /// The contingency, rejected and pending-inutilization queries differ only in the status
        /// text and the fourth flag they pass to the same DaoVenda.Listar overload; only the
        /// pending-inutilization query passes true.
        /// </summary>
        public List<Venda> ObterVendasContingencia(DateTime dataInicial, DateTime dataFinal, Objetos.Pdv pdv)
        {
            return new DaoVenda().Listar(dataInicial, dataFinal, pdv, false, "Contingencia", false);
        }

        public List<Venda> ObterVendasInconsistentes()
        {
            return new DaoVenda().ListarInconsistentes();
        }

        public List<Venda> ObterStatusVendasInconsistentes(DateTime dataInicial, DateTime dataFinal, Objetos.Pdv pdv)
        {
            return new DaoVenda().ListarVendaStatus(dataInicial, dataFinal, pdv);
        }

        public List<Venda> ObterTodasVendasContingencia()
        {
            return new DaoVenda().ListarContingencias();
        }

        public List<Venda> ObterVendasRejeitadas(DateTime dataInicial, DateTime dataFinal, Objetos.Pdv pdv)
        {
            return new DaoVenda().Listar(dataInicial, dataFinal, pdv, false, "Rejeitado", false);
        }

        public List<Venda> ObterTodasVendasRejeitadas()
        {
            return new DaoVenda().ListarRejeitadas();
        }

        /// <summary>
        /// An empty status, which is the default, is passed through unchanged to the DAO.
        /// </summary>
        public List<Venda> Listar(DateTime dataInicial, DateTime dataFinal, Objetos.Pdv pdv, string status = "", bool pagamentoPendenteConfirmacao = false)
        {
            return new DaoVenda().Listar(dataInicial, dataFinal, pdv, false, status, pagamentoPendenteConfirmacao);
        }

        public List<Venda> Listar(DateTime dataInicial, DateTime dataFinal)
        {
            return new DaoVenda().Listar(dataInicial, dataFinal);
        }

        public List<Venda> ListarPendentesInutilizacao(DateTime dataInicial, DateTime dataFinal, Objetos.Pdv pdv)
        {
            return new DaoVenda().Listar(dataInicial, dataFinal, pdv, true, "", false);
        }

        public List<Venda> ListarPendentesConfirmacaoPagamento()
        {
            return new DaoVenda().ListarPendenciasFinanceiro();
        }

        public List<VendaFinanceiro> GetTotaisFormasPagamento(int movimentoDiarioId)
        {
            // Entries are not summed. Every payment line of every listed sale, change lines
            // included, is collected in sale order after passing through ValidarAtributosDecimal
            // with 2.
            List<VendaFinanceiro> totais = new List<VendaFinanceiro>();

            List<Venda> vendas = new DaoVenda().Listar(movimentoDiarioId, true);

            foreach (Venda venda in vendas)
            {
                foreach (VendaFinanceiro vendaFin in venda?.financeiro)
                {
                    MineTra.Funcoes.ValidarAtributosDecimal(vendaFin, 2);
                    totais.Add(vendaFin);
                }
            }

            return totais;
        }

        public TotaisVendaVO ObterTotais(DateTime dataInicial, DateTime dataFinal, Objetos.Pdv pdv)
        {
            return new DaoVenda().ObterTotais(dataInicial, dataFinal, pdv);
        }

        public TotaisVendasMovimentoDiarioVO ObterTotaisVenda(int movimentoDiarioId)
        {
            List<Venda> vendas = new DaoVenda().Listar(movimentoDiarioId, true);
            TotaisVendasMovimentoDiarioVO vo = new TotaisVendasMovimentoDiarioVO();

            foreach (Venda venda in vendas)
            {
                // Only concluded sales count; each one adds its item total and its authorized
                // total to the VO.
                if (venda.StatusConcluida())
                {
                    vo.Adicionar(venda.totalItensVenda, venda.valorTotalAutorizado);
                }
            }

            MineTra.Funcoes.ValidarAtributosDecimal(vo, 2);

            return vo;
        }

        public bool VerificarExistenciaNotaAutorizada(int numeroPdv)
        {
            // True when the DAO reports at least one authorized note for the PDV.
            return new DaoVenda().ListarAutorizadas(numeroPdv) > 0;
        }

        public decimal ObterTotalVendasCancelados(Objetos.Pdv pdv, DateTime dataMovimento)
        {
            decimal totalVendasCanceladas = 0;
            // The movement date serves as both the start and the end of the range, filtered by the
            // Cancelado status; the sum of totalLiquido is 0 when no sale matches.
            foreach (Venda venda in this.Listar(dataMovimento, dataMovimento, pdv, "Cancelado"))
            {
                totalVendasCanceladas += venda.totalLiquido;
            }

            return totalVendasCanceladas;
        }
    }
}
