/*
 * Drives a SAT fiscal device for one PDV. The constructor picks a manufacturer-specific Sat
 * driver. The Gerar* methods turn a Venda or CfeComplementar into the CF-e XML the device expects,
 * and the override methods send it. They then copy the device reply, plus totals read back from
 * the returned Base64 XML, onto the domain objects and save them through Utils.Funcoes. Every
 * device call is serialised through the shared StatusSat flag: callers sleep in 300 ms steps until
 * it is free, set it, and must clear it on every exit path, including failures and exceptions. The
 * CST switches that build tax groups must stay in step with the ObterTag* lookups used to read the
 * reply.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Retornos;
using DradaRen.Objetos.Retornos.Mfe;
using DradaRen.Objetos.Tributacoes;
using DradaRen.Objetos.Vos;
using DradaRen.Objetos.Xmls.XmlSat;
using DradaRen.Solucao.TipoSat;
using DradaRen.Utils;
using MineTra;
using Funcoes = MineTra.Funcoes;
using MineTra.Excecoes;
using MineTra.Objetos;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace DradaRen.Solucao
{
    /// <summary>
    /// SolucaoFiscal for SAT equipment. Each instance holds exactly one driver in sat, so it talks
    /// to a single device chosen when it is built.
    /// </summary>
    public class TipoSolucaoSat : SolucaoFiscal
    {
        /// <summary>
        /// One logger shared by all instances; every entry is tagged with the PDV number by hand.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Assigned once by SelecionarEquipamento during construction. Every device operation below
        /// goes through it, always under the StatusSat flag except the TEF and payment-data
        /// helpers.
        /// </summary>
        private Sat sat;

        /// <summary>
        /// Reads the PDV record to learn the device manufacturer and activation code. Any exception
        /// from PdvService.Obter propagates and no instance is created.
        /// </summary>
        public TipoSolucaoSat(int numeroPdv) : base(numeroPdv)
        {
            tipoSolucao = TSolucao.SAT;
            var pdv = new Persistencia.Servicos.PdvService().Obter(numeroPdv);
            SelecionarEquipamento(pdv.equipamento.fabricante, pdv.equipamento.codigoAtivacao);
        }

        /// <summary>
        /// Takes the manufacturer and activation code from the caller and skips the PDV lookup.
        /// Unlike the other constructor, it does not assign tipoSolucao here.
        /// </summary>
        public TipoSolucaoSat(int numeroPdv, TSat fabricante, String codigoAtivacao) : base(numeroPdv)
        {
            SelecionarEquipamento(fabricante, codigoAtivacao);
        }

        /// <summary>
        /// Maps the TSat value to the matching driver and passes the activation code to it.
        /// </summary>
        private void SelecionarEquipamento(TSat fabricante, String codigoAtivacao)
        {
            switch (fabricante)
            {
                case TSat.BEMATECH:
                    sat = new SatBematech(codigoAtivacao);
                    break;
                case TSat.DARUMA:
                    sat = new SatDaruma(codigoAtivacao);
                    break;
                case TSat.ELGIN:
                    sat = new SatElgin(codigoAtivacao);
                    break;
                case TSat.GERTEC:
                    sat = new SatGertec(codigoAtivacao);
                    break;
                case TSat.EPSON:
                    sat = new SatEpson(codigoAtivacao);
                    break;
                case TSat.KRYPTUS:
                    sat = new SatKryptus(codigoAtivacao);
                    break;
                case TSat.MFE:
                    // The MFE driver is the only one that also needs the PDV number and an
                    // integration directory and timeout, read from a Configuracao built with an
                    // empty argument.
                    var _config = new Objetos.Configuracao("");
                    sat = new SatMfe(codigoAtivacao, numeroPdv, _config.mfeIntegracaoDiretorio, _config.mfeIntegracaoTimeout);
                    break;
                case TSat.NITERE:
                    sat = new SatNitere(codigoAtivacao);
                    break;
                case TSat.SWEDA:
                    sat = new SatSweda(codigoAtivacao);
                    break;
                case TSat.TANCA:
                    sat = new SatTanca(codigoAtivacao);
                    break;
                case TSat.URANO:
                    sat = new SatUrano(codigoAtivacao);
                    break;
                // Any TSat value not listed above, including new enum members, falls through to
                // SatDimep.
                default:
                    sat = new SatDimep(codigoAtivacao);
                    break;
            }
        }

        /// <summary>
        /// Decodes the device's Base64 CF-e as UTF-8 XML and returns infCFe/ide/nCFe as a number;
        /// for example, a text "000123" yields 123. Bad Base64 or XML, or a missing infCFe or ide
        /// element, throws, which the cancel methods catch.
        /// </summary>
        public long ObterNumeroCFe(string cfeCodificado)
        {
            var buffer = Convert.FromBase64String(cfeCodificado);
            var decode = Encoding.UTF8.GetString(buffer);
            var xdoc = XElement.Load(new StringReader(decode));
            return Convert.ToInt64(Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("ide").Element("nCFe"), ""));
        }

        /// <summary>
        /// Returns null for null, empty or whitespace input, so callers may assign null into XML
        /// fields such as xProd or dest names.
        /// </summary>
        private String RemoveCaracteresEspeciais(String valor)
        {
            if (String.IsNullOrWhiteSpace(valor))
            {
                return null;
            }

            //Trocando acentuação
            Byte[] buffer = Encoding.GetEncoding("iso-8859-8").GetBytes(valor);
            // The bytes from the iso-8859-8 encoder are read back as UTF-8 before the regex pass
            // below.
            var convert = Encoding.UTF8.GetString(buffer);
            // Removes every run of characters that is not an ASCII letter, digit or whitespace, so
            // punctuation disappears: "A-1 Ltda." becomes "A1 Ltda".
            return Regex.Replace(convert, "[^0-9a-zA-Z\\s]+", "");
        }

        /// <summary>
        /// Writes the XML to a fixed file name in the company's XML directory, overwriting the
        /// previous file each time. Any failure, including directory creation, is swallowed and
        /// nothing is reported.
        /// </summary>
        private void SalvarXmlDisco(String xml, Boolean cancelado = false)
        {
            try
            {
                var _diretorio = new Persistencia.Servicos.EmpresaService().GetDiretorioArmazenamentoXml();
                // The file name is appended directly to the stored directory, so the directory
                // must end with a path separator for the file to land inside it.
                var _enderecoCompleto = _diretorio + (cancelado ? "env-sat-cancelamento.xml" : "env-sat.xml");
                var _lines = new string[] { xml };

                Funcoes.CriarDiretorio(_diretorio);
                File.WriteAllLines(_enderecoCompleto, _lines);
            }
            catch (Exception) { }
        }

        private String ObterNumeroSerieSat()
        {
            log.Debug(String.Format("PDV:{0}", numeroPdv));
            // Busy-waits on the shared flag so only one device call runs at a time across the
            // process.
            while (StatusSat.EmProcessamento())
            {
                Thread.Sleep(300);
            }

            // The try/finally below clears the flag even if the driver throws, so a failed status
            // query cannot leave later callers spinning forever.
            StatusSat.IniciarProcessamento();
            RetornoConsultaStatusOperacional retorno;
            try { retorno = sat.ConsultarStatusOperacional(); }
            finally { StatusSat.FinalizarProcessamento(); }

            // Checked only after the flag is released; an unsuccessful status becomes
            // ValidacaoException 24 instead of a Retorno.
            if (!retorno.ValidarSucesso())
            {
                throw new ValidacaoException(24, "Não foi possível obter o número de série do equipamento");
            }
            return retorno.numeroSerie;
        }

        /// <summary>
        /// Returns the full operational status or throws. The flag is cleared on success and in
        /// both catch blocks, so every exit releases it.
        /// </summary>
        public RetornoConsultaStatusOperacional ObterDadosStatusOperacional()
        {
            try
            {
                while (StatusSat.EmProcessamento())
                {
                    Thread.Sleep(300);
                }

                StatusSat.IniciarProcessamento();
                var retorno = sat.ConsultarStatusOperacional();

                if (!retorno.ValidarSucesso())
                {
                    // Thrown inside the try, so it is caught by the general handler below, which
                    // logs it, clears the flag and rethrows.
                    throw new Exception(retorno.mensagemRetorno.Trim());
                }

                StatusSat.FinalizarProcessamento();
                return retorno;
            }
            catch(MfeException ex)
            {
                log.Error(ex);
                StatusSat.FinalizarProcessamento();
                throw ex;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                StatusSat.FinalizarProcessamento();
                throw ex;
            }
        }

        /// <summary>
        /// Same locking pattern as ObterDadosStatusOperacional: wait, set the flag, call the
        /// driver, and clear the flag on success or in the catch before rethrowing.
        /// </summary>
        public RetornoExtracaoLogs ExtrairLogs()
        {
            try
            {
                while (StatusSat.EmProcessamento())
                {
                    Thread.Sleep(300);
                }

                StatusSat.IniciarProcessamento();
                var retorno = sat.ExtrairLogs();

                if (!retorno.ValidarSucesso())
                {
                    throw new Exception(retorno.mensagemRetorno.Trim());
                }

                StatusSat.FinalizarProcessamento();
                return retorno;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                StatusSat.FinalizarProcessamento();
                throw ex;
            }
        }

        /// <summary>
        /// Builds the det list for a complementary CF-e. Each item carries only an ICMS correction:
        /// quantity and unit price are zero and the correction base goes into vOutro.
        /// </summary>
        private void CarregarDetalhamentoProdutos(infCFe infCfe, CfeComplementar cfeComplementar)
        {
            log.Debug(String.Format("PDV:{0}", numeroPdv));
            var _pdv = new Persistencia.Servicos.PdvService().Obter(numeroPdv);

            // Replaces any det list already on infCfe, so the method can be called on a fresh
            // infCFe only once per document.
            infCfe.det = new List<det>();

            // Items are emitted in ordem order and each det is numbered with item.ordem unchanged,
            // with no shift for gaps. AtualizarDadosComplementar relies on this when it matches
            // nItem back to ordem.
            foreach (var item in cfeComplementar.itens.OrderBy(x => x.ordem).ToList())
            {
                det det = new det(item.ordem);

                det.prod = new prod();
                det.prod.cProd = item.codigo;
                det.prod.cEAN = item.gtin;
                det.prod.xProd = RemoveCaracteresEspeciais(item.descricao);
                det.prod.CFOP = item.cfop.ToString();
                // CEST is written into prod only for data layout "0.08"; for other layouts it
                // appears only in obsFiscoDet below.
                if (_pdv.equipamento.versaoLayoutDados == "0.08")
                {
                    det.prod.CEST = item.cest;
                }
                det.prod.NCM = item.ncm;
                det.prod.uCom = item.unidade;
                // Zero quantity and zero unit price mean the product lines add no value of their
                // own; FormatarDecimalEua formats them with 4 and 3 decimals.
                det.prod.qCom = Funcoes.FormatarDecimalEua(0, 4);
                det.prod.vUnCom = Funcoes.FormatarDecimalEua(0, 3);
                det.prod.indRegra = "T";

                log.Info(" LOG VENDA  item.icmsCorrecao.baseCalculo " + item.icmsCorrecao.baseCalculo + " item.icmsOriginal.baseCalculo " + item.icmsOriginal.baseCalculo);

                // The ICMS correction base is carried as other expenses on the item, formatted
                // with 2 decimals.
                det.prod.vOutro = Funcoes.FormatarDecimalEua(item.icmsCorrecao.baseCalculo, 2);

                obsFiscoDet obsFisco = new obsFiscoDet();
                // obsFiscoDet is attached only when the item has a CEST, so items without one
                // carry no observation element.
                if (!string.IsNullOrWhiteSpace(item.cest))
                {
                    obsFisco.xCampoDet = "Cod. CEST";
                    obsFisco.xTextoDet = item.cest;
                    det.prod.obsFiscoDet = obsFisco;
                }

                // Validation runs on prod only, after all product fields are set and before the
                // tax groups are built.
                Funcoes.ValidarAtributosString(det.prod);

                det.imposto = new imposto();
                det.imposto.ICMS = new ICMS();
                //Correção ICMS
                switch (Convert.ToInt64(item.icmsCorrecao.cst))
                {
                    // The CST text is parsed as a number, so "00" and "0" both reach case 0 and
                    // "060" reaches case 60. A null CST converts to 0, and non-numeric text throws
                    // FormatException. A CST outside these cases leaves ICMS with no group at all.
                    case 00:
                    case 20:
                    case 90:
                        det.imposto.ICMS.ICMS00 = new ICMS00();
                        det.imposto.ICMS.ICMS00.Orig = Convert.ToString(item.origem);
                        det.imposto.ICMS.ICMS00.CST = item.icmsCorrecao.cst;
                        det.imposto.ICMS.ICMS00.pICMS = Funcoes.FormatarDecimalEua(item.icmsCorrecao.aliquota, 2);
                        break;
                    // Groups that carry no rate: only origin and CST are written.
                    case 40:
                    case 41:
                    case 50:
                    case 60:
                        det.imposto.ICMS.ICMS40 = new ICMS40();
                        det.imposto.ICMS.ICMS40.Orig = Convert.ToString(item.origem);
                        det.imposto.ICMS.ICMS40.CST = item.icmsCorrecao.cst;
                        break;
                    // These codes are written to CSOSN rather than CST.
                    case 102:
                    case 300:
                    case 400:
                    case 500:
                        det.imposto.ICMS.ICMSSN102 = new ICMSSN102();
                        det.imposto.ICMS.ICMSSN102.Orig = Convert.ToString(item.origem);
                        det.imposto.ICMS.ICMSSN102.CSOSN = item.icmsCorrecao.cst;
                        break;
                    // The only CSOSN group that carries a rate; its code is written through
                    // Convert.ToString.
                    case 900:
                        det.imposto.ICMS.ICMSSN900 = new ICMSSN900();
                        det.imposto.ICMS.ICMSSN900.Orig = Convert.ToString(item.origem);
                        det.imposto.ICMS.ICMSSN900.CSOSN = Convert.ToString(item.icmsCorrecao.cst);
                        det.imposto.ICMS.ICMSSN900.pICMS = Funcoes.FormatarDecimalEua(item.icmsCorrecao.aliquota, 2);
                        break;
                }

                //Correção PIS
                det.imposto.PIS = new PIS();
                // PIS group chosen by CST in the same way; ObterTagPis must return the same tag
                // for each code so the reply can be read back.
                switch (Convert.ToInt64(item.pis.cst))
                {
                    case 1:
                    case 2:
                    case 5:
                        det.imposto.PIS.PISAliq = new PISAliq();
                        det.imposto.PIS.PISAliq.CST = item.pis.cst;
                        det.imposto.PIS.PISAliq.vBC = Funcoes.FormatarDecimalEua(item.pis.baseCalculo, 2);
                        // The stored rate is a percentage and is divided by 100 with 4 decimals: a
                        // rate of 1.65 becomes 0.0165.
                        det.imposto.PIS.PISAliq.pPIS = Funcoes.FormatarDecimalEua(item.pis.aliquota / 100, 4);
                        break;
                    // Quantity-based PIS: base quantity and a per-unit value, both with 4
                    // decimals, instead of a base and a rate.
                    case 3:
                        det.imposto.PIS.PISQtde = new PISQtde();
                        det.imposto.PIS.PISQtde.CST = item.pis.cst;
                        det.imposto.PIS.PISQtde.qBCProd = Funcoes.FormatarDecimalEua(item.pis.quantidade, 4);
                        det.imposto.PIS.PISQtde.vAliqProd = Funcoes.FormatarDecimalEua(item.pis.aliquotaValor, 4);
                        break;
                    // Non-taxed codes and code 49 pass only the CST to the group constructor.
                    case 4:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        det.imposto.PIS.PISNT = new PISNT(item.pis.cst);
                        break;
                    case 49:
                        det.imposto.PIS.PISSN = new PISSN(item.pis.cst);
                        break;
                    // Code 99 fills the same base and rate fields as the rate-based group, but
                    // under PISOutr.
                    case 99:
                        det.imposto.PIS.PISOutr = new PISOutr();
                        det.imposto.PIS.PISOutr.CST = item.pis.cst;
                        det.imposto.PIS.PISOutr.vBC = Funcoes.FormatarDecimalEua(item.pis.baseCalculo, 2);
                        det.imposto.PIS.PISOutr.pPIS = Funcoes.FormatarDecimalEua(item.pis.aliquota / 100, 4);
                        break;
                }

                //Correção COFINS
                det.imposto.COFINS = new COFINS();
                // COFINS mirrors the PIS switch code for code; for example a 7.6 rate is sent as
                // 0.0760. ObterTagCofins must stay aligned with it.
                switch (Convert.ToInt64(item.cofins.cst))
                {
                    case 1:
                    case 2:
                    case 5:
                        det.imposto.COFINS.COFINSAliq = new COFINSAliq();
                        det.imposto.COFINS.COFINSAliq.CST = item.cofins.cst;
                        det.imposto.COFINS.COFINSAliq.vBC = Funcoes.FormatarDecimalEua(item.cofins.baseCalculo, 2);
                        det.imposto.COFINS.COFINSAliq.pCOFINS = Funcoes.FormatarDecimalEua(item.cofins.aliquota / 100, 4);
                        break;
                    case 3:
                        det.imposto.COFINS.COFINSQtde = new COFINSQtde();
                        det.imposto.COFINS.COFINSQtde.CST = item.cofins.cst;
                        det.imposto.COFINS.COFINSQtde.qBCProd = Funcoes.FormatarDecimalEua(item.cofins.quantidade, 4);
                        det.imposto.COFINS.COFINSQtde.vAliqProd = Funcoes.FormatarDecimalEua(item.cofins.aliquotaValor, 4);
                        break;
                    case 4:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        det.imposto.COFINS.COFINSNT = new COFINSNT(item.cofins.cst);
                        break;
                    case 49:
                        det.imposto.COFINS.COFINSSN = new COFINSSN(item.cofins.cst);
                        break;
                    case 99:
                        det.imposto.COFINS.COFINSOutr = new COFINSOutr();
                        det.imposto.COFINS.COFINSOutr.CST = item.cofins.cst;
                        det.imposto.COFINS.COFINSOutr.vBC = Funcoes.FormatarDecimalEua(item.cofins.baseCalculo, 2);
                        det.imposto.COFINS.COFINSOutr.pCOFINS = Funcoes.FormatarDecimalEua(item.cofins.aliquota / 100, 4);
                        break;
                }
                infCfe.det.Add(det);
            }

            // An empty total element is emitted; the real totals are read back from the device
            // reply in AtualizarDadosComplementar.
            infCfe.total = new total();
        }

		/// <summary>
		/// Builds the det list for a normal sale. Cancelled items are skipped, and the approximate
		/// tax values of the emitted items are summed into vCFeLei12741.
		/// </summary>
		private void CarregarDetalhamentoProdutos(infCFe infCfe, Venda venda)
		{
            log.Debug(String.Format("PDV:{0}", numeroPdv));
            var _pdv = new Persistencia.Servicos.PdvService().Obter(numeroPdv);

            // Sorting by ordem fixes both the det numbering and the order that AtualizarDadosVenda
            // assumes when it maps nItem back to items.
            var itens = venda.itens.OrderBy(x => x.ordem).ToList();

			infCfe.det = new List<det>();
			// Running total of the per-item approximate taxes, used only when the sale is not from
			// integration.
			decimal taxTotal = new decimal(0.00);

			int posItemAtivo = 0;
			foreach (var item in itens)
			{
				if (!item.cancelado)
				{
					//a posição do item no det não pode ser idêntica a ordem do item. Isso porque, o item pode estar inativo e consequentemente a posição do item no det desloca-se para trás
					posItemAtivo++;

					// det numbers run 1, 2, 3 over active items only. If ordem 2 of 1..3 is
					// cancelled, ordem 3 becomes nItem 2.
					det det = new det(posItemAtivo);

					det.prod = new prod();
					det.prod.cProd = item.codigo;
					det.prod.cEAN = item.gtin;
					det.prod.xProd = RemoveCaracteresEspeciais(item.descricao);
					det.prod.CFOP = item.cfop.ToString();
					if (_pdv.equipamento.versaoLayoutDados == "0.08")
                    {
						det.prod.CEST = item.cest;
					}
					det.prod.NCM = item.ncm;
					det.prod.uCom = item.unidade;
					// Quantity is sent with 4 decimals and unit price with 3.
					det.prod.qCom = Funcoes.FormatarDecimalEua(item.quantidade, 4);
					det.prod.vUnCom = Funcoes.FormatarDecimalEua(item.valorUnitario, 3);
					// Unlike the complementary coupon, which always sends "T", the rounding or
					// truncation rule comes from the item.
					det.prod.indRegra = item.regraCalculo;
					// Per-unit discount times quantity plus the promotional discount total: a 0.50
					// discount on 3 units plus 1.00 promotional gives 2.50.
					det.prod.vDesc = Funcoes.FormatarDecimalEua((item.valorDesconto * item.quantidade) + item.totalDescontoPromocional, 2);
					// Per-unit other expenses times quantity: 0.20 on 5 units gives 1.00.
					det.prod.vOutro = Funcoes.FormatarDecimalEua(item.valorOutrasDespesas * item.quantidade, 2);

					obsFiscoDet obsFisco = new obsFiscoDet();
					if (!string.IsNullOrWhiteSpace(item.cest))
                    {
						obsFisco.xCampoDet = "Cod. CEST";
						obsFisco.xTextoDet = item.cest;
						det.prod.obsFiscoDet = obsFisco;
					}

					Funcoes.ValidarAtributosString(det.prod);

					det.imposto = new imposto();
					// Per-item approximate tax value; the same value is added to taxTotal after
					// the det is stored.
					det.imposto.vItem12741 = Funcoes.FormatarDecimalEua(item.ObterValorAproximadoTributosItem(), 2);
					det.imposto.ICMS = new ICMS();
					//Correção ICMS
					switch (Convert.ToInt64(item.icms.cst))
					{
						// Same CST-to-group mapping as the complementary builder, keyed on
						// item.icms instead of the correction. The numeric parse, null-as-0 and
						// unmatched-code behaviour are the same.
						case 00:
                        case 20:
                        case 90:
							det.imposto.ICMS.ICMS00 = new ICMS00();
							det.imposto.ICMS.ICMS00.Orig = Convert.ToString(item.origem);
							det.imposto.ICMS.ICMS00.CST = item.icms.cst;
							det.imposto.ICMS.ICMS00.pICMS = Funcoes.FormatarDecimalEua(item.icms.aliquota, 2);
							break;
						case 40:
						case 41:
						case 50:
						case 60:
							det.imposto.ICMS.ICMS40 = new ICMS40();
							det.imposto.ICMS.ICMS40.Orig = Convert.ToString(item.origem);
							det.imposto.ICMS.ICMS40.CST = item.icms.cst;
							break;
						case 102:
						case 300:
						case 400:
						case 500:
							det.imposto.ICMS.ICMSSN102 = new ICMSSN102();
							det.imposto.ICMS.ICMSSN102.Orig = Convert.ToString(item.origem);
							det.imposto.ICMS.ICMSSN102.CSOSN = item.icms.cst;
							break;
						case 900:
							det.imposto.ICMS.ICMSSN900 = new ICMSSN900();
							det.imposto.ICMS.ICMSSN900.Orig = Convert.ToString(item.origem);
							det.imposto.ICMS.ICMSSN900.CSOSN = Convert.ToString(item.icms.cst);
							det.imposto.ICMS.ICMSSN900.pICMS = Funcoes.FormatarDecimalEua(item.icms.aliquota, 2);
							break;
					}

					//Correção PIS
					det.imposto.PIS = new PIS();
					// Same PIS mapping as the complementary builder, including the
					// percentage-to-fraction division for codes 1, 2, 5 and 99.
					switch (Convert.ToInt64(item.pis.cst))
					{
						case 1:
						case 2:
						case 5:
							det.imposto.PIS.PISAliq = new PISAliq();
							det.imposto.PIS.PISAliq.CST = item.pis.cst;
							det.imposto.PIS.PISAliq.vBC = Funcoes.FormatarDecimalEua(item.pis.baseCalculo, 2);
							det.imposto.PIS.PISAliq.pPIS = Funcoes.FormatarDecimalEua(item.pis.aliquota / 100, 4);
							break;
						case 3:
							det.imposto.PIS.PISQtde = new PISQtde();
							det.imposto.PIS.PISQtde.CST = item.pis.cst;
							det.imposto.PIS.PISQtde.qBCProd = Funcoes.FormatarDecimalEua(item.pis.quantidade, 4);
							det.imposto.PIS.PISQtde.vAliqProd = Funcoes.FormatarDecimalEua(item.pis.aliquotaValor, 4);
							break;
						case 4:
						case 6:
						case 7:
						case 8:
						case 9:
							det.imposto.PIS.PISNT = new PISNT(item.pis.cst);
							break;
						case 49:
							det.imposto.PIS.PISSN = new PISSN(item.pis.cst);
							break;
						case 99:
							det.imposto.PIS.PISOutr = new PISOutr();
							det.imposto.PIS.PISOutr.CST = item.pis.cst;
							det.imposto.PIS.PISOutr.vBC = Funcoes.FormatarDecimalEua(item.pis.baseCalculo, 2);
							det.imposto.PIS.PISOutr.pPIS = Funcoes.FormatarDecimalEua(item.pis.aliquota / 100, 4);
							break;
					}

					//Correção COFINS
					det.imposto.COFINS = new COFINS();
					// Same COFINS mapping as the complementary builder.
					switch (Convert.ToInt64(item.cofins.cst))
					{
						case 1:
						case 2:
						case 5:
							det.imposto.COFINS.COFINSAliq = new COFINSAliq();
							det.imposto.COFINS.COFINSAliq.CST = item.cofins.cst;
							det.imposto.COFINS.COFINSAliq.vBC = Funcoes.FormatarDecimalEua(item.cofins.baseCalculo, 2);
							det.imposto.COFINS.COFINSAliq.pCOFINS = Funcoes.FormatarDecimalEua(item.cofins.aliquota / 100, 4);
							break;
						case 3:
							det.imposto.COFINS.COFINSQtde = new COFINSQtde();
							det.imposto.COFINS.COFINSQtde.CST = item.cofins.cst;
							det.imposto.COFINS.COFINSQtde.qBCProd = Funcoes.FormatarDecimalEua(item.cofins.quantidade, 4);
							det.imposto.COFINS.COFINSQtde.vAliqProd = Funcoes.FormatarDecimalEua(item.cofins.aliquotaValor, 4);
							break;
						case 4:
						case 6:
						case 7:
						case 8:
						case 9:
							det.imposto.COFINS.COFINSNT = new COFINSNT(item.cofins.cst);
							break;
						case 49:
							det.imposto.COFINS.COFINSSN = new COFINSSN(item.cofins.cst);
							break;
						case 99:
							det.imposto.COFINS.COFINSOutr = new COFINSOutr();
							det.imposto.COFINS.COFINSOutr.CST = item.cofins.cst;
							det.imposto.COFINS.COFINSOutr.vBC = Funcoes.FormatarDecimalEua(item.cofins.baseCalculo, 2);
							det.imposto.COFINS.COFINSOutr.pCOFINS = Funcoes.FormatarDecimalEua(item.cofins.aliquota / 100, 4);
							break;
					}

					infCfe.det.Add(det);
					// Each item value is rounded to 2 places by FormataDecimal before it is added,
					// so the total is a sum of rounded values.
					taxTotal += Funcoes.FormataDecimal(item.ObterValorAproximadoTributosItem(), 2, false);
				}
			}

			infCfe.total = new total();
            // Integration sales send their own precomputed tax estimate; others send the sum built
            // in the loop.
            infCfe.total.vCFeLei12741 = Funcoes.FormatarDecimalEua(venda.origemIntegracao ? venda.valorAproximadoTributos : taxTotal, 2);
            // Subtotal discount and surcharge are sent only when the sale has an apportionment;
            // otherwise DescAcrEntr is omitted.
            if (venda.PossuiRateio())
            {
                infCfe.total.DescAcrEntr = new DescAcrEntr(venda.totalDescontos, venda.valorAcrescimo);
            }
        }

        /// <summary>
        /// Builds the cancellation XML. It has no items or payments, only the key of the coupon
        /// being cancelled, the software house data and, for some layouts, the buyer document.
        /// </summary>
        private string GerarXmlCancelamento(DadosDocumentoDTO dadosDocumentoDTO)
        {
            CFeCanc cfeCanc = new CFeCanc();

            var pdv = new Persistencia.Servicos.PdvService().Obter(numeroPdv);

            cfeCanc.infCFe = new infCFe();
            cfeCanc.infCFe.ide = new ide(numeroPdv);
            cfeCanc.infCFe.ide.CNPJ = pdv.equipamento.cnpjSoftwareHouse;
            cfeCanc.infCFe.ide.signAC = pdv.equipamento.assinaturaVinculada;
            // The cancelled coupon's key is sent with a "CFe" prefix, the same form passed to the
            // driver by the cancel methods.
            cfeCanc.infCFe.chCanc = string.Format("CFe{0}", dadosDocumentoDTO.chaveAutorizacao);

            cfeCanc.infCFe.emit = new emit();
            cfeCanc.infCFe.dest = new dest();
            // The buyer's document is included only for layout "0.06"; for every other layout dest
            // stays empty.
            if ("0.06".Equals(pdv.equipamento.versaoLayoutDados))
            {
                if (!String.IsNullOrWhiteSpace(dadosDocumentoDTO.cliente?.cpfCnpj))
                {
                    // Exactly 14 characters is treated as a CNPJ. Any other non-blank length, such
                    // as 11, goes to CPF.
                    if (dadosDocumentoDTO.cliente.cpfCnpj.Length.Equals(14))
                    {
                        cfeCanc.infCFe.dest.CNPJ = dadosDocumentoDTO.cliente.cpfCnpj;
                    }
                    else
                    {
                        cfeCanc.infCFe.dest.CPF = dadosDocumentoDTO.cliente.cpfCnpj;
                    }
                }
            }

            // An empty total element is emitted.
            cfeCanc.infCFe.total = new total();

            // Whitespace is normalised before the manufacturer-specific indentation is applied.
            var xml = Funcoes.NormalizarEspacosEmBranco(Funcoes.ConverteClassEmXmlString(cfeCanc));
            //Utilizado pelas impressoras Tanca
            if(TSat.TANCA.Equals(pdv.equipamento.fabricante))
            {
                // Only Tanca devices get the indented form; every other manufacturer receives the
                // compact XML.
                xml = Utils.Funcoes.identarXmlSat(xml);
            }
            log.Info(String.Format("PDV:{0} - CF-e => {1} - Xml cancelamento SAT => {2}", numeroPdv, dadosDocumentoDTO.numeroCFe, xml));
            // Self-closing tags lose the space before the slash, so "<dest />" becomes "<dest/>".
            // This happens after logging, so the log shows the spaced form.
            return xml.Replace(" />", "/>");
        }

        /// <summary>
        /// Builds the complementary CF-e for an already issued sale. Issuer, buyer and software
        /// house data come from the original sale and PDV, the items come from the correction data,
        /// and payment is a single entry for the correction total.
        /// </summary>
        private string GerarXmlComplementar(Venda venda, CfeComplementar cfeComplementar)
        {
            var empresa = new Persistencia.Servicos.EmpresaService().Obter();
            var pdv = new Persistencia.Servicos.PdvService().Obter(numeroPdv);

            var cfe = new CFe
            {
                infCFe = new infCFe()
            };
            // The data layout version of the device also controls the CEST rule inside
            // CarregarDetalhamentoProdutos.
            cfe.infCFe.versaoDadosEnt = pdv.equipamento.versaoLayoutDados;
            cfe.infCFe.ide = new ide(numeroPdv);
            cfe.infCFe.ide.CNPJ = pdv.equipamento.cnpjSoftwareHouse;
            cfe.infCFe.ide.signAC = pdv.equipamento.assinaturaVinculada;
            cfe.infCFe.emit = new emit(empresa.cnpj, empresa.inscricaoEstadual, empresa.inscricaoMunicipal, "N");
            // A sale without a client yields null document and name through the null-conditional
            // operators, and RemoveCaracteresEspeciais keeps the null.
            cfe.infCFe.dest = new dest(venda.cliente?.cpfCnpj, RemoveCaracteresEspeciais(venda.cliente?.nomeRazao));
            CarregarDetalhamentoProdutos(cfe.infCFe, cfeComplementar);
            cfe.infCFe.pgto = new pgto();
            // One payment of type "99" for the complement total, formatted with en-US culture so
            // the decimal separator is a dot.
            var pagamentos = new List<MP>
            {
                new MP("99", Funcoes.FormataDecimal(cfeComplementar.GetTotal(), 2, false).ToString(CultureInfo.CreateSpecificCulture("en-US")), null)
            };
            cfe.infCFe.pgto.MP = pagamentos;

            // infCpl refers back to the original coupon through its authorisation key with the
            // "CFe" prefix.
            cfe.infCFe.infAdic = new infAdic
            {
                infCpl = String.Format("CFe{0}", venda.chaveAutorizacao)
            };

            string xml = Funcoes.ConverteClassEmXmlString(cfe);
            // Removes an attribute-less <det> opening tag and the </det> just before <total>. det
            // elements that carry nItem are not matched, because their opening tag has an
            // attribute.
            xml = xml.Replace("<det>", "");
            xml = xml.Replace("</det><total", "<total");
            // Removes the outer MP wrapper directly inside pgto, both the opening and the closing
            // tag.
            xml = xml.Replace("<pgto><MP>", "<pgto>");
            xml = xml.Replace("</MP></pgto>", "</pgto>");
            xml = Funcoes.NormalizarEspacosEmBranco(xml);
            if (TSat.TANCA.Equals(pdv.equipamento.fabricante))
            {
                xml = Utils.Funcoes.identarXmlSat(xml);
            }
            // The complement's ordem is logged so several complements of the same sale can be told
            // apart.
            log.Info(String.Format("PDV:{0} - Venda => {1} - CFe ordem:{2} - Xml Cfe complementar => {3}", this.numeroPdv, venda.numeroDocumento, cfeComplementar.ordem, xml));
            return xml;
        }

		/// <summary>
		/// Builds the sale CF-e from company, PDV and sale data, with active items, filtered
		/// payments and optional additional information, then flattens and formats the XML like
		/// GerarXmlComplementar.
		/// </summary>
		private string GerarXmlVenda(Venda venda)
		{
            var empresa = new Persistencia.Servicos.EmpresaService().Obter();
            var pdv = new Persistencia.Servicos.PdvService().Obter(numeroPdv);

            var cfe = new CFe
            {
                infCFe = new infCFe()
            };
            // Null-conditional, so a missing layout version leaves versaoDadosEnt null instead of
            // throwing.
            cfe.infCFe.versaoDadosEnt = pdv.equipamento.versaoLayoutDados?.ToString();
            cfe.infCFe.ide = new ide(numeroPdv);
            cfe.infCFe.ide.CNPJ = pdv.equipamento.cnpjSoftwareHouse;
            cfe.infCFe.ide.signAC = pdv.equipamento.assinaturaVinculada;
            cfe.infCFe.emit = new emit(empresa.cnpj, empresa.inscricaoEstadual, empresa.inscricaoMunicipal, "N");
            cfe.infCFe.dest = new dest(venda.cliente?.cpfCnpj, RemoveCaracteresEspeciais(venda.cliente?.nomeRazao));
            CarregarDetalhamentoProdutos(cfe.infCFe, venda);
            cfe.infCFe.pgto = new pgto();
            var pagamentos = new List<MP>();

            //O Caixa Desktop envia o pagamento com tipo 00 porém não utiliza. Para a receita os testes foram realizados apenas com tipo de pagamento 99.
            //Causou divergência quando o pagamento é emitido originado pelo caixa e validado na consulta da Sefaz. A Sefaz ignora o valor monetário do tipo 00.
            //Por isso deverá ser filtrado o tipo de pagamento 00.
            foreach (var financeiro in venda.financeiro.Where(f => !f.formaPagamento.tipo.id.Equals("00")).OrderBy(f => f.ordem).ToList())
            {
                // Payments are sent in ordem order with en-US formatted values. Every remaining
                // payment must have dadosCartao set, because its institution code is read for all
                // of them.
                pagamentos.Add(new MP(financeiro.formaPagamento.tipo.id, Funcoes.FormataDecimal(financeiro.valor, 2, false).ToString(CultureInfo.CreateSpecificCulture("en-US")), financeiro.dadosCartao.instituicaoFinanceiraCodigo));
            }
            cfe.infCFe.pgto.MP = pagamentos;

            // The additional information block is created only when the sale asks for it;
            // otherwise infAdic stays null.
            if (venda.GerarBlocoInformacoesAdicionais())
            {
                cfe.infCFe.infAdic = new infAdic();
                // Integration sales forward the fiscal observation and complementary text they
                // brought, stripped of special characters.
                if (venda.origemIntegracao)
                {
                    cfe.infCFe.infAdic.obsFisco = RemoveCaracteresEspeciais(venda.informacaoAdicionalFisco);
                    cfe.infCFe.infAdic.infCpl = RemoveCaracteresEspeciais(venda.informacaoComplementar);
                }
                else
                {
                    // Otherwise the text is built as "Operador: X" followed by comma-separated
                    // parts for seller, observation and the optional messages, each added only
                    // when non-blank.
                    cfe.infCFe.infAdic.infCpl = string.Format("Operador: {0}", venda.nomeOperador);
                    if (!string.IsNullOrWhiteSpace(venda.nomeVendedor))
                    {
                        cfe.infCFe.infAdic.infCpl += string.Format(", Vendedor: {0}", venda.nomeVendedor);
                    }
                    if (!string.IsNullOrWhiteSpace(venda.observacao))
                    {
                        cfe.infCFe.infAdic.infCpl += string.Format(", Observacao: {0}", venda.observacao);
                    }
                    if (!string.IsNullOrWhiteSpace(venda.observacaoDavPv))
                    {
                        cfe.infCFe.infAdic.infCpl += string.Format(", {0}", venda.observacaoDavPv);
                    }

                    if (!string.IsNullOrWhiteSpace(venda.mensagemDav))
                    {
                        cfe.infCFe.infAdic.infCpl += string.Format(", {0}", venda.mensagemDav);
                    }

                    if (!string.IsNullOrWhiteSpace(venda.mensagemPv))
                    {
                        cfe.infCFe.infAdic.infCpl += string.Format(", {0}", venda.mensagemPv);
                    }

                    // The final strip also removes the colons and commas added above: "Operador:
                    // OP1, Vendedor: V2" becomes "Operador OP1 Vendedor V2".
                    cfe.infCFe.infAdic.infCpl = RemoveCaracteresEspeciais(cfe.infCFe.infAdic.infCpl);
                }
            }

			// Same flattening, normalising and Tanca indentation as the complementary XML; keep
			// the two in step.
			string xml = Funcoes.ConverteClassEmXmlString(cfe);
			xml = xml.Replace("<det>", "");
			xml = xml.Replace("</det><total", "<total");
			xml = xml.Replace("<pgto><MP>", "<pgto>");
			xml = xml.Replace("</MP></pgto>", "</pgto>");
			xml = Funcoes.NormalizarEspacosEmBranco(xml);
			if (TSat.TANCA.Equals(pdv.equipamento.fabricante))
			{
				xml = Utils.Funcoes.identarXmlSat(xml);
			}
			log.Info(String.Format("PDV:{0} - Venda => {1} - Xml Venda SAT => {2}", this.numeroPdv, venda.numeroDocumento, xml));
			return xml;
		}

        /// <summary>
        /// Queries the device for its serial number each time a print is prepared. This blocks on
        /// the shared flag and throws ValidacaoException 24 on failure.
        /// </summary>
        protected override void AtualizarDadosImpressao(ImpressaoVO impressaoVO)
        {
            impressaoVO.detalhamento.numeroSerie = ObterNumeroSerieSat();
        }

        /// <summary>
        /// Cancels an authorised complementary CF-e. It returns code 25 with the device's code and
        /// message on refusal, or an exception Retorno on errors; on success it fills the
        /// cancellation fields and saves the XML files.
        /// </summary>
        protected override Retorno CancelarCfeComplementar(CfeComplementar cfeComplementar)
        {
            log.Info(String.Format("PDV:{0} - Cfe => {1}", this.numeroPdv, cfeComplementar.numeroCfeAutorizado));
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                while (StatusSat.EmProcessamento())
                {
                    Thread.Sleep(300);
                }

                StatusSat.IniciarProcessamento();

                // The prefixed key is passed both as the driver argument and, through the DTO,
                // inside the cancellation XML.
                var cfeCanc = sat.CancelarVenda($"CFe{cfeComplementar.chaveAutorizacao}", GerarXmlCancelamento(new DadosDocumentoDTO(cfeComplementar, true)));
                if (!cfeCanc.ValidarSucesso())
                {
                    log.Info(String.Format("PDV:{0} - Cfe Complementar => {1} - Falha ao cancelar => {2}", this.numeroPdv, cfeComplementar.numeroCfeAutorizado, cfeCanc));
                    // The refusal path clears the flag and returns here, so the trailing
                    // FinalizarProcessamento is never reached twice.
                    retorno.AtualizarRetorno(25, cfeCanc.codigoRetorno, cfeCanc.mensagemRetorno.Trim());
                    StatusSat.FinalizarProcessamento();
                    return retorno;
                }

                //Atualiza objetos para salvar dados enviados a SEFAZ em relação ao cancelamento deste cf-e
                cfeComplementar.dataEmissaoCancelamento = DateTime.Now;
                // The cancellation date is set just before this; status "C" and the cancellation
                // key, number and XML are set only after the device accepts.
                cfeComplementar.status = "C";
                // Drops the 3-character "CFe" prefix, so the stored cancellation key has the same
                // form as chaveAutorizacao.
                cfeComplementar.chaveCancelamento = cfeCanc.chaveCfe.Substring(3, cfeCanc.chaveCfe.Length - 3);
                // The cancellation coupon's own number, read from the decoded XML returned by the
                // device.
                cfeComplementar.numeroCfeCancelado = ObterNumeroCFe(cfeCanc.cfeCodificado);
                cfeComplementar.xmlCancelamento = Funcoes.ConverteClassEmXmlString(cfeCanc);

                // The true flag builds the DTO for the cancellation document; the transmit methods
                // pass false for the issued one.
                DadosDocumentoDTO dto = new DadosDocumentoDTO(cfeComplementar, true);
                Utils.Funcoes.SalvarXmlEnvio(dto);
                Utils.Funcoes.SalvarXmlDestinatario(dto);
            }
            catch (Exception ex)
            {
                log.Error(String.Format("PDV:{0}", numeroPdv), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            // Reached after success and after any caught exception, so the flag is released on
            // every path that did not return early.
            StatusSat.FinalizarProcessamento();
            return retorno;
        }

        /// <summary>
        /// Cancels an authorised sale, following the same flag discipline and refusal handling as
        /// CancelarCfeComplementar.
        /// </summary>
        protected override Retorno CancelarVenda(Venda venda)
        {
            log.Info(String.Format("PDV:{0} - Venda => {1}", this.numeroPdv, venda.numeroDocumento));
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                while (StatusSat.EmProcessamento())
                {
                    Thread.Sleep(300);
                }

                StatusSat.IniciarProcessamento();

                var cfeCanc = sat.CancelarVenda($"CFe{venda.chaveAutorizacao}", GerarXmlCancelamento(new DadosDocumentoDTO(venda, true)));
                if (!cfeCanc.ValidarSucesso())
                {
                    log.Info(String.Format("PDV:{0} - Venda => {1} - Falha ao cancelar => {2}", this.numeroPdv, venda.numeroDocumento, cfeCanc));
                    retorno.AtualizarRetorno(25, cfeCanc.codigoRetorno, cfeCanc.mensagemRetorno.Trim());
                    // When the device answers 07007 for a sale that did not come from integration,
                    // the sale is also cancelled in the local store, even though this method still
                    // returns the refusal code 25.
                    if("07007".Equals(cfeCanc.codigoRetorno) && !venda.origemIntegracao)
                    {
                        var vendaService = new Persistencia.Servicos.VendaService();
                        vendaService.CancelarVenda(this.numeroPdv, venda);
                    }
                    StatusSat.FinalizarProcessamento();
                    return retorno;
                }

                // On success the device's return code becomes the sale status code, and the
                // cancellation key loses its "CFe" prefix.
                venda.codigoStatus = cfeCanc.codigoRetorno;
                venda.chaveCancelamento = cfeCanc.chaveCfe.Substring(3, cfeCanc.chaveCfe.Length - 3);
                venda.numeroCfeCancelamento = ObterNumeroCFe(cfeCanc.cfeCodificado);
                venda.xmlCancelamento = Funcoes.ConverteClassEmXmlString(cfeCanc);

                DadosDocumentoDTO dto = new DadosDocumentoDTO(venda, true);
                Utils.Funcoes.SalvarXmlEnvio(dto);
                Utils.Funcoes.SalvarXmlDestinatario(dto);
            }
            catch (Exception ex)
            {
                log.Error(String.Format("PDV:{0}", numeroPdv), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            StatusSat.FinalizarProcessamento();
            return retorno;
        }

        /// <summary>
        /// Sends a complementary CF-e. On success it stores the key and XML, reads totals and item
        /// taxes back from the device reply, saves the files and then runs card confirmation.
        /// Device refusals return code 40; exceptions clear the flag and propagate.
        /// </summary>
        protected override Retorno TransmitirCfeComplementar(Venda venda, ref CfeComplementar cfeComplementar)
        {
            Retorno retorno = new Retorno(1, "", "");
            while (StatusSat.EmProcessamento())
            {
                Thread.Sleep(300);
            }

            // The flag is set before the try so that the catch, which clears it and rethrows,
            // covers every failure from XML building onward.
            StatusSat.IniciarProcessamento();
            try
            {

            // XML generation happens inside the locked section, so its database reads also run
            // while other device callers wait.
            var cfeVenda = sat.EnviarDadosVenda(GerarXmlComplementar(venda, cfeComplementar));
            if (!cfeVenda.ValidarSucesso())
            {
                log.Info(String.Format("PDV:{0} - Venda => {1} - Falha ao concluir => {2}", this.numeroPdv, venda.numeroDocumento, cfeVenda));
                // Refusal path: Retorno 40 with the device code and message; the flag is cleared
                // here and nothing on cfeComplementar is changed.
                retorno.AtualizarRetorno(40, cfeVenda.codigoRetorno, cfeVenda.mensagemRetorno.Trim());
                StatusSat.FinalizarProcessamento();
                return retorno;
            }
            // Stored without the "CFe" prefix; CancelarCfeComplementar adds it back when
            // cancelling.
            cfeComplementar.chaveAutorizacao = cfeVenda.chaveCfe.Substring(3, cfeVenda.chaveCfe.Length - 3);
            cfeComplementar.xmlAutorizacao = Funcoes.ConverteClassEmXmlString(cfeVenda);

            //Obtenção dos dados do complementar
            AtualizarDadosComplementar(cfeComplementar, cfeVenda.cfeCodificado);
            // Files are saved only after the decoded totals have been copied onto cfeComplementar.
            DadosDocumentoDTO dto = new DadosDocumentoDTO(cfeComplementar, false);
            Utils.Funcoes.SalvarXmlEnvio(dto);
            Utils.Funcoes.SalvarXmlDestinatario(dto);

            // Runs while this method still holds the flag, and its Retorno is discarded, so a
            // confirmation failure does not change the result.
            ConfirmarPagamentoCartao(ref venda);
            }
            catch (Exception) { StatusSat.FinalizarProcessamento(); throw; }

            StatusSat.FinalizarProcessamento();
            return retorno;
        }

        /// <summary>
        /// Copies totals from the device's decoded CF-e onto the complement, then updates each
        /// matching item's tax values.
        /// </summary>
        private void AtualizarDadosComplementar(CfeComplementar cfeComplementar, string cfeCodificado)
        {
            var buffer = Convert.FromBase64String(cfeCodificado);
            var decode = Encoding.UTF8.GetString(buffer);
            var xdoc = XElement.Load(new StringReader(decode));
            cfeComplementar.numeroCfeAutorizado = Convert.ToInt64(Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("ide").Element("nCFe"), ""));
            // A missing leaf element is passed to GetValorXElement with decimal.Zero as the
            // default, while a missing infCFe, total or ICMSTot element throws.
            cfeComplementar.valorDocumento = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("vCFe"), decimal.Zero);
            cfeComplementar.valorOutros = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("ICMSTot").Element("vOutro"), decimal.Zero);
            cfeComplementar.valorIcms = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("ICMSTot").Element("vICMS"), decimal.Zero);
            cfeComplementar.valorPis = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("ICMSTot").Element("vPIS"), decimal.Zero);
            cfeComplementar.valorCofins = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("ICMSTot").Element("vCOFINS"), decimal.Zero);

            var itensXML = from item in xdoc.Descendants("det")
                           select item;

            List<CfeComplementarItem> itensPDV = cfeComplementar.itens.OrderBy(x => x.ordem).ToList();

            foreach (var item in itensXML)
            {
                // The complement numbered its det elements with item.ordem unchanged, so nItem is
                // compared directly with ordem, with no cancelled-item shift.
                int ordem = int.Parse(item.Attribute("nItem").Value);
                string codigo = item.Element("prod").Element("cProd").Value;

                foreach (var itemPDV in itensPDV)
                {
                    // o item de venda é identico ao item que está no xml quando os campos de cancelado e ordem e código são os mesmos
                    if (ordem.Equals(itemPDV.ordem) && codigo.Equals(itemPDV.codigo))
                    {
                        // A match needs both the number and the product code; an XML item with no
                        // match is ignored, and the first match ends the inner loop.
                        AtualizarCfeComplementarItem(cfeComplementar, itemPDV.ordem, item);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the device-computed ICMS value and the PIS and COFINS base and value into the
        /// complement item whose ordem matches.
        /// </summary>
        private void AtualizarCfeComplementarItem(CfeComplementar cfeComplementar, int ordemItem, XElement itemXML)
        {
            int ordem = int.Parse(itemXML.Attribute("nItem").Value);

            foreach (var item in cfeComplementar.itens)
            {
                if (ordemItem.Equals(item.ordem))
                {
                    //Caso cst seja diferente de CST00 Q ICMS ZERADO para Venda de Cfe original
                    if (CarregarValorICMS(item.icmsCorrecao.cst))
                    {
                        // vICMS is read only for CSTs whose group carries a rate; the tag name is
                        // derived from the same CST used when building the XML.
                        item.icmsCorrecao.valor = Funcoes.GetValorXElement(itemXML.Element("imposto").Element("ICMS").Element(ObterTagICMS(item.icmsCorrecao.cst)).Element("vICMS"), decimal.Zero);
                    }
                    // The PIS and COFINS group tags are derived from the item's CST again, so they
                    // must resolve to the groups CarregarDetalhamentoProdutos emitted.
                    item.pis.baseCalculo = Funcoes.GetValorXElement(itemXML.Element("imposto").Element("PIS").Element(ObterTagPis(item.pis)).Element("vBC"), decimal.Zero);
                    item.pis.valor = Funcoes.GetValorXElement(itemXML.Element("imposto").Element("PIS").Element(ObterTagPis(item.pis)).Element("vPIS"), decimal.Zero);
                    item.cofins.baseCalculo = Funcoes.GetValorXElement(itemXML.Element("imposto").Element("COFINS").Element(ObterTagCofins(item.cofins)).Element("vBC"), decimal.Zero);
                    item.cofins.valor = Funcoes.GetValorXElement(itemXML.Element("imposto").Element("COFINS").Element(ObterTagCofins(item.cofins)).Element("vCOFINS"), decimal.Zero);

                    break;
                }
            }
        }

        /// <summary>
        /// Issues a sale. It waits for and sets the flag, builds and sends the XML, returns code 40
        /// on refusal, and on success copies the device reply and decoded totals onto venda, saves
        /// the files and runs card confirmation before clearing the flag.
        /// </summary>
        protected override Retorno ConcluirVenda(ref Venda venda, Boolean entrandoContingencia = false)
        {
            log.Info(String.Format("PDV:{0} - Venda => {1}", this.numeroPdv, venda.numeroDocumento));
            Retorno retorno = new Retorno(1, "", "");
            while (StatusSat.EmProcessamento())
            {
                Thread.Sleep(300);
            }

            StatusSat.IniciarProcessamento();
            try
            {

            // Only non-integration sales are cleaned here; the observation is
            // whitespace-normalised before special characters are stripped.
            if (!venda.origemIntegracao)
            {
                venda.observacao = Funcoes.NormalizarEspacosEmBranco(venda.observacao);
                venda.observacao = RemoveCaracteresEspeciais(venda.observacao);
                venda.nomeOperador = RemoveCaracteresEspeciais(venda.nomeOperador);
                venda.nomeVendedor = RemoveCaracteresEspeciais(venda.nomeVendedor);
            }

            // Building the XML inside the try means any exception from it also clears the flag and
            // propagates.
            var cfeEnviarVenda = sat.EnviarDadosVenda(GerarXmlVenda(venda));
            if (!cfeEnviarVenda.ValidarSucesso())
            {
                log.Info(String.Format("PDV:{0} - Venda => {1} - Falha ao concluir => {2}", this.numeroPdv, venda.numeroDocumento, cfeEnviarVenda));
                retorno.AtualizarRetorno(40, cfeEnviarVenda.codigoRetorno, cfeEnviarVenda.mensagemRetorno.Trim());
                StatusSat.FinalizarProcessamento();
                return retorno;
            }
            // Stored without the 3-character "CFe" prefix; CancelarVenda adds it back.
            venda.chaveAutorizacao = cfeEnviarVenda.chaveCfe.Substring(3, cfeEnviarVenda.chaveCfe.Length - 3);
            venda.xmlAutorizado = Funcoes.ConverteClassEmXmlString(cfeEnviarVenda);
            // The QR code signature is taken from the device reply for later printing.
            venda.assinaturaQrCode = cfeEnviarVenda.assinaturaQrCode;
            // The device's emission timestamp text is converted by GetDaHoraEmissaoSefaz.
            venda.dataHoraEmissao = Funcoes.GetDaHoraEmissaoSefaz(cfeEnviarVenda.dataHoraEmissao);
            // The dot is swapped for a comma before Convert.ToDecimal, which parses with the
            // current culture: "10.50" becomes "10,50".
            venda.valorTotalAutorizado = Convert.ToDecimal(cfeEnviarVenda.valorCfe.Replace(".", ","));
            venda.codigoStatus = cfeEnviarVenda.codigoRetorno;
            // Both fields are set to the fixed value 1 for every SAT sale.
            venda.ambienteEmissao = 1;
            venda.formaEmissao = 1;

            //Obtenção dos dados do xml, para guardar informações padrão sefaz consulta
            AtualizarDadosVenda(venda, cfeEnviarVenda.cfeCodificado);
            // Saved only after AtualizarDadosVenda has filled the CF-e number and totals.
            DadosDocumentoDTO dto = new DadosDocumentoDTO(venda, false);
            Utils.Funcoes.SalvarXmlEnvio(dto);
            Utils.Funcoes.SalvarXmlDestinatario(dto);

            // Runs while the flag is still held, so it must not wait on StatusSat itself. Its
            // Retorno is ignored.
            ConfirmarPagamentoCartao(ref venda);
            }
            catch (Exception) { StatusSat.FinalizarProcessamento(); throw; }

            StatusSat.FinalizarProcessamento();
            return retorno;
        }

        /// <summary>
        /// Reads the authorised CF-e totals into venda, then updates each active item's tax and
        /// apportionment values from the matching det element.
        /// </summary>
        private void AtualizarDadosVenda(Venda venda, string cfeCodificado)
        {
            var buffer = Convert.FromBase64String(cfeCodificado);
            var decode = Encoding.UTF8.GetString(buffer);
            var xdoc = XElement.Load(new StringReader(decode));
            venda.numeroCFe = Convert.ToInt64(Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("ide").Element("nCFe"), ""));
            venda.valorICMS = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("ICMSTot").Element("vICMS"), decimal.Zero);
            venda.valorProdutos = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("ICMSTot").Element("vProd"), decimal.Zero);
            venda.valorTotalDesconto = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("ICMSTot").Element("vDesc"), decimal.Zero);
            venda.valorTotalPis = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("ICMSTot").Element("vPIS"), decimal.Zero);
            venda.valorCofins = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("ICMSTot").Element("vCOFINS"), decimal.Zero);
            venda.valorOutros = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("ICMSTot").Element("vOutro"), decimal.Zero);
            // Item total is products minus discount plus other charges: 100.00 − 5.00 + 2.00 =
            // 97.00.
            venda.totalItensVenda = venda.valorProdutos - venda.valorTotalDesconto + venda.valorOutros;
            venda.valorDocumento = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("vCFe"), decimal.Zero);
            venda.valorAproximadoTributos = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("vCFeLei12741"), decimal.Zero);
            // DescAcrEntr exists only when the sale was sent with an apportionment, so the
            // subtotal discount and surcharge are left untouched otherwise.
            if (xdoc.Element("infCFe").Element("total").Element("DescAcrEntr") != null)
            {
                venda.valorDesconto = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("DescAcrEntr").Element("vDescSubtot"), decimal.Zero);
                venda.valorAcrescimo = Funcoes.GetValorXElement(xdoc.Element("infCFe").Element("total").Element("DescAcrEntr").Element("vAcresSubtot"), decimal.Zero);
            }

            var _itensXML = from item in xdoc.Descendants("det")
                            select item;
            List<VendaItem> _itensPDV = venda.itens.OrderBy(x => x.ordem).ToList();

            foreach (var item in _itensXML)
            {
                // nItem follows the active-item numbering from CarregarDetalhamentoProdutos.
                int _ordem = int.Parse(item.Attribute("nItem").Value);
                string _codigo = item.Element("prod").Element("cProd").Value;

                // Counts cancelled items seen so far in ordem order, and is reset for each XML
                // item.
                int vPosicaoItemInativo = 0;

				foreach (var itemPDV in _itensPDV)
				{
					// If ordem values run 1, 2, 3 without gaps, ordem minus the cancelled items
					// before it equals the nItem given at build time. With ordem 2 cancelled,
					// nItem 2 matches ordem 3 (3 − 1).
					if (itemPDV.cancelado)
					{
						vPosicaoItemInativo++;
					}
					// o item de venda é identico ao item que está no xml quando os campos de cancelado e ordem e código são os mesmos
					else if (_ordem.Equals(itemPDV.ordem - vPosicaoItemInativo) && _codigo.Equals(itemPDV.codigo))
					{
						// The item is then found again by its original ordem, not by nItem.
						AtualizarVendaItem(venda, itemPDV.ordem, item);
						break;
					}
				}
			}
        }

        /// <summary>
        /// Fills one sale item from its det element: item value as the ICMS base, the apportioned
        /// surcharge and discount, the approximate tax, and the ICMS, PIS and COFINS values.
        /// </summary>
        private void AtualizarVendaItem(Venda venda, int ordemItem, XElement itemXML)
        {
            int _ordem = int.Parse(itemXML.Attribute("nItem").Value);

            foreach (var item in venda.itens)
            {
                if (ordemItem.Equals(item.ordem))
                {
                    // The device's item value (vItem) is stored as the ICMS base for every CST.
                    item.icms.baseCalculo = Funcoes.GetValorXElement(itemXML.Element("prod").Element("vItem"), decimal.Zero);
                    item.totalRateioAcrescimo = Funcoes.GetValorXElement(itemXML.Element("prod").Element("vRatAcr"), decimal.Zero);
                    item.totalRateioDesconto = Funcoes.GetValorXElement(itemXML.Element("prod").Element("vRatDesc"), decimal.Zero);
                    item.valorAproximadoTributos = Funcoes.GetValorXElement(itemXML.Element("imposto").Element("vItem12741"), decimal.Zero);

                    //Caso cst seja diferente de CST00 Q ICMS ZERADO para Venda de Cfe original
                    if (CarregarValorICMS(item.icms.cst))
                    {
                        item.icms.valor = Funcoes.GetValorXElement(itemXML.Element("imposto").Element("ICMS").Element(ObterTagICMS(item.icms.cst)).Element("vICMS"), decimal.Zero);
                    }
                    item.pis.baseCalculo = Funcoes.GetValorXElement(itemXML.Element("imposto").Element("PIS").Element(ObterTagPis(item.pis)).Element("vBC"), decimal.Zero);
                    item.pis.valor = Funcoes.GetValorXElement(itemXML.Element("imposto").Element("PIS").Element(ObterTagPis(item.pis)).Element("vPIS"), decimal.Zero);
                    item.cofins.baseCalculo = Funcoes.GetValorXElement(itemXML.Element("imposto").Element("COFINS").Element(ObterTagCofins(item.cofins)).Element("vBC"), decimal.Zero);
                    item.cofins.valor = Funcoes.GetValorXElement(itemXML.Element("imposto").Element("COFINS").Element(ObterTagCofins(item.cofins)).Element("vCOFINS"), decimal.Zero);

                    break;
                }
            }
        }

        /// <summary>
        /// True for the CSTs whose ICMS group carries a rate (ICMS00 and ICMSSN900), the only ones
        /// whose vICMS is read back. A non-numeric CST throws FormatException.
        /// </summary>
        private Boolean CarregarValorICMS(string cst)
        {
            return new List<int> { 00, 20, 90, 900 }.Contains(Convert.ToInt32(cst));
        }

        /// <summary>
        /// Same CST-to-group mapping as the ICMS switches in the builders; any other CST falls back
        /// to ICMSSN102.
        /// </summary>
        private string ObterTagICMS(string cst)
        {
            switch (Convert.ToInt32(cst))
            {
                case 00:
                case 20:
                case 90:
                    return "ICMS00";
                case 40:
                case 41:
                case 50:
                case 60:
                    return "ICMS40";
                case 102:
                case 300:
                case 400:
                case 500:
                    return "ICMSSN102";
                case 900:
                    return "ICMSSN900";
                default:
                    return "ICMSSN102";
            }
        }

        /// <summary>
        /// Must match the PIS switches in the builders; unlisted codes fall back to PISNT.
        /// </summary>
        private string ObterTagPis(Pis pis)
        {
            switch (Convert.ToInt64(pis.cst))
            {
                case 1:
                case 2:
                case 5:
                    return "PISAliq";
                case 3:
                    return "PISQtde";
                case 4:
                case 6:
                case 7:
                case 8:
                case 9:
                    return "PISNT";
                case 49:
                    return "PISSN";
                case 99:
                    return "PISOutr";
                default:
                    return "PISNT";
            }
        }

        /// <summary>
        /// Must match the COFINS switches in the builders; unlisted codes fall back to COFINSNT.
        /// </summary>
        private string ObterTagCofins(Cofins cofins)
        {
            switch (Convert.ToInt64(cofins.cst))
            {
                case 1:
                case 2:
                case 5:
                    return "COFINSAliq";
                case 3:
                    return "COFINSQtde";
                case 4:
                case 6:
                case 7:
                case 8:
                case 9:
                    return "COFINSNT";
                case 49:
                    return "COFINSSN";
                case 99:
                    return "COFINSOutr";
                default:
                    return "COFINSNT";
            }
        }

        /// <summary>
        /// Asks the device for the fiscal response of each card payment that still needs
        /// confirmation. It never touches StatusSat, because ConcluirVenda and
        /// TransmitirCfeComplementar call it while they hold the flag.
        /// </summary>
        protected override Retorno ConfirmarPagamentoCartao(ref Venda venda)
        {
            try
            {
                log.Info(String.Format("PDV:{0} - Venda => {1}", numeroPdv, venda.numeroDocumento));
                if (!venda.realizarConfirmacaoPagamento)
                {
                    // Code 155 when the sale has no pending card confirmation.
                    return new Retorno(155, string.Empty, "Venda não possui pagamentos com cartão pendentes!");
                }
                else if (venda.VerificarLancamentoManualFinanceiro())
                {
                    // Code 154 when manual payment entries must be updated first; no device call
                    // is made.
                    return new Retorno(154, string.Empty, "Necessário realizar a atualização dos pagamentos manuais antes de realizar a confirmação!");
                }
                else
                {
                    // Indexed loop over all payments; only those whose card data reports a pending
                    // confirmation are sent to the device.
                    for (int i = 0; i < venda.financeiro.Count; i++)
                    {
                        if (venda.financeiro[i].dadosCartao.RealizarConfirmacaoPagmento())
                        {
                            venda.financeiro[i].AtualizarRespostaFiscal(sat.ObterRespostaFiscal(numeroPdv, venda.numeroCFe, venda.chaveAutorizacao, venda.financeiro[i]));
                        }
                    }
                    // Recomputed after the loop, so the flag stays set if any payment is still
                    // pending.
                    venda.realizarConfirmacaoPagamento = venda.VerificarFinanceiroPendente();
                    return new Retorno(1, "", "");
                }
            }
            catch (MfeException ex)
            {
                // Exceptions become a Retorno instead of propagating; only MfeException is logged.
                log.Error(ex);
                return new Retorno(ex);
            }
            catch(Exception ex)
            {
                return new Retorno(ex);
            }
        }

        /// <summary>
        /// Serialises the print data to JSON and hands it to IDPdf.GerenciadorPdf, using the
        /// cancellation layout for cancelled sales, then deserialises the JSON reply into a
        /// Retorno.
        /// </summary>
        protected override Retorno GerarPdf(ImpressaoVO dadosImpressao)
        {
            if (dadosImpressao.venda.Cancelada())
            {
                return JsonConvert.DeserializeObject<Retorno>(IDPdf.GerenciadorPdf.ImprimirCancelamento(JsonConvert.SerializeObject(dadosImpressao), true));
            }
            return JsonConvert.DeserializeObject<Retorno>(IDPdf.GerenciadorPdf.ImprimirVenda(JsonConvert.SerializeObject(dadosImpressao), true));
        }

        /// <summary>
        /// Delegates straight to the driver, without taking the StatusSat flag.
        /// </summary>
        protected override RespostaMfe GetDadosPagamentoAutorizado(Pagamento pagamento)
        {
            return sat.ObterDadosPagamento(pagamento);
        }

        /// <summary>
        /// Day/month/year with a 24-hour clock and seconds.
        /// </summary>
        protected override String GetDataHoraEmissao(Venda venda)
        {
            return venda.dataHoraEmissao.ToString("dd/MM/yyyy HH:mm:ss");
        }

        /// <summary>
        /// Returns the PDV's equipment record serialised as JSON in valor. A missing PDV gives code
        /// 31 and any other error an exception Retorno.
        /// </summary>
        protected override Retorno GetMarcaModeloTipo(int numeroPdv)
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                var pdv = new Persistencia.Servicos.PdvService().Obter(numeroPdv);
                retorno.valor = JsonConvert.SerializeObject(pdv.equipamento);
            }
            catch (InexistenteException ex)
            {
                retorno.AtualizarRetorno(31, String.Empty, ex.Message);
            }
            catch (Exception ex)
            {
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Returns the device's basic software version in valor; a status failure gives code 26
        /// with the device code and message.
        /// </summary>
        protected override Retorno GetVersaoSoftwareBasico()
        {
            log.Debug(String.Format("PDV:{0}", numeroPdv));
            var retorno = new Retorno(1, "", "");
            try
            {
                while (StatusSat.EmProcessamento())
                {
                    Thread.Sleep(300);
                }

                StatusSat.IniciarProcessamento();
                var status = sat.ConsultarStatusOperacional();
                if (!status.ValidarSucesso())
                {
                    log.Info(String.Format("PDV:{0} - Falha ao obter versão SWBS => {1}", this.numeroPdv, status));
                    // The early return clears the flag itself; success and exception paths clear
                    // it at the end.
                    retorno.AtualizarRetorno(26, status.codigoRetorno, status.mensagemRetorno.Trim());
                    StatusSat.FinalizarProcessamento();
                    return retorno;
                }
                retorno.valor = status.versaoSoftwareBasico;
            }
            catch (Exception ex)
            {
                log.Error(String.Format("PDV:{0}", this.numeroPdv), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            StatusSat.FinalizarProcessamento();
            return retorno;
        }

        /// <summary>
        /// Forwards TEF payment data to the driver without taking the StatusSat flag.
        /// </summary>
        protected override Retorno InformarDadosTef(PagamentoCartao dadosPagamento, DadosCartao dadosCartao)
        {
            return sat.EnviarDadosPagamentoTef(numeroPdv, dadosPagamento, dadosCartao);
        }

        /// <summary>
        /// Always returns code 102: numbering voids are not supported for SAT.
        /// </summary>
        protected override Retorno Inutilizar(InutilizacaoVO inutilizacaoVO)
        {
            return new Retorno(102, "Não é possivel inutilizar nota emitida pelo SAT", "");
        }

        /// <summary>
        /// Always throws ValidacaoException 122, since SAT has no certificate expiry to report.
        /// </summary>
        protected override DateTime ObterDataExpiracaoCertificado()
        {
            throw new ValidacaoException(122, "Opção não disponível para o tipo de solução fiscal!");
        }

        /// <summary>
        /// No client checks for SAT: every client is accepted with code 1.
        /// </summary>
        protected override Retorno ValidarCliente(VendaCliente cliente)
        {
            return new Retorno(1, "", "");
        }

        /// <summary>
        /// Only authorised or cancelled sales may be reprinted; any other status throws
        /// ValidacaoException 101 naming the status in lower case.
        /// </summary>
        protected override void ValidarReimpressao(Venda venda)
        {
            if (!venda.Autorizada() && !venda.Cancelada())
            {
                throw new ValidacaoException(101, String.Format("Status {0} é inválido para impressão!", venda.statusNfe.ToLower()));
            }
        }

        protected override void ValidarConfiguracaoCertificado()
        {
            //Não necessário validar configuração de certificado no segmento SAT
        }

        /// <summary>
        /// Delegates to the driver to obtain the POS queue id for a card payment, without taking
        /// the StatusSat flag.
        /// </summary>
        protected override RetornoPagamento ValidarFormaCartao(PagamentoCartao dadosPagamento)
        {
            return sat.ObterFilaIdPos(numeroPdv, dadosPagamento);
        }

        /// <summary>
        /// Sale correction is not offered for SAT; every call throws ValidacaoException.
        /// </summary>
        protected override Retorno RealizarCorrecaoVenda(Venda venda)
        {
            throw new ValidacaoException("Função não disponível para SAT");
        }
    }
}
