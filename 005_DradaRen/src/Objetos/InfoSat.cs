/*
 * Holds SAT request data: activation code, XML, CFe key, CNPJ, UF and certificate type, plus
 * fields for changing the activation code and for signed CNPJs. The parameterless constructor
 * leaves numeroSessao at 0, while the other one reads it from EmpresaService.
 */
using DradaRen.Persistencia.Servicos;

namespace DradaRen.Objetos
{
    public class InfoSat
    {
        public int numeroSessao { get; set; }
        public string codigoAtivacao { get; set; }
        public string xml { get; set; }
        public string chaveCfe { get; set; }
        public string cnpj { get; set; }
        public int codigoUf { get; set; }
        public int tipoCertificado { get; set; }
        public int tipoCodigoAtivacao { get; set; }
        public string novoCodigo { get; set; }
        public string confirmacaoNovoCodigo { get; set; }
        public string concatenacaoCnpjs { get; set; }
        public string assinaturaCnpjs { get; set; }

        public InfoSat() { }

        public InfoSat(string codigoAtivacao, string xml = "", string chaveCfe = "")
        {
            this.codigoAtivacao = codigoAtivacao;
            this.xml = xml;
            this.chaveCfe = chaveCfe;
            // Each call of this constructor queries EmpresaService for the session number.
            numeroSessao = new EmpresaService().ObterSessao();
        }
    }
}
