/*
 * Builds the XML for a sale's electronic consumer invoice (NFC-e). It computes the access key,
 * fills the identification, issuer, recipient, item, tax, totals, payment and
 * additional-information groups, serializes them, and adds the QR code group afterwards.
 * GerarXmlVenda is the main entry point and stores the sale, company, service configuration,
 * access key and layout version in fields. CriarIde and CarregarDetalhamentoProdutos read those
 * fields, so they only work after GerarXmlVenda has set them. Subclasses supply the state-specific
 * parts: payment groups, ICMS 60/500 groups, the SEFAZ URL, the final total adjustments and the
 * send-XML formatting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using IDNfe.Utils;
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Xmls.XmlNfe;
using DradaRen.Persistencia.Servicos;
using DradaRen.Utils;

namespace DradaRen.Solucao.Gerenciadores
{
    public abstract class GerenciadorNfce
    {
        /// <summary>
        /// Class-wide logger, used to record every generated sale XML.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set in the constructor and not read by any method here.
        /// </summary>
        protected Configuracao configuracao;
        /// <summary>
        /// Service configuration, reloaded from ConfiguracaoServicoService by GerarXmlVenda and by
        /// GerarInformacoesSuplementares. It supplies the environment, operation nature, layout
        /// version and responsible-technician settings.
        /// </summary>
        protected ConfiguracaoServico confServico { get; private set; }

        /// <summary>
        /// Issuer company, loaded at the start of GerarXmlVenda and read by CriarIde and by the
        /// issuer block.
        /// </summary>
        protected Empresa empresa { get; private set; }

        /// <summary>
        /// Sale currently being turned into XML. Each public generator overwrites it, so one
        /// instance should handle one sale at a time.
        /// </summary>
        protected Venda venda { get; private set; }

        /// <summary>
        /// Query URL record loaded by the QR code builders. Its urlQrCode prefixes the QR code
        /// content.
        /// </summary>
        protected UrlConsulta urlConsulta { get; private set; }

        /// <summary>
        /// Access key computed in GerarXmlVenda. CriarIde takes its last character as the check
        /// digit, and it becomes the infNFe Id after the "NFe" prefix.
        /// </summary>
        protected string chaveNota { get; private set; }

        protected string versaoLayout { get; private set; }

        public GerenciadorNfce()
        {
            configuracao = new Configuracao("");
        }

        /// <summary>
        /// Concatenates the UF code, the issue year and month (yyMM), the CNPJ, the model, the
        /// 3-digit series, the 9-digit number, the emission form and an 8-digit random code, then
        /// appends a modulo-11 check digit. The random code is also returned through
        /// numeroRandomico, because GerarXmlVenda passes it to CriarIde as cNF. The company is
        /// loaded here and not taken from the empresa field, so the key can be computed before that
        /// field is set.
        /// </summary>
        protected string CalculaChaveNota(Venda venda, int formaEmissao, ref string numeroRandomico)
        {
            var rdn = new Random();
            var empresaService = new EmpresaService().Obter();
            // Random.Next excludes its upper bound, so this draws 0 to 99999998. PadLeft then
            // keeps it at eight digits; for example, 4521 becomes "00004521".
            numeroRandomico = Convert.ToString(rdn.Next(0, 99999999)).PadLeft(8, '0');

            // Repeated-digit and ascending-sequence codes are rejected. The loop below redraws
            // until the code falls outside this list.
            var listaRandomicosInvalidos = new List<string>(new[]
                                        {
                                            "00000000",
                                            "11111111",
                                            "22222222",
                                            "33333333",
                                            "44444444",
                                            "55555555",
                                            "66666666",
                                            "77777777",
                                            "88888888",
                                            "99999999",
                                            "12345678",
                                            "23456789",
                                            "34567890",
                                            "45678901",
                                            "56789012",
                                            "67890123",
                                            "78901234",
                                            "89012345",
                                            "90123456",
                                            "01234567"
                                        });

            while (listaRandomicosInvalidos.Contains(numeroRandomico))
            {
                numeroRandomico = Convert.ToString(rdn.Next(0, 99999999)).PadLeft(8, '0');
            }

            var strChaveNota = MineTra.Funcoes.GetCodigoUf(empresaService.cidade.uf).ToString();

            strChaveNota = strChaveNota + venda.dataHoraEmissao.ToString("yyMM");

            strChaveNota = strChaveNota + empresaService.cnpj;

            strChaveNota = strChaveNota + venda.modelo;

            strChaveNota = strChaveNota + venda.serieDocumento.serie.ToString().PadLeft(3, '0');

            strChaveNota = strChaveNota + venda.serieDocumento.numero.ToString().PadLeft(9, '0');

            strChaveNota = strChaveNota + formaEmissao;

            strChaveNota = strChaveNota + numeroRandomico;

            // The check digit is computed over the whole key built so far and appended as its
            // final character.
            var digitoVerificador = CalcularModulo11(strChaveNota);
            strChaveNota = strChaveNota + digitoVerificador;

            return strChaveNota;
        }

        /// <summary>
        /// Weights the digits from right to left with 2, 3, …, 9, restarting at 2. It sums the
        /// products and returns 11 minus the remainder mod 11, with 10 and 11 mapped to 0. For
        /// example, "123" gives 3·2 + 2·3 + 1·4 = 16, 16 % 11 = 5, so the digit is "6". A total of
        /// 12 leaves remainder 1, which gives 10, so the digit is "0".
        /// </summary>
        protected string CalcularModulo11(string chave)
        {
            //Calcular o módulo 11(See :: 8.1. Método)
            //"2.2.2. De trás para frente os algarismos da chave devem ser multiplicados pela seqüência de multiplicadores números “2,3,4,5,6,7,8,9,2,3,...,” respectivamente."
            var total = 0;
            var peso = 2;
            const int baseCalculo = 9;
            for (var i = chave.Length - 1; i > -1; i--)
            {
                // Every character must be a decimal digit, otherwise Convert.ToInt32 throws a
                // FormatException.
                total += (Convert.ToInt32(chave[i].ToString())) * peso;
                if (peso < baseCalculo)
                {
                    peso++;
                }
                else
                {
                    peso = 2;
                }
            }
            var resto = total % 11;
            //"2.2.3. Para o resultado do módulo 11 aplica-se a seguinte sistemática: Obs: Sendo o resultado “X” e o resto da divisão “R”."
            var digitoVerificador = 11 - resto;
            // Remainders 0 and 1 would give 11 and 10, which don't fit in one digit, so both
            // become 0.
            if (digitoVerificador > 9)
            {
                digitoVerificador = 0;
            }

            return digitoVerificador.ToString();
        }

        /// <summary>
        /// Subclass hook that CarregarDetalhamentoProdutos calls after the ICMS totals are
        /// accumulated or copied and before vNF is set.
        /// </summary>
        protected abstract void AtualizarGrupoTotaisIcms(GrupoTotaisIcms grupoTotaisIcms);

        /// <summary>
        /// Subclass value written to ide.indPag. Null is allowed.
        /// </summary>
        protected abstract int? GetIndPag();

        /// <summary>
        /// Recalculates the item's ICMS base from its net value with apportionment. The base is
        /// stored on item.icms, so this call mutates the item, and the totals loop calls it before
        /// CalcularValorIcms. The CST is compared as an exact string, so "0" would not match "00"
        /// here, although the numeric switch in CarregarDetalhamentoProdutos treats both as 0.
        /// </summary>
        protected decimal CalcularBCTotal(VendaItem item)
        {
            item.icms.CalcularBaseDeCalculo(item.GetValorLiquidoComRateio());

            switch (item.icms.cst)
            {
                case "00":
                    return item.icms.baseCalculo;
                case "20":
                    return item.icms.baseCalculo;
                case "51":
                    return item.icms.baseCalculo;
                case "70":
                    return item.icms.baseCalculo;
                case "90":
                    return item.icms.baseCalculo;
                case "900":
                    return item.icms.baseCalculo;
                default:
                    return 0.00m;
            }
        }

        /// <summary>
        /// Returns the item's ICMS value only for the CSTs listed (00, 20, 51, 70, 90, 900). Every
        /// other CST adds zero to vICMS.
        /// </summary>
        protected decimal CalcularValorIcms(VendaItem item)
        {
            switch (item.icms.cst)
            {
                case "00":
                    return item.icms.valor;
                case "20":
                    return item.icms.valor;
                case "51":
                    return item.icms.valor;
                case "70":
                    return item.icms.valor;
                case "90":
                    return item.icms.valor;
                case "900":
                    return item.icms.valor;
                default:
                    return 0.00m;
            }
        }

        /// <summary>
        /// Returns the exempted ICMS value for CSTs 20, 40, 41, 70 and 90, and zero for any other
        /// CST.
        /// </summary>
        protected decimal CalcularValorDesonerado(VendaItem item)
        {
            switch (item.icms.cst)
            {
                case "20":
                    return item.icms.valorDesonerado;
                case "40":
                    return item.icms.valorDesonerado;
                case "41":
                    return item.icms.valorDesonerado;
                case "70":
                    return item.icms.valorDesonerado;
                case "90":
                    return item.icms.valorDesonerado;
                default:
                    return 0.00m;
            }
        }

        /// <summary>
        /// Subclass builder for the CST 500 ICMS group. It receives the item's tax object and
        /// returns the one that replaces it.
        /// </summary>
        protected abstract DradaRen.Objetos.Xmls.XmlNfe.TributosProduto AdicionarICMS500(DradaRen.Objetos.Xmls.XmlNfe.TributosProduto impostoItem, VendaItem item);

        /// <summary>
        /// Subclass builder for the CST 60 ICMS group. Like the CST 500 builder, its return value
        /// replaces the tax object.
        /// </summary>
        protected abstract DradaRen.Objetos.Xmls.XmlNfe.TributosProduto AdicionarICMS60(DradaRen.Objetos.Xmls.XmlNfe.TributosProduto impostoItem, VendaItem item);

        /// <summary>
        /// Picks the contingency entry time: the sale's own value first, then the configuration's,
        /// and otherwise today's date. A stored value counts only when it is not null and later
        /// than the default DateTime (year 1 midnight).
        /// </summary>
        protected DateTime? ObterDataHoraContingencia(Venda venda, ConfiguracaoServico config)
        {
            if (venda.entradaContingencia != null && new DateTime().Date < venda.entradaContingencia)
            {
                return venda.entradaContingencia;
            }

            if (config.entradaContingencia != null && new DateTime().Date < config.entradaContingencia)
            {
                return config.entradaContingencia;
            }

            return DateTime.Now.Date;
        }

        /// <summary>
        /// Picks the contingency reason with the same precedence as the time: the sale, then the
        /// configuration, then a fixed text. A blank or whitespace-only value falls through to the
        /// next source.
        /// </summary>
        protected string ObterJustificativaContingencia(Venda venda, ConfiguracaoServico config)
        {
            if (!string.IsNullOrWhiteSpace(venda.justificativaContingencia))
            {
                return venda.justificativaContingencia;
            }

            if (!string.IsNullOrWhiteSpace(config.justificativaContingencia))
            {
                return config.justificativaContingencia;
            }

            return "Contingencia por falta de comunicacao atribuida pela aplicacao.";
        }

        /// <summary>
        /// Fills the identification group from the venda, empresa, confServico and chaveNota
        /// fields. It must run after GerarXmlVenda has set those fields and computed the key.
        /// codigoNumerico must be the same random code that went into the key.
        /// </summary>
        private Identificacao CriarIde(string codigoNumerico)
        {
            var ide = new Identificacao();
            ide.cUF = MineTra.Funcoes.GetCodigoUf(empresa.cidade.uf.ToUpper());
            ide.cNF = codigoNumerico;
            ide.natOp = confServico.naturezaOperacao;
            ide.indPag = GetIndPag();
            ide.mod = venda.modelo;
            ide.serie = venda.serieDocumento.serie;
            ide.nNF = Convert.ToInt32(venda.serieDocumento.numero);
            ide.dhEmi = DradaRen.Utils.Funcoes.FormatarDataHoraNFe(venda.dataHoraEmissao);
            ide.tpNF = 1;
            ide.idDest = 1;
            ide.cMunFG = empresa.cidade.codigoIbge.ToString();
            ide.tpImp = 4;
            ide.tpEmis = venda.formaEmissao;
            // The check digit is the last character of the access key produced by
            // CalculaChaveNota.
            ide.cDV = Convert.ToInt32(chaveNota.Substring(chaveNota.Length - 1, 1));
            ide.tpAmb = confServico.ambiente;
            ide.finNFe = 1;
            ide.indFinal = 1;
            ide.indPres = 1;
            ide.procEmi = 0;
            ide.verProc = venda.versaoApp;
            
            // dhCont and xJust are filled only for contingency emission forms. For normal emission
            // they stay unset.
            if (MineTra.Funcoes.FormaEmissaoContingencia(venda.formaEmissao))
            {
                ide.dhCont = DradaRen.Utils.Funcoes.FormatarDataHoraNFe(ObterDataHoraContingencia(venda, confServico));
                ide.xJust = ObterJustificativaContingencia(venda, confServico);
            }

            return ide;
        }

        /// <summary>
        /// Copies the sale-level totals into a new ICMS totals group. CarregarDetalhamentoProdutos
        /// then adds per-item amounts to it or, for integration-origin sales, overwrites several of
        /// its fields.
        /// </summary>
        private GrupoTotaisIcms CriarTotaisIcms()
        {
            var totaisIcms = new GrupoTotaisIcms();
            totaisIcms.vICMSDeson = venda.valorDesonerado;
            totaisIcms.vBCST = venda.baseCalculoST;
            totaisIcms.vST = venda.valorST;
            totaisIcms.vFrete = venda.valorFrete;
            totaisIcms.vSeg = venda.valorSeguro;
            totaisIcms.vII = venda.valorImpostoImportacao;
            totaisIcms.vIPI = venda.valorIpi;

            return totaisIcms;
        }

        /// <summary>
        /// Main entry point. It stores the sale, loads the company and configuration, computes the
        /// key and layout version, and builds each group of the document in order. It returns the
        /// serialized XML after FormatarXml. The key has to exist before CriarIde runs and before
        /// the Id and CSRT hash are set. CarregarDetalhamentoProdutos writes valorDocumento and
        /// valorAproximadoTributos back onto the caller's sale when the sale is not from
        /// integration.
        /// </summary>
        public string GerarXmlVenda(Venda venda)
        {
            this.venda = venda;
            empresa = new EmpresaService().Obter();
            confServico = new ConfiguracaoServicoService().Obter();
            var codigoNumerico = string.Empty;

            // codigoNumerico is filled by reference here and reused as cNF in the identification
            // group.
            chaveNota = CalculaChaveNota(venda, venda.formaEmissao, ref codigoNumerico);

            versaoLayout = Auxiliar.VersaoServicoParaString(confServico.versaoAutorizacao);

            var nfe = new enviNFe(versaoLayout);
            nfe.NFe = new Nfe();

            nfe.NFe.infNFe = new Informacoes();

            nfe.NFe.infNFe.ide = CriarIde(codigoNumerico);

            nfe.NFe.infNFe.Id = "NFe" + chaveNota;
            nfe.NFe.infNFe.versao = versaoLayout;

            nfe.NFe.infNFe.emit = new Emitente();
            nfe.NFe.infNFe.emit.cpfCnpj = empresa.cnpj;
            nfe.NFe.infNFe.emit.xNome = MineTra.Funcoes.RemoveCaracteresEspeciais(empresa.razaoSocial, true);
            nfe.NFe.infNFe.emit.xFant = string.IsNullOrWhiteSpace(empresa.nomeFantasia) ? null : MineTra.Funcoes.RemoveCaracteresEspeciais(empresa.nomeFantasia, true);
            nfe.NFe.infNFe.emit.IE = empresa.inscricaoEstadual;
            nfe.NFe.infNFe.emit.IM = empresa.inscricaoMunicipal;
            nfe.NFe.infNFe.emit.CRT = empresa.codigoRegimeTributario;
            nfe.NFe.infNFe.emit.enderEmit = new Endereco();
            nfe.NFe.infNFe.emit.enderEmit.xLgr = MineTra.Funcoes.RemoveCaracteresEspeciais(empresa.endereco, true);
            nfe.NFe.infNFe.emit.enderEmit.nro = MineTra.Funcoes.RemoveCaracteresEspeciais(empresa.numero, true);
            nfe.NFe.infNFe.emit.enderEmit.xCpl = MineTra.Funcoes.RemoveCaracteresEspeciais(empresa.complemento, true);
            nfe.NFe.infNFe.emit.enderEmit.xBairro = MineTra.Funcoes.RemoveCaracteresEspeciais(empresa.bairro, true);
            nfe.NFe.infNFe.emit.enderEmit.cMun = Convert.ToString(empresa.cidade.codigoIbge);
            nfe.NFe.infNFe.emit.enderEmit.xMun = MineTra.Funcoes.RemoveCaracteresEspeciais(empresa.cidade.nome, true);
            nfe.NFe.infNFe.emit.enderEmit.UF = empresa.cidade.uf;
            nfe.NFe.infNFe.emit.enderEmit.CEP = MineTra.Funcoes.RemoveCaracteresEspeciais(empresa.cep, true);
            nfe.NFe.infNFe.emit.enderEmit.fone = MineTra.Funcoes.ObterNumerosString(empresa.telefone);

            // Both the address and the issuer object are checked after all their strings have been
            // assigned.
            MineTra.Funcoes.ValidarAtributosString(nfe.NFe.infNFe.emit.enderEmit);
            MineTra.Funcoes.ValidarAtributosString(nfe.NFe.infNFe.emit);

            // The recipient group is created only when the customer has a CPF/CNPJ. Without a
            // customer, or with a blank document, no dest element is produced.
            if (!string.IsNullOrWhiteSpace(venda.cliente?.cpfCnpj))
            {
                nfe.NFe.infNFe.dest = new Destinatario();
                // The type is decided by length alone: exactly 14 characters means CNPJ, any other
                // length means CPF.
                nfe.NFe.infNFe.dest.tipoDocumento = venda.cliente.cpfCnpj.Length == 14 ? Objetos.Enums.TDocumento.CNPJ : Objetos.Enums.TDocumento.CPF;
                nfe.NFe.infNFe.dest.cpfCnpj = venda.cliente.cpfCnpj;
                nfe.NFe.infNFe.dest.indIEDest = venda.cliente.tipoIndicadorDestinatario;

                if (!string.IsNullOrWhiteSpace(venda.cliente.email))
                {
                    nfe.NFe.infNFe.dest.email = venda.cliente.email;
                }

                // Only environment 1 carries the customer's real name. Any other environment uses
                // a fixed text instead.
                if (1.Equals(confServico.ambiente))
                {
                    nfe.NFe.infNFe.dest.xNome = MineTra.Funcoes.RemoveCaracteresEspeciais(venda.cliente?.nomeRazao, true);
                }
                else
                {
                    nfe.NFe.infNFe.dest.xNome = "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";
                }

                // The recipient address is added only when a street is present. It then reads
                // cidade without a null check, so a customer with a street needs a city.
                if (!string.IsNullOrWhiteSpace(venda.cliente?.endereco))
                {
                    nfe.NFe.infNFe.dest.enderDest = new Endereco();
                    nfe.NFe.infNFe.dest.enderDest.xLgr = MineTra.Funcoes.RemoveCaracteresEspeciais(venda.cliente.endereco, true);
                    nfe.NFe.infNFe.dest.enderDest.nro = MineTra.Funcoes.RemoveCaracteresEspeciais(venda.cliente.numero, true);
                    nfe.NFe.infNFe.dest.enderDest.xCpl = MineTra.Funcoes.RemoveCaracteresEspeciais(venda.cliente.complemento, true);
                    nfe.NFe.infNFe.dest.enderDest.xBairro = MineTra.Funcoes.RemoveCaracteresEspeciais(venda.cliente.bairro, true);
                    nfe.NFe.infNFe.dest.enderDest.cMun = venda.cliente.cidade.codigoIbge.ToString();
                    nfe.NFe.infNFe.dest.enderDest.xMun = MineTra.Funcoes.RemoveCaracteresEspeciais(venda.cliente.cidade.nome, true);
                    nfe.NFe.infNFe.dest.enderDest.UF = venda.cliente.cidade.uf;
                    nfe.NFe.infNFe.dest.enderDest.CEP = MineTra.Funcoes.RemoveCaracteresEspeciais(venda.cliente.cep, true);

                    var telefone = MineTra.Funcoes.ObterNumerosString(venda.cliente.telefone);

                    if (!string.IsNullOrWhiteSpace(telefone))
                    {
                        nfe.NFe.infNFe.dest.enderDest.fone = telefone;
                    }

                    MineTra.Funcoes.ValidarAtributosString(nfe.NFe.infNFe.dest.enderDest);
                }

                MineTra.Funcoes.ValidarAtributosString(nfe.NFe.infNFe.dest);
            }

            CarregarDetalhamentoProdutos(nfe.NFe.infNFe);

            // The transport group is always built from the single value 9.
            nfe.NFe.infNFe.transp = new Transporte(9);

            nfe.NFe.infNFe.pag = CriarGrupoPagamento();

            // Integration-origin sales copy their fiscal and complementary texts as given. Other
            // sales build infCpl by concatenation: for example, operator "Caixa 1", no seller and
            // observation "troca" give "Operador: Caixa 1, Observacao: troca".
            if (venda.GerarBlocoInformacoesAdicionais())
            {
                nfe.NFe.infNFe.infAdic = new InformacoesAdicionais();

                if (venda.origemIntegracao)
                {
                    nfe.NFe.infNFe.infAdic.infAdFisco = MineTra.Funcoes.RemoveCaracteresEspeciais(venda.informacaoAdicionalFisco, true);
                    nfe.NFe.infNFe.infAdic.infCpl = MineTra.Funcoes.RemoveCaracteresEspeciais(venda.informacaoComplementar, true);
                }
                else
                {
                    // infCpl starts as null, and in C# appending a string to null gives just that
                    // string, so the text begins without a leading separator.
                    nfe.NFe.infNFe.infAdic.infCpl += $"Operador: {MineTra.Funcoes.RemoveCaracteresEspeciais(venda.nomeOperador, true)}";

                    if (!string.IsNullOrWhiteSpace(venda.nomeVendedor))
                    {
                        nfe.NFe.infNFe.infAdic.infCpl += $", Vendedor: {MineTra.Funcoes.RemoveCaracteresEspeciais(venda.nomeVendedor, true)}";
                    }

                    if (!string.IsNullOrWhiteSpace(venda.observacao))
                    {
                        nfe.NFe.infNFe.infAdic.infCpl += $", Observacao: {venda.observacao}";
                    }

                    if (!string.IsNullOrWhiteSpace(venda.observacaoDavPv))
                    {
                        nfe.NFe.infNFe.infAdic.infCpl += $", {venda.observacaoDavPv}";
                    }

                    if (!string.IsNullOrWhiteSpace(venda.mensagemDav))
                    {
                        nfe.NFe.infNFe.infAdic.infCpl += $", {venda.mensagemDav}";
                    }

                    if (!string.IsNullOrWhiteSpace(venda.mensagemPv))
                    {
                        nfe.NFe.infNFe.infAdic.infCpl += $", {venda.mensagemPv}";
                    }

                    if (!string.IsNullOrWhiteSpace(venda.conteudoObservacaoFisco))
                    {
                        nfe.NFe.infNFe.infAdic.infCpl += $", {venda.conteudoObservacaoFisco}";
                    }

                    // Special-character removal runs once over the whole concatenated text, so
                    // observation and message parts are cleaned here as well.
                    nfe.NFe.infNFe.infAdic.infCpl = MineTra.Funcoes.RemoveCaracteresEspeciais(nfe.NFe.infNFe.infAdic.infCpl, true);
                }

                MineTra.Funcoes.ValidarAtributosString(nfe.NFe.infNFe.infAdic);
            }

            // When sending is enabled, the responsible-technician group is filled with fixed
            // values. The CSRT id and hash are added only when the configured code passes its own
            // validation, and are otherwise cleared.
            if (confServico.codigoSegurancaResponsavelTecnico.realizarEnvio)
            {
                nfe.NFe.infNFe.infRespTec = new InformacoesResponsavelTecnico();

                nfe.NFe.infNFe.infRespTec.CNPJ = "00000000000000";
                nfe.NFe.infNFe.infRespTec.fone = "0000000000";
                nfe.NFe.infNFe.infRespTec.email = "contato@empresa.example";
                nfe.NFe.infNFe.infRespTec.xContato = "Fulano de Tal";

                if (confServico.codigoSegurancaResponsavelTecnico.validarDadosInformados())
                {
                    nfe.NFe.infNFe.infRespTec.idCSRT = confServico.codigoSegurancaResponsavelTecnico.identificador;
                    // The hash input is the configured code immediately followed by the access
                    // key computed above, with no separator.
                    nfe.NFe.infNFe.infRespTec.hashCSRT = GerarHashResponsavelTecnico($"{confServico.codigoSegurancaResponsavelTecnico.codigo}{chaveNota}");
                }
                else
                {
                    nfe.NFe.infNFe.infRespTec.idCSRT = null;
                    nfe.NFe.infNFe.infRespTec.hashCSRT = null;
                }
            }

            // The object is serialized first and then post-processed by FormatarXml.
            var xml = FormatarXml(MineTra.Funcoes.ConverteClassEmXmlString(nfe));

            log.Info($"Xml Venda => {xml}");

            return xml;
        }

        /// <summary>
        /// Adds the QR code and key-lookup URL to an already built document and returns the same
        /// object. It reloads the configuration and sets the sale field, so it does not depend on
        /// GerarXmlVenda having run on this instance. In contingency, nfe must already carry a
        /// signature, because the digest value is read from it.
        /// </summary>
        public enviNFe GerarInformacoesSuplementares(Venda venda, enviNFe nfe)
        {
            this.venda = venda;
            confServico = new ConfiguracaoServicoService().Obter();
            var infNfeSupl = new infNFeSupl();
            var codigoQr = venda.emitidoContingencia
                ? GerarQRCODENFCeContingencia(nfe)
                : GerarQRCODENFCe(nfe);

            // The QR content is wrapped in a CDATA section so its characters aren't escaped as XML
            // text.
            infNfeSupl.qrCode = $"<![CDATA[{codigoQr}]]>";
            infNfeSupl.urlChave = GetUrlSefaz();

            nfe.NFe.infNFeSupl = infNfeSupl;

            return nfe;
        }

        /// <summary>
        /// Applies the subclass formatting to the XML and then deserializes it into an enviNFe
        /// object.
        /// </summary>
        public enviNFe GerarEnviNFe(string xml)
        {
            xml = GetXmlEnvioFormatado(xml);

            return MineTra.Funcoes.ConverteXmlStringEmClass<enviNFe>(xml);
        }

        /// <summary>
        /// Subclass value written to infNFeSupl.urlChave.
        /// </summary>
        protected abstract string GetUrlSefaz();

        /// <summary>
        /// Adds the namespace to a bare NFe tag and turns escaped angle brackets and ampersands
        /// back into characters. It then normalizes whitespace and renames the payment tag.
        /// &amp;amp; is handled last, so a doubly escaped "&amp;amp;lt;" becomes "&amp;lt;" and not
        /// "&lt;".
        /// </summary>
        public string FormatarXml(string xml)
        {
            //TAG's com código
            xml = xml.Replace("<NFe>", "<NFe xmlns=\"http://www.portalfiscal.inf.br/nfe\">");
            xml = xml.Replace("&lt;", "<");
            xml = xml.Replace("&gt;", ">");
            xml = xml.Replace("&amp;", "&");
            xml = MineTra.Funcoes.NormalizarEspacosEmBranco(xml);
            return FormatarTagPagamento(xml);
        }
        
        /// <summary>
        /// Renames every "pagLayout4" to "pag", in tags and in text. It then makes one pass that
        /// turns each run of three spaces into one, so six spaces become two.
        /// </summary>
        public string FormatarTagPagamento(string xml)
        {
            xml = xml.Replace("pagLayout4", "pag");
            return xml.Replace("   ", " ");
        }

        /// <summary>
        /// Reverse of FormatarTagPagamento for the payment tags, with the same single pass over
        /// triple spaces.
        /// </summary>
        public string FormatarTagPagamentoAutorizado(string xml)
        {
            // Renames only the payment element tags, so text that holds "pag" stays as it is.
            xml = xml.Replace("<pag>", "<pagLayout4>").Replace("</pag>", "</pagLayout4>");
            return xml.Replace("   ", " ");
        }

        /// <summary>
        /// Asks each non-cancelled item to compute its approximate tax value. This must run before
        /// the item loop reads valorAproximadoTributos into vTotTrib.
        /// </summary>
        private void CalcularValorAproximadoTributosItens()
        {
            foreach (var venditem in venda.itens)
            {
                if (!venditem.cancelado)
                {
                    venditem.ObterValorAproximadoTributosItem();
                }
            }
        }

        /// <summary>
        /// Builds one det per non-cancelled item in ordem order and fills the ICMS, PIS and COFINS
        /// groups. Non-integration sales accumulate the totals item by item, while integration
        /// sales take them from the sale afterwards. Either way the subclass adjusts the totals,
        /// vNF is set from valorDocumento and the decimals are checked.
        /// </summary>
        private void CarregarDetalhamentoProdutos(Informacoes infNFe)
        {
            infNFe.det = new List<DetalhamentoProduto>();

            infNFe.total = new TotaisNota();
            infNFe.total.ICMSTot = CriarTotaisIcms();
            var contItem = 0;
            var contImpressaoObservacaoAmbienteTeste = 0;

            CalcularValorAproximadoTributosItens();
            
            var itens = venda.itens.OrderBy(x => x.ordem).ToList();
            
            foreach (var vendaItem in itens)
            {
                if (!vendaItem.cancelado)
                {
                    // nItem counts only non-cancelled items. For example, items with ordem 1, 2
                    // and 3, where 2 is cancelled, get nItem 1 and 2.
                    contItem++;

                    var det = new DetalhamentoProduto();
                    det.nItem = contItem;

                    det.prod = new Produto();
                    det.prod.cProd = vendaItem.codigo;
                    det.prod.cEAN = vendaItem.gtin;
                    det.prod.xProd = vendaItem.descricao.Replace("&", " ");

                    // In homologation only the first emitted item's description is replaced. The
                    // counter stops any later item from being replaced.
                    if (contImpressaoObservacaoAmbienteTeste == 0 && confServico.AmbienteHomologacao())
                    {
                        det.prod.xProd = "NOTA FISCAL EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";
                        contImpressaoObservacaoAmbienteTeste++;
                    }

                    det.prod.NCM = vendaItem.ncm;

                    if (!string.IsNullOrWhiteSpace(vendaItem.cest))
                    {
                        det.prod.CEST = vendaItem.cest;
                    }

                    det.prod.CFOP = vendaItem.cfop;
                    det.prod.cBenef = vendaItem.cbenef;
                    det.prod.uCom = vendaItem.unidade;
                    det.prod.qCom = MineTra.Funcoes.FormataDecimal(vendaItem.quantidade, 3, false);
                    det.prod.vUnCom = MineTra.Funcoes.FormataDecimal(vendaItem.valorUnitario);
                    det.prod.vProd = MineTra.Funcoes.FormataDecimal((vendaItem.valorUnitario * vendaItem.quantidade));
                    det.prod.cEANTrib = vendaItem.gtin;
                    det.prod.uTrib = vendaItem.unidade;
                    det.prod.qTrib = MineTra.Funcoes.FormataDecimal(vendaItem.quantidade, 3, false);
                    det.prod.vUnTrib = MineTra.Funcoes.FormataDecimal(vendaItem.valorUnitario);
                    det.prod.vFrete = vendaItem.valorFrete;
                    det.prod.vSeg = vendaItem.valorSeguro;

                    if (vendaItem.PossuiDesconto())
                    {
                        // The discount is the unit discount times the quantity, plus the
                        // promotional and apportioned discounts. It is kept as an en-US string
                        // (dot decimal), so the totals below convert it back.
                        det.prod.vDesc = MineTra.Funcoes.FormataDecimal((vendaItem.valorDesconto * vendaItem.quantidade) + vendaItem.totalDescontoPromocional + vendaItem.totalRateioDesconto)
                            .ToString(CultureInfo.CreateSpecificCulture("en-US"));
                    }

                    if (vendaItem.PossuiAcrescimo())
                    {
                        // Other expenses are computed the same way, from the unit amount times the
                        // quantity plus the apportioned surcharge, and kept as en-US text.
                        det.prod.vOutro = MineTra.Funcoes.FormataDecimal((vendaItem.valorOutrasDespesas * vendaItem.quantidade) + vendaItem.totalRateioAcrescimo)
                            .ToString(CultureInfo.CreateSpecificCulture("en-US"));
                    }
                    det.prod.indTot = 1;

                    var imposto = new TributosProduto();

                    imposto.vTotTrib = vendaItem.valorAproximadoTributos;

                    // The CST is converted to a number, so "00" and "0" both select case 0. A CST
                    // with no case adds no ICMS group, and a non-numeric CST throws. CSTs 103, 300
                    // and 400 share the 102 builder. CSTs 60 and 500 go to the subclass, and its
                    // return value replaces the tax object.
                    switch (Convert.ToInt64(vendaItem.icms.cst))
                    {
                        case 0:
                            imposto.AdicionarIcms00(vendaItem);
                            break;
                        case 20:
                            imposto.AdicionarIcms20(vendaItem);
                            break;
                        case 40:
                            imposto.AdicionarIcms40(vendaItem);
                            break;
                        case 41:
                            imposto.AdicionarIcms41(vendaItem);
                            break;
                        case 60:
                            imposto = AdicionarICMS60(imposto, vendaItem);
                            break;
                        case 90:
                            imposto.AdicionarIcms90(vendaItem);
                            break;
                        case 101:
                            imposto.AdicionarIcms101(vendaItem);
                            break;
                        case 102:
                            imposto.AdicionarIcms102(vendaItem);
                            break;
                        case 103:
                            imposto.AdicionarIcms102(vendaItem);
                            break;
                        case 300:
                            imposto.AdicionarIcms102(vendaItem);
                            break;
                        case 400:
                            imposto.AdicionarIcms102(vendaItem);
                            break;
                        case 500:
                            imposto = AdicionarICMS500(imposto, vendaItem);
                            break;
                        case 900:
                            imposto.AdicionarIcms900(vendaItem);
                            break;
                    }

                    //PIS
                    var cstPis = string.IsNullOrWhiteSpace(vendaItem.pis?.cst) ? -1 : Convert.ToInt32(vendaItem.pis.cst);
                    
                    // A blank PIS CST maps to -1 and adds no group. 1 and 2 use the rate builder,
                    // 3 the quantity builder and 4 to 9 the non-taxed builder. Any other number
                    // falls to the "outros" builder.
                    switch (cstPis)
                    {
                        case 1:
                        case 2:
                            imposto.AdicionarPisAliquota(vendaItem);
                            break;
                        case 3:
                            imposto.AdicionarPisQuantidade(vendaItem);
                            break;
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                            imposto.AdicionarPisNaoTributado(vendaItem);
                            break;
                        case -1: //Sem PIS
                            break;
                        default:
                            imposto.AdicionarPisOutros(vendaItem);
                            break;
                    }

                    //Confins
                    var cstConfins = string.IsNullOrWhiteSpace(vendaItem.cofins?.cst) ? -1 : Convert.ToInt32(vendaItem.cofins.cst);

                    // COFINS follows the same CST mapping as PIS, with its own builders.
                    switch (cstConfins)
                    {
                        case 1:
                        case 2:
                            imposto.AdicionarCofinsAliquota(vendaItem);
                            break;
                        case 3:
                            imposto.AdicionarCofinsQuantidade(vendaItem);
                            break;
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                            imposto.AdicionarCofinsNaoTributado(vendaItem);
                            break;
                        case -1: //Sem COFINS
                            break;
                        default:
                            imposto.AdicionarCofinsOutros(vendaItem);
                            break;
                    }

                    MineTra.Funcoes.ValidarAtributosString(det.prod);
                    // Missing GTINs are written as empty strings after validation, so the cEAN
                    // elements are still serialized.
                    det.prod.cEAN = det.prod.cEAN ?? string.Empty;
                    det.prod.cEANTrib = det.prod.cEANTrib ?? string.Empty;

                    det.imposto = imposto;
                    infNFe.det.Add(det);

                    // Totals are accumulated only for sales that are not from integration.
                    // Integration sales get their totals from the sale after the loop.
                    if (!venda.origemIntegracao)
                    {
                        infNFe.total.ICMSTot.vBC += CalcularBCTotal(vendaItem);
                        infNFe.total.ICMSTot.vICMS += CalcularValorIcms(vendaItem);
                        infNFe.total.ICMSTot.vProd += MineTra.Funcoes.FormataDecimal((vendaItem.valorUnitario * vendaItem.quantidade));
                        infNFe.total.ICMSTot.vICMSDeson += CalcularValorDesonerado(vendaItem);

                        if (!string.IsNullOrWhiteSpace(det.prod.vDesc))
                        {
                            // The en-US text is parsed back under the current culture: for
                            // example, "12.50" becomes "12,50" under a comma-decimal culture and
                            // then 12.50m.
                            infNFe.total.ICMSTot.vDesc += Convert.ToDecimal(det.prod.vDesc.Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                        }

                        // For PIS, CSTs 4 to 9 add zero and -1 adds nothing. Every other CST adds
                        // the item's PIS value, matching the groups chosen above.
                        switch (cstPis)
                        {
                            case 1:
                            case 2:
                                infNFe.total.ICMSTot.vPIS += vendaItem.pis.valor;
                                break;
                            case 3:
                                infNFe.total.ICMSTot.vPIS += vendaItem.pis.valor;
                                break;
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                                infNFe.total.ICMSTot.vPIS += 0.00M;
                                break;
                            case -1: //Sem PIS
                                break;
                            default:
                                infNFe.total.ICMSTot.vPIS += vendaItem.pis.valor;
                                break;
                        }

                        // COFINS totals mirror the PIS rules.
                        switch (cstConfins)
                        {
                            case 1:
                            case 2:
                                infNFe.total.ICMSTot.vCOFINS += vendaItem.cofins.valor;
                                break;
                            case 3:
                                infNFe.total.ICMSTot.vCOFINS += vendaItem.cofins.valor;
                                break;
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                                infNFe.total.ICMSTot.vCOFINS += 0.00M;
                                break;
                            case -1: //Sem COFINS
                                break;
                            default:
                                infNFe.total.ICMSTot.vCOFINS += vendaItem.cofins.valor;
                                break;
                        }

                        if (!string.IsNullOrWhiteSpace(det.prod.vOutro))
                        {
                            infNFe.total.ICMSTot.vOutro += Convert.ToDecimal(det.prod.vOutro.Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                        }

                        infNFe.total.ICMSTot.vTotTrib += imposto.vTotTrib;
                    }
                }
            }

            // Integration-origin sales overwrite the accumulated fields with the sale's own
            // totals.
            if (venda.origemIntegracao)
            {
                infNFe.total.ICMSTot.vBC = venda.baseCalculoICMS;
                infNFe.total.ICMSTot.vICMS = venda.valorICMS;
                infNFe.total.ICMSTot.vProd = venda.valorProdutos;
                infNFe.total.ICMSTot.vICMSDeson = venda.valorDesonerado;
                infNFe.total.ICMSTot.vDesc = venda.valorTotalDesconto;
                infNFe.total.ICMSTot.vPIS = venda.valorTotalPis;
                infNFe.total.ICMSTot.vCOFINS = venda.valorCofins;
                infNFe.total.ICMSTot.vOutro = venda.valorOutros;
                infNFe.total.ICMSTot.vTotTrib = venda.valorAproximadoTributos;
            }
            else
            {
                // Otherwise the sale's document value and approximate tax total are written back
                // onto the caller's sale, and vNF below is derived from valorDocumento.
                venda.valorDocumento = MineTra.Funcoes.FormataDecimal(venda.totalLiquido);
                venda.valorAproximadoTributos = infNFe.total.ICMSTot.vTotTrib;
            }

            // The subclass adjustment runs on both paths, before vNF is assigned and before the
            // decimal check.
            AtualizarGrupoTotaisIcms(infNFe.total.ICMSTot);

            infNFe.total.ICMSTot.vNF = MineTra.Funcoes.FormataDecimal(venda.valorDocumento);

            MineTra.Funcoes.ValidarAtributosDecimal(infNFe.total.ICMSTot, 2);
        }

        /// <summary>
        /// Computes SHA-1 over the ASCII bytes, formats it as hex and parses the hex back into
        /// bytes. The result is the Base64 of the raw 20-byte digest, which is 28 characters. Any
        /// failure surfaces as a plain Exception carrying only the original message.
        /// </summary>
        public static string GerarHashResponsavelTecnico(string valor)
        {
            try
            {
                byte[] data = Encoding.ASCII.GetBytes(valor);
                SHA1CryptoServiceProvider SHA1Hasher = new SHA1CryptoServiceProvider();
                var hashData = SHA1Hasher.ComputeHash(data);
                string textohash = BitConverter.ToString(hashData);
                textohash = textohash.Replace("-", "");

                byte[] bytes = new byte[textohash.Length / 2];

                for (int i = 0; i < bytes.Length; i++)
                {
                    bytes[i] = Convert.ToByte(textohash.Substring(i * 2, 2), 16);
                }

                return Convert.ToBase64String(bytes);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// Subclass builder for the payment groups assigned to infNFe.pag.
        /// </summary>
        protected abstract List<GrupoPagamentoBase> CriarGrupoPagamento();

        /// <summary>
        /// Subclass formatting that GerarEnviNFe applies before deserializing.
        /// </summary>
        public abstract string GetXmlEnvioFormatado(string xml);

        /// <summary>
        /// Subclass hook that adds a payment to a payment list.
        /// </summary>
        protected abstract void AdicionarPagamento(List<GrupoPagamentoBase> listaPagamento, GrupoPagamentoBase pagamento);
        
        /// <summary>
        /// Loads the query URL for the environment, the issuer's UF and the layout version, and
        /// caches it in urlConsulta. It returns the QR URL with the online parameters appended
        /// after "?p=".
        /// </summary>
        private string GerarQRCODENFCe(enviNFe enviNfe)
        {
            urlConsulta = new UrlConsultaService().Obter(confServico.ambiente, enviNfe?.NFe?.infNFe?.emit?.enderEmit?.UF.Trim(), confServico.ObterVersaoLayout());

            var url = GerarUrlQRCODENFCe(enviNfe);

            return $"{urlConsulta.urlQrCode}?p={url}";
        }

        /// <summary>
        /// Same lookup as the online builder, but the appended parameters are built from the
        /// contingency fields.
        /// </summary>
        private string GerarQRCODENFCeContingencia(enviNFe enviNfe)
        {
            urlConsulta = new UrlConsultaService().Obter(confServico.ambiente, enviNfe?.NFe?.infNFe?.emit?.enderEmit?.UF.Trim(), confServico.ObterVersaoLayout());

            var url = GerarUrlQRCODENFCeContigencia(enviNfe);

            return $"{urlConsulta.urlQrCode}?p={url}";
        }

        /// <summary>
        /// Builds key|2|environment|day|total|digest|token and appends a SHA-1 of that text
        /// followed by the CSC. The day has two digits, the total uses dot decimals with 2 places,
        /// and the digest comes from the signature's DigestValue converted to hex. The token is
        /// parsed as an integer, so "000001" becomes "1".
        /// </summary>
        private string GerarUrlQRCODENFCeContigencia(enviNFe enviNfe)
        {
            var chave = enviNfe?.NFe?.infNFe?.Id?.Replace("NFe", string.Empty);
            var diaEmissao = venda.dataHoraEmissao.Day.ToString("00");
            var valorTotal = MineTra.Funcoes.FormatarDecimalEua(enviNfe.NFe.infNFe.total.ICMSTot.vNF, 2);
            var digest = MineTra.Funcoes.ConverteStringParaHexadecimalQrCode(Convert.ToBase64String(enviNfe?.NFe?.Signature?.SignedInfo?.Reference?.DigestValue), true);

            var valores = $"{chave ?? string.Empty}|2|{confServico.ambiente}|{diaEmissao}|{valorTotal}|{digest}|{int.Parse(venda.token)}";

            // The CSC is appended to the hash input without a separator and doesn't appear in the
            // returned parameters.
            var hash = CalcularSHA1($"{valores}{venda.csc}", Encoding.ASCII);

            valores += $"|{hash}";

            return valores;
        }

        /// <summary>
        /// Online form with only four fields, key|2|environment|token, followed by the SHA-1 of
        /// that text plus the CSC.
        /// </summary>
        private string GerarUrlQRCODENFCe(enviNFe enviNfe)
        {
            var chave = enviNfe?.NFe?.infNFe?.Id?.Replace("NFe", string.Empty);

            var valores = $"{chave ?? string.Empty}|2|{confServico.ambiente}|{int.Parse(venda.token)}";

            var hash = CalcularSHA1($"{valores}{venda.csc}", Encoding.ASCII);

            valores += $"|{hash}";

            return valores;
        }

        /// <summary>
        /// Returns the SHA-1 of the text under the given encoding as 40 uppercase hex characters,
        /// with the dashes from BitConverter removed. Failures are rethrown as a plain Exception
        /// with the same message.
        /// </summary>
        public static string CalcularSHA1(string text, Encoding enc)
        {
            try
            {
                byte[] buffer = enc.GetBytes(text);

                SHA1CryptoServiceProvider cryptoTransformSHA1 = new SHA1CryptoServiceProvider();

                return BitConverter.ToString(cryptoTransformSHA1.ComputeHash(buffer)).Replace("-", "");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
