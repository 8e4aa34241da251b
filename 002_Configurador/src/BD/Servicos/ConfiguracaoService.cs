/*
 * Builds a Configuracao from numbered parameters in the database plus values from the OPaf.ini
 * file, and writes it back the same way. Flags are stored as FLAG_SIM or FLAG_NAO and price tables
 * as a semicolon-separated list. The license service address, the port and the skin live in the
 * ini file. Each parameter read or write opens and closes the shared connection on its own.
 */
using System;
using Configurador.BD.Daos;
using Configurador.Classes;
using Configurador.Utils;
using System.Collections.Generic;

namespace Configurador.BD.Servicos
{
    public class ConfiguracaoService
    {
        public Configuracao Obter()
        {
            Configuracao configuracao = new Configuracao();
            DaoParametro dao = new DaoParametro();

            // A missing id makes Obter throw InexistenteException, and nothing here catches it, so
            // every parameter read in this method must exist. A flag is true only when the stored
            // value equals FLAG_SIM exactly; "s" or an empty value reads as false.
            configuracao.utilizaDescontoItem = dao.Obter(Constantes.PAR_UTILIZA_DESCONTO_NO_ITEM).GetValorBooleano(Constantes.FLAG_SIM);
            configuracao.utilizaDescontoPercentual = dao.Obter(Constantes.PAR_UTILIZA_DESCONTO_PERCENTUAL).GetValorBooleano(Constantes.FLAG_SIM);
            configuracao.obrigatorioUsoReferenciaVinculada = dao.Obter(Constantes.PAR_OBRIGATORIO_REFERENCIA_VINCULADA).GetValorBooleano(Constantes.FLAG_SIM);
            configuracao.gravarLog = dao.Obter(Constantes.PAR_UTILIZAR_LOG_NFE).GetValorBooleano(Constantes.FLAG_SIM);
            configuracao.requerPermissaoUsoNfe = dao.Obter(Constantes.PAR_EXIGE_PERMISSAO_NFE).GetValorBooleano(Constantes.FLAG_SIM);
            configuracao.requerPermissaoUsoGestao = dao.Obter(Constantes.PAR_EXIGE_PERMISSAO_OGESTAO).GetValorBooleano(Constantes.FLAG_SIM);
            configuracao.requerPermissaoParametrizarNfe = dao.Obter(Constantes.PAR_EXIGE_PERMISSAO_PARAMETROS_NFE).GetValorBooleano(Constantes.FLAG_SIM);
            // These labels keep the raw stored text, which is empty when the column holds no
            // bytes.
            configuracao.produtoLabelCodigo = dao.Obter(Constantes.PAR_LABEL_CODIGO_PRODUTO).valor;
            configuracao.produtoLabelComplemento1 = dao.Obter(Constantes.PAR_LABEL_COMPLEMENTO1).valor;
            configuracao.produtoLabelComplemento2 = dao.Obter(Constantes.PAR_LABEL_COMPLEMENTO2).valor;
            configuracao.produtoLabelComplemento3 = dao.Obter(Constantes.PAR_LABEL_COMPLEMENTO3).valor;

            configuracao.tabelasPreco = ObterTabelasPreco();

            //WebService licencas
            Ini ini = new Ini($"{Funcoes.ObterDiretorioOPaf()}OPaf.ini");
            configuracao.servicoLicencaIp = ini.GetValor("LICENCA", "IP_WEB_SERVICE", "licencas.example");
            configuracao.servicoLicencaPorta = ini.GetValorInteiro("LICENCA", "PORTA_WEB_SERVICE", 8083);
            //SKIN
            int codSkin = ini.GetValorInteiro("SKIN", "TEMA_CORES", 1);
            configuracao.skin = ObjectFactory.GetSkin(codSkin);

            return configuracao;
        }

        /// <summary>
        /// Any failure, including a missing parameter 50 or 51, yields an empty list instead of an
        /// exception. For example, "Varejo;Atacado;" with default "Atacado" gives two tables, with
        /// only Atacado marked padrao; the trailing empty entry is dropped.
        /// </summary>
        private List<TabelaPreco> ObterTabelasPreco()
        {
            try
            {
                DaoParametro dao = new DaoParametro();
                string tabelaPadrao = dao.Obter(Constantes.PAR_TABELA_PRECO_PADRAO).valor;
                string tabelasStr = dao.Obter(Constantes.PAR_TABELAS_PRECO).valor;

                List<TabelaPreco> tabelas = new List<TabelaPreco>();

                foreach (string tabela in tabelasStr.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // The default table is matched by exact, case-sensitive text.
                    tabelas.Add(new TabelaPreco(tabela.Equals(tabelaPadrao), tabela));
                }
                return tabelas;
            }
            catch (Exception)
            {
                return new List<TabelaPreco>();
            }
        }

        public void Salvar(Configuracao configuracao)
        {
            DaoParametro dao = new DaoParametro();
            // Booleans are written back as FLAG_SIM or FLAG_NAO, which Obter reads with
            // GetValorBooleano(FLAG_SIM). Each dao.Salvar first looks up the id, so a missing row
            // is inserted rather than updated.
            dao.Salvar(new Parametro(Constantes.PAR_UTILIZA_DESCONTO_NO_ITEM, configuracao.utilizaDescontoItem ? Constantes.FLAG_SIM : Constantes.FLAG_NAO));
            dao.Salvar(new Parametro(Constantes.PAR_UTILIZA_DESCONTO_PERCENTUAL, configuracao.utilizaDescontoPercentual ? Constantes.FLAG_SIM : Constantes.FLAG_NAO));
            dao.Salvar(new Parametro(Constantes.PAR_OBRIGATORIO_REFERENCIA_VINCULADA, configuracao.obrigatorioUsoReferenciaVinculada ? Constantes.FLAG_SIM : Constantes.FLAG_NAO));
            dao.Salvar(new Parametro(Constantes.PAR_UTILIZAR_LOG_NFE, configuracao.gravarLog ? Constantes.FLAG_SIM : Constantes.FLAG_NAO));
            dao.Salvar(new Parametro(Constantes.PAR_EXIGE_PERMISSAO_NFE, configuracao.requerPermissaoUsoNfe ? Constantes.FLAG_SIM : Constantes.FLAG_NAO));
            dao.Salvar(new Parametro(Constantes.PAR_EXIGE_PERMISSAO_OGESTAO, configuracao.requerPermissaoUsoGestao ? Constantes.FLAG_SIM : Constantes.FLAG_NAO));
            dao.Salvar(new Parametro(Constantes.PAR_EXIGE_PERMISSAO_PARAMETROS_NFE, configuracao.requerPermissaoParametrizarNfe ? Constantes.FLAG_SIM : Constantes.FLAG_NAO));
            dao.Salvar(new Parametro(Constantes.PAR_LABEL_CODIGO_PRODUTO, configuracao.produtoLabelCodigo));
            dao.Salvar(new Parametro(Constantes.PAR_LABEL_COMPLEMENTO1, configuracao.produtoLabelComplemento1));
            dao.Salvar(new Parametro(Constantes.PAR_LABEL_COMPLEMENTO2, configuracao.produtoLabelComplemento2));
            dao.Salvar(new Parametro(Constantes.PAR_LABEL_COMPLEMENTO3, configuracao.produtoLabelComplemento3));

            // string.Join calls TabelaPreco.ToString, which returns descricao, so the list is
            // saved as text such as "Varejo;Atacado". Parameter 51, the default table, is not
            // written here.
            dao.Salvar(new Parametro(Constantes.PAR_TABELAS_PRECO, string.Join(";", configuracao.tabelasPreco)));

            //WebService licenças
            try
            {
                // The ini writes sit inside their own try, so any failure there is dropped after
                // the database parameters have already been saved.
                Ini manager = new Ini($"{Funcoes.ObterDiretorioOPaf()}OPaf.ini");
                manager.WriteString("SKIN", "TEMA_CORES", configuracao.skin.codigo.ToString(), true);
                manager.WriteString("LICENCA", "IP_WEB_SERVICE", configuracao.servicoLicencaIp, true);
                manager.WriteString("LICENCA", "PORTA_WEB_SERVICE", configuracao.servicoLicencaPorta.ToString(), false);
                manager.Salvar();
            }
            catch (Exception)
            {

            }
        }
    }
}
