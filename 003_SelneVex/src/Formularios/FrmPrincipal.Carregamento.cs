using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using MetroFramework.Forms;
using MineTra;
using MineTra.Excecoes;
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos.Enums;
using DradaRen.Persistencia.Servicos;
using Pdv = DradaRen.Objetos.Pdv;

namespace SelneVex.Formularios
{
    /// <summary>
    /// Carga das abas e combos chamada na inicialização (FrmPrincipal_Load / CarregarDados).
    /// </summary>
    public partial class FrmPrincipal : MetroForm
    {
        private void CarregarConcentrador()
        {
            try
            {
                txbEmpresaPdvConcentrador.Text = new ParametroService().ObterValor(Constantes.PARAMETRO_NUMERO_PDV_CONCENTRADOR);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                txbEmpresaPdvConcentrador.Clear();
            }
        }

        private void CarregarComboImpressoraFabricante()
        {
            CarregarCombo(Utils.Funcoes.GetImpressorasDLL(), cbxImpressoraFabricante);
            SelecionarPrimeiroElemento(cbxImpressoraFabricante);
        }

        private void CarregarComboImpressoraModelo()
        {
            CarregarCombo(Enum.GetValues(typeof(TModeloImpressora)).Cast<TModeloImpressora>().ToList(), cbxImpressoraModelo);
            SelecionarPrimeiroElemento(cbxImpressoraModelo);
        }

        /// <summary>
        /// Lista os modelos do fabricante (membros de TModeloSat com o nome do fabricante como prefixo)
        /// e o modelo genérico, pela descrição, que é o texto gravado em equipamento.modelo.
        /// </summary>
        private void CarregarComboModeloSat(TSat fabricante)
        {
            List<string> modelos = Enum.GetValues(typeof(TModeloSat)).Cast<TModeloSat>()
                .Where(modelo => modelo.ToString().StartsWith(fabricante + "_") || TModeloSat.GENERICO.Equals(modelo))
                .Select(modelo => MineTra.Funcoes.GetDescricaoEnum(modelo))
                .Distinct()
                .ToList();
            CarregarCombo(modelos, cbxEquipamentoModelo);
        }

        /// <summary>
        /// Também é a prova de conexão: sem empresa cadastrada a conexão vale e a aba fica em branco;
        /// qualquer outra falha marca o banco como desconectado.
        /// </summary>
        private void CarregarAbaEmpresa()
        {
            conectadoBanco = true;
            try
            {
                empresa = new EmpresaService().Obter();
            }
            catch (InexistenteException)
            {
                empresa = new Empresa();
            }
            catch (Exception ex)
            {
                conectadoBanco = false;
                empresa = new Empresa();
                Utils.Funcoes.ExibirMensagem(this, $"Não foi possivel obter dados da empresa. {ex.Message}", MessageBoxIcon.Information);
            }

            txbEmpresaId.Text = empresa.id > 0 ? empresa.id.ToString() : string.Empty;
            txbCNPJ.Text = empresa.cnpj;
            txbRazaoSocial.Text = empresa.razaoSocial;
            txbNomeFantasia.Text = empresa.nomeFantasia;
            txbIncricaoEstadual.Text = empresa.inscricaoEstadual;
            txbInscricaoMunicipal.Text = empresa.inscricaoMunicipal;
            txbEndereco.Text = empresa.endereco;
            txbNumeroEndereco.Text = empresa.numero;
            txbComplemento.Text = empresa.complemento;
            txbBairro.Text = empresa.bairro;
            txbTelefone.Text = empresa.telefone;
            txbCep.Text = empresa.cep;
            txbCodigoMunicipio.Text = empresa.cidade != null ? empresa.cidade.codigoIbge.ToString() : string.Empty;
            txbCidade.Text = empresa.cidade?.nome;
            txbUF.Text = empresa.cidade?.uf;
            txbDiretorio.Text = empresa.diretorioXml;
            txbEmpresaChaveAcessoValidador.Text = empresa.chaveAcessoValidador;
            chkUtilizaTruncamento.Checked = empresa.realizaTruncamento;
            chkUtilizaDescontoIss.Checked = empresa.utilizaDescontoIss;
            // O CRT é gravado como o índice do combo (SalvarEmpresa).
            cbxCRT.SelectedIndex = empresa.codigoRegimeTributario < cbxCRT.Items.Count ? empresa.codigoRegimeTributario : 0;
        }

        private void LimparImpressora()
        {
            txbImpressoraId.Clear();
            txbImpressoraIp.Clear();
            txbImpressoraPorta.Clear();
            txbImpressoraPortaServico.Clear();
            txbImpressoraNumeroColunas.Clear();
            txbImpressoraDiretorioPDF.Clear();
            chkImpressaoA4.Checked = false;
            chkImpressaoPDF.Checked = false;
            chkImpressaoSpool.Checked = false;
            chkAvancarPapel.Checked = false;
            SelecionarPrimeiroElemento(cbxImpressoraFabricante);
            SelecionarPrimeiroElemento(cbxImpressoraModelo);
        }

        /// <summary>
        /// O combo de impressora do PDV começa por "Nenhuma", o índice 0 que LimparPdv e
        /// SelecionarPdvImpressora usam para o PDV sem impressora.
        /// </summary>
        private void CarregarAbaImpressora()
        {
            LimparImpressora();
            List<Impressora> impressoras = new List<Impressora>();
            if (conectadoBanco)
            {
                try
                {
                    impressoras = new ImpressoraService().Listar();
                }
                catch (Exception ex)
                {
                    Utils.Funcoes.ExibirMensagem(this, $"Não foi possivel obter as impressoras. {ex.Message}", MessageBoxIcon.Information);
                }
            }
            // Volta ao primeiro item: no Mono a grade quebra se a posição antiga passa do fim da lista nova.
            impressoraxBindingSource.Position = 0;
            impressoraxBindingSource.DataSource = impressoras;
            CarregarCombo(impressoras, cbxPdvImpressora, "Nenhuma", true);
        }

        private void CarregarAbaSerieDocumento()
        {
            txbSerieNFCeId.Clear();
            txbSerieNFCe.Clear();
            txbNumeroNota.Clear();
            cbxSerieModeloDocumento.SelectedIndex = 0;
            List<SerieDocumento> series = new List<SerieDocumento>();
            if (conectadoBanco)
            {
                try
                {
                    series = new SerieDocumentoService().Listar();
                }
                catch (Exception ex)
                {
                    Utils.Funcoes.ExibirMensagem(this, $"Não foi possivel obter as séries. {ex.Message}", MessageBoxIcon.Information);
                }
            }
            // Volta ao primeiro item: no Mono a grade quebra se a posição antiga passa do fim da lista nova.
            seriedDocumentoBindingSource.Position = 0;
            seriedDocumentoBindingSource.DataSource = series;
        }

        /// <summary>
        /// Diretório, e-mail e e-mail cópia do contabilista vêm dos parâmetros 2, 3 e 12; o período
        /// do relatório começa no dia de hoje.
        /// </summary>
        private void CarregarAbaContabilista()
        {
            dtpContabilistaDataInicial.Value = DateTime.Now.Date;
            dtpContabilistaDataFinal.Value = DateTime.Now.Date;
            try
            {
                ParametroService parametroService = new ParametroService();
                txbContabilistaDiretorio.Text = parametroService.ObterValor(Constantes.PARAMETRO_DIRETORIO_CONTABILISTA);
                txbContabilistaEmail.Text = parametroService.ObterValor(Constantes.PARAMETRO_EMAIL_CONTABILISTA);
                txtEmailCopia.Text = parametroService.ObterValor(Constantes.PARAMETRO_EMAIL_COPIA);
            }
            catch (Exception ex)
            {
                Utils.Funcoes.ExibirMensagem(this, $"Não foi possivel obter os dados do contabilista. {ex.Message}", MessageBoxIcon.Information);
            }
        }

        private void CarregarAbaUsuario()
        {
            txbUsuarioId.Clear();
            txbUsuarioLogin.Clear();
            txbUsuarioSenha.Clear();
            List<Usuario> usuarios = new List<Usuario>();
            if (conectadoBanco && modoConfiguracoes)
            {
                try
                {
                    usuarios = new UsuarioService().Listar();
                }
                catch (Exception ex)
                {
                    Utils.Funcoes.ExibirMensagem(this, $"Não foi possivel obter os usuários. {ex.Message}", MessageBoxIcon.Information);
                }
            }
            // Volta ao primeiro item: no Mono a grade quebra se a posição antiga passa do fim da lista nova.
            usuarioBindingSource.Position = 0;
            usuarioBindingSource.DataSource = usuarios;
        }

        /// <summary>
        /// Consulta as vendas do período, PDV ("Todos" = nenhum) e status escolhidos e mostra os totais
        /// por status. A mensagem de nenhuma venda encontrada só aparece quando pedida (botão consultar).
        /// </summary>
        private void ConsultarVendas(bool exibirMensagem)
        {
            try
            {
                Pdv pdv = cbxConsultaVendaPdv.SelectedItem as Pdv;
                DateTime dataInicial = dtpVendaDataInicial.Value;
                DateTime dataFinal = dtpVendaDataFinal.Value;
                VendaService vendaService = new VendaService();
                List<Venda> vendas = vendaService.Listar(dataInicial, dataFinal, pdv, cbxConsultaVendaStatus.Text);
                // Volta ao primeiro item: no Mono a grade quebra se a posição antiga passa do fim da lista nova.
                vendaBindingSource.Position = 0;
                vendaBindingSource.DataSource = vendas;

                DradaRen.Objetos.Vos.TotaisVendaVO totais = vendaService.ObterTotais(dataInicial, dataFinal, pdv);
                ExibirTotalStatus(totais.autorizado, lblAutorizadoQuant, lblAutorizadoTotal);
                ExibirTotalStatus(totais.cancelado, lblCanceladoQuant, lblCanceladoTotal);
                ExibirTotalStatus(totais.contingencia, lblContingenciaQuant, lblContingenciaTotal);
                ExibirTotalStatus(totais.inutilizado, lblInutilizadoQuant, lblInutilizadoTotal);
                ExibirTotalStatus(totais.rejeitado, lblRejeitadoQuant, lblRejeitadoTotal);
                ExibirTotalStatus(totais.semStatus, lblSemStatusQuant, lblSemStatusTotal);

                if (exibirMensagem && vendas.Count == 0)
                {
                    Utils.Funcoes.ExibirMensagem(this, "Nenhuma venda encontrada para o filtro informado.", MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Utils.Funcoes.ExibirMensagem(this, $"Não foi possivel consultar as vendas. {ex.Message}", MessageBoxIcon.Information);
            }
        }

        private void ExibirTotalStatus(DradaRen.Objetos.Vos.TotaisStatusVendaVO total, Label quantidade, Label valor)
        {
            quantidade.Text = total.quantidade.ToString();
            valor.Text = total.valor.ToString("N2");
        }

        private void ConfigurarAbaAdquirente(bool ativar)
        {
            if (ativar)
            {
                tbcManager.TabPages.Add(tpgAdquirente);
                CarregarAbaAdquirente();
            }
        }

        private void CarregarAbaAdquirente()
        {
            txbAdquirenteId.Clear();
            txbAdquirenteNome.Clear();
            txbAdquirenteCodigoCredenciadora.Clear();
            txbAdquirenteCodigoEstabelecimento.Clear();
            txbAdquirenteChaveRequisicao.Clear();
            List<Adquirente> adquirentes = new List<Adquirente>();
            try
            {
                adquirentes = new AdquirenteService().Listar();
            }
            catch (Exception ex)
            {
                Utils.Funcoes.ExibirMensagem(this, $"Não foi possivel obter os adquirentes. {ex.Message}", MessageBoxIcon.Information);
            }
            adquirenteBindingSource.DataSource = adquirentes;
        }

        private void ConfigurarAbaPos(bool ativar)
        {
            if (ativar)
            {
                tbcManager.TabPages.Add(tpgCadastroPos);
                CarregarAbaPos();
            }
        }

        /// <summary>
        /// Os P.O.S. também alimentam o combo de P.O.S. padrão das formas de pagamento.
        /// </summary>
        private void CarregarAbaPos()
        {
            txbPosCodigo.Clear();
            txbPosDescricao.Clear();
            txbPosSerial.Clear();
            List<Pos> listaPos = new List<Pos>();
            try
            {
                listaPos = new PosService().Listar();
                CarregarCombo(new AdquirenteService().Listar(), cbxPosAdquirente);
            }
            catch (Exception ex)
            {
                Utils.Funcoes.ExibirMensagem(this, $"Não foi possivel obter os P.O.S. {ex.Message}", MessageBoxIcon.Information);
            }
            posBindingSource.DataSource = listaPos;
            cbxPosAdquirente.SelectedIndex = -1;
            CarregarCombo(listaPos, cbxFormaPosPadrao);
        }

        private void ConfigurarAbaConfirmacaoPagamento(bool ativar)
        {
            if (ativar)
            {
                tbcManager.TabPages.Add(tpgConfirmacaoPagamento);
                dtpConfPagamentoDataInicial.Value = DateTime.Now.Date;
                dtpConfPagamentoDataFinal.Value = DateTime.Now.Date;
                ConfPagamentoVendasbindingSource.DataSource = new List<Venda>();
            }
        }

        private void ValidarExistenciaArquivoConfiguracao(string caminhoArquivo)
        {
            if (!File.Exists(caminhoArquivo))
            {
                throw new ValidacaoException($"Arquivo de configuração {caminhoArquivo} não encontrado!");
            }
        }

        /// <summary>
        /// Grava o valor no elemento; o elemento que o arquivo ainda não tem é criado.
        /// </summary>
        private void AtualizarElemento(XElement xml, string nome, string valor)
        {
            XElement elemento = xml.Element(nome);
            if (elemento == null)
            {
                xml.Add(new XElement(nome, valor));
                return;
            }
            elemento.Value = valor;
        }
    }
}
