/*
 * Maps the company record to and from numbered rows of the parameter table, one row per field.
 * Obter reads each id in turn, and since nothing catches InexistenteException, it throws if any id
 * is missing. Salvar upserts each field through DaoParametro. The city is kept as three separate
 * parameters (IBGE code, name and state) and is not looked up in the city table.
 */
using Configurador.BD.Daos;
using Configurador.Classes;
using Configurador.Utils;

namespace Configurador.BD.Servicos
{
    public class EmpresaService
    {
        public Empresa Obter()
        {
            Empresa empresa = new Empresa();
            DaoParametro dao = new DaoParametro();

            // Every read is a separate open, query and close on the shared connection, so this
            // method makes nineteen round trips.
            empresa.cnpj = dao.Obter(Constantes.PAR_CNPJ).valor;
            empresa.razaoSocial = dao.Obter(Constantes.PAR_RAZAO_SOCIAL).valor;
            empresa.nomeFantasia = dao.Obter(Constantes.PAR_NOME_FANTASIA).valor;
            empresa.inscricaoEstadual = dao.Obter(Constantes.PAR_INSCRICAO_ESTADUAL).valor;
            empresa.inscricaoMunicipal = dao.Obter(Constantes.PAR_INSCRICAO_MUNICIPAL).valor;
            empresa.inscricaoEstadualSubstituto = dao.Obter(Constantes.PAR_IE_SUBSTITUTO_TRIBUTARIO).valor;
            empresa.endereco = dao.Obter(Constantes.PAR_LOGRADOURO).valor;
            empresa.numero = dao.Obter(Constantes.PAR_NUMERO_EMPRESA).valor;
            empresa.bairro = dao.Obter(Constantes.PAR_BAIRRO).valor;
            empresa.complemento = dao.Obter(Constantes.PAR_COMPLEMENTO_ENDERECO).valor;
            empresa.cep = dao.Obter(Constantes.PAR_CEP).valor;
            // cidade is already created by the Empresa constructor, so its fields can be assigned
            // directly. Text that is not a number, such as "", yields 0 through GetValorInteiro.
            empresa.cidade.codigoIbge = dao.Obter(Constantes.PAR_CODIGO_IBGE_MUNICIPIO).GetValorInteiro(0);
            empresa.cidade.nome = dao.Obter(Constantes.PAR_NOME_MUNICIPIO).valor;
            empresa.cidade.uf = dao.Obter(Constantes.PAR_UF).valor;
            empresa.telefone = dao.Obter(Constantes.PAR_TELEFONE_CONTATO).valor;
            empresa.email = dao.Obter(Constantes.PAR_EMAIL_CONTATO).valor;
            empresa.cnae = dao.Obter(Constantes.PAR_CNAE).valor;
            empresa.inscricaoSuframa = dao.Obter(Constantes.PAR_INSCRICAO_SUFRAMA).valor;
            // Uses the same fallback, so a stored "abc" gives regime 0.
            empresa.codigoRegimeTributario = dao.Obter(Constantes.PAR_REGIME_TRIBUTARIO).GetValorInteiro(0);

            return empresa;
        }

        public void Salvar(Empresa empresa)
        {
            DaoParametro dao = new DaoParametro();
            // Each Salvar call runs a lookup and then a write, so the connection is opened twice
            // per field.
            dao.Salvar(new Parametro(Constantes.PAR_CNPJ, empresa.cnpj));
            dao.Salvar(new Parametro(Constantes.PAR_RAZAO_SOCIAL, empresa.razaoSocial));
            dao.Salvar(new Parametro(Constantes.PAR_NOME_FANTASIA, empresa.nomeFantasia));
            dao.Salvar(new Parametro(Constantes.PAR_INSCRICAO_ESTADUAL, empresa.inscricaoEstadual));
            dao.Salvar(new Parametro(Constantes.PAR_IE_SUBSTITUTO_TRIBUTARIO, empresa.inscricaoEstadualSubstituto));
            dao.Salvar(new Parametro(Constantes.PAR_INSCRICAO_MUNICIPAL, empresa.inscricaoMunicipal));
            dao.Salvar(new Parametro(Constantes.PAR_LOGRADOURO, empresa.endereco));
            dao.Salvar(new Parametro(Constantes.PAR_NUMERO_EMPRESA, empresa.numero));
            dao.Salvar(new Parametro(Constantes.PAR_COMPLEMENTO_ENDERECO, empresa.complemento));
            dao.Salvar(new Parametro(Constantes.PAR_BAIRRO, empresa.bairro));
            dao.Salvar(new Parametro(Constantes.PAR_TELEFONE_CONTATO, empresa.telefone));
            dao.Salvar(new Parametro(Constantes.PAR_EMAIL_CONTATO, empresa.email));
            dao.Salvar(new Parametro(Constantes.PAR_CEP, empresa.cep));
            // codigoIbge is written as decimal text, so 1234567 becomes "1234567", which
            // GetValorInteiro parses back in Obter.
            dao.Salvar(new Parametro(Constantes.PAR_CODIGO_IBGE_MUNICIPIO, empresa.cidade?.codigoIbge.ToString()));
            dao.Salvar(new Parametro(Constantes.PAR_NOME_MUNICIPIO, empresa.cidade?.nome));
            dao.Salvar(new Parametro(Constantes.PAR_UF, empresa.cidade?.uf));
            dao.Salvar(new Parametro(Constantes.PAR_CNAE, empresa.cnae));
            dao.Salvar(new Parametro(Constantes.PAR_INSCRICAO_SUFRAMA, empresa.inscricaoSuframa));
            // Fields are saved in a different order from the one Obter reads them in. This has no
            // effect, because each id is written independently.
            dao.Salvar(new Parametro(Constantes.PAR_REGIME_TRIBUTARIO, empresa.codigoRegimeTributario.ToString()));
        }
    }
}
