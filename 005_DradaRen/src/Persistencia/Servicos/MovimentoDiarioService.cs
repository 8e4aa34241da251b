/*
 * Manages a PDV's daily movement: opening, closing with a reduction, COO counter updates, queries
 * about open movements and sales, and printing the daily summary. Opening and closing each save
 * the movement and then record the matching emission through EmissaoService. Lookups that find
 * nothing signal it with InexistenteException, and several methods turn that exception into a
 * boolean. GerarBackupPostgres runs pg_dump as a child process and throws on a non-zero exit code.
 */
using MineTra;
using MineTra.Excecoes;
using MineTra.Objetos;
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Vos;
using DradaRen.Persistencia.Daos;
using DradaRen.Utils;
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace DradaRen.Persistencia.Servicos
{
    public class MovimentoDiarioService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public MovimentoDiario Obter(int id)
        {
            return new DaoMovimentoDiario().Obter(id);
        }

        public MovimentoDiario ObterMovimentoPdv(int numeroPdv, DateTime dataMovimento, bool carregarAliquotas = false)
        {
            return new DaoMovimentoDiario().Obter(numeroPdv, dataMovimento, carregarAliquotas);
        }

        public decimal ObterTotalCancelamentoFiscal(long movimentoId)
        {
            return new DaoMovimentoDiario().ObterTotalCancelamentoFiscal(movimentoId);
        }

        /// <summary>
        /// Uses the lookup's InexistenteException as the "no sales" signal; any other exception
        /// propagates.
        /// </summary>
        public bool MovimentoDiarioComVendas(int movimentoDiarioId)
        {
            try
            {
                new VendaService().ObterUltimaVendaMovimento(movimentoDiarioId);
                return true;
            }
            catch (Excecoes.InexistenteException)
            {
                return false;
            }
        }

        /// <summary>
        /// True only when the PDV's last movement is open for the current day and has no sales; a
        /// PDV with no movement at all gives false.
        /// </summary>
        public bool MovimentoAtualAbertoSemVendas(int numeroPdv)
        {
            try
            {
                MovimentoDiario movimentoAtual = new MovimentoDiarioService().ObterUltimoMovimentoPdv(numeroPdv);
                return movimentoAtual.ValidarDiaAtualAberto() && !this.MovimentoDiarioComVendas(movimentoAtual.id);
            }
            catch (Excecoes.InexistenteException)
            {
                return false;
            }
        }

        public MovimentoDiario ObterUltimoMovimentoPdv(int numeroPdv, bool movimentoFechado = false, bool carregarAliquotas = false)
        {
            return new DaoMovimentoDiario().ObterUltimo(numeroPdv, movimentoFechado, carregarAliquotas);
        }

        public void Salvar(MovimentoDiario movimentoDiario)
        {
            new DaoMovimentoDiario().Salvar(movimentoDiario);
        }

        public void Excluir(MovimentoDiario movimentoDiario)
        {
            new DaoMovimentoDiario().Excluir(movimentoDiario);
        }

        /// <summary>
        /// The new movement is saved before the opening emission is recorded, so a failing emission
        /// leaves the movement already stored.
        /// </summary>
        public void RealizarAberturaDia(int numeroPdv, Pagamento pagamento)
        {
            MovimentoDiario movimentoDiario = new MovimentoDiario(new PdvService().Obter(numeroPdv));
            Salvar(movimentoDiario);
            new EmissaoService().AberturaDia(numeroPdv, pagamento);
        }

        /// <summary>
        /// Open sales are concluded and the PDV is reloaded with its CRZ counter before
        /// AtualizarDadosFechamento runs. The ICMS and cancelled-sale totals are queried next, then
        /// the movement is saved and a REDUCAO emission is recorded.
        /// </summary>
        public void RealizarFechamentoDia(MovimentoDiario movimentoDiario)
        {
            //Atualiza o status das vendas que se encontram abertas
            new VendaService().ConcluirVendasAbertas(movimentoDiario.id);
            //Busca o último coo do pdv para atualizar o coo do movimento diario
            movimentoDiario.pdv = new PdvService().ObterComContadorAtualizado(movimentoDiario.pdv.id, TContador.CRZ);
            //Atualiza os contadores do movimento
            movimentoDiario.AtualizarDadosFechamento();
            //Atualiza os totais de icms
            movimentoDiario.icms = new DaoMovimentoDiario().ObterTotaisIcms(movimentoDiario.id);

            movimentoDiario.TotalVendaCancelado = new VendaService().ObterTotalVendasCancelados(movimentoDiario.pdv, movimentoDiario.dataAbertura);

            Salvar(movimentoDiario);
            new EmissaoService().EmitirReducao(movimentoDiario);
        }

        public Retorno ImprimirResumoDiario(Pdv pdv, DateTime dataMovimento, TSolucao tipoSolucao)
        {
            try
            {
                // Aliquotas are loaded with the movement because the reduction report is built
                // from it.
                MovimentoDiario movimentoBsucado = this.ObterMovimentoPdv(pdv.id, dataMovimento.Date, true);
                return FuncoesImpressao.EmitirRelatorioReducaoZ(new ImpressaoVO(pdv.impressora,
                                                                                movimentoBsucado,
                                                                                new DetalhamentoVO(new EmpresaService().Obter()))
                { numeroPdv = pdv.id, detalhamento = { tipoSolucao = tipoSolucao } });
            }
            catch (ValidacaoException ex)
            {
                // Validation errors keep their own code in the result, and any other exception
                // becomes code 126 with its message, so this method does not throw.
                return new Retorno(ex);
            }
            catch (Exception ex)
            {
                return new Retorno(126, string.Empty, ex.Message);
            }
        }

        /// <summary>
        /// The final COO always takes the PDV's current value, while the initial COO is set only
        /// while it is still 0. With coo 57 both become 57, and a later call with coo 80 leaves
        /// 57/80. Any error is logged and swallowed.
        /// </summary>
        public void AtualizarCooFiscal(MovimentoDiario movimentoDiario)
        {
            try
            {
                Pdv pdv = new PdvService().Obter(movimentoDiario.pdv.id);
                movimentoDiario.contadores.cooFiscalFinal = pdv.coo;
                if (movimentoDiario.contadores.cooFiscalInicial.Equals(0))
                {
                    movimentoDiario.contadores.cooFiscalInicial = pdv.coo;
                }
                this.Salvar(movimentoDiario);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
        }

        public List<MovimentoDiario> Filtrar(string campo, object valor, bool valorExato = false)
        {
            return new DaoMovimentoDiario().Filtrar(campo, valor, valorExato);
        }

        public static void GerarBackupPostgres(string usuario, 
                                               string senha, 
                                               string diretorioBackup, 
                                               string ip, 
                                               string porta)
        {
            // The PostgreSQL install directory must be found, because pg_dump.exe is run from its
            // bin folder.
            string diretorio = MineTra.Funcoes.ObterDiretorioAplicativo("PostgreSQL", false);
            if (string.IsNullOrWhiteSpace(diretorio))
            {
                throw new ValidacaoException("Diretório do Postgres não encontrado!");
            }

            if (string.IsNullOrWhiteSpace(diretorioBackup))
            {
                diretorioBackup = "C:\\OPaf\\SelneVex\\Backup";
            }
            MineTra.Funcoes.CriarDiretorio(diretorioBackup);
            // The name starts with a backslash so it joins to a directory given without a trailing
            // one. It carries the application version and the time to the minute, so two backups
            // in the same minute get the same name.
            string nomeBackup = $"\\SelneVex_v_{Utils.Funcoes.ObterVersaoAplicativo()}_{DateTime.Now.ToString("yyyy.MM.dd-HH.mm")}.backup";
            string path = $"{diretorioBackup}{nomeBackup}";

            // The pg_dump flags set verbose output, large objects, compression level 3, custom
            // format (-Fc), the output file, host, user and port, with the database name last.
            // Each value goes through ProtegerArgumento.
            var parametro = $"-bv -Z3 -f {ProtegerArgumento(path)} -Fc -h {ProtegerArgumento(ip)} -U {ProtegerArgumento(usuario)} -p {ProtegerArgumento(porta)} BDEvleVia";

            Process processo = new Process();
            // pg_dump reads the password from PGPASSWORD; it is set on the current process so the
            // started child inherits it.
            Environment.SetEnvironmentVariable("PGPASSWORD", senha);
            processo.StartInfo.FileName = $"{diretorio}\\bin\\pg_dump.exe";
            processo.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            processo.StartInfo.Arguments = parametro;
            processo.Start();
            // Blocks until pg_dump ends; a non-zero exit code means the dump failed and throws.
            processo.WaitForExit();
            // ExitCode must be read before Close, which frees the process handle and makes
            // ExitCode unavailable afterwards.
            int codigoSaida = processo.ExitCode;
            processo.Close();
            if (codigoSaida != 0)
            {
                throw new ValidacaoException($"Falha ao gerar o backup do Postgres (código {codigoSaida})!");
            }
        }

        /// <summary>
        /// Turns null into empty, removes embedded double quotes and strips trailing backslashes
        /// before quoting, so a value cannot end the quoted argument early or escape its closing
        /// quote. For example, C:\Backup\ becomes "C:\Backup" and null becomes "".
        /// </summary>
        private static string ProtegerArgumento(string valor)
        {
            string texto = (valor ?? string.Empty).Replace("\"", string.Empty).TrimEnd('\\');
            return $"\"{texto}\"";
        }
    }
}
