/*
 * Stores an activated license as parameter rows. These hold the encrypted license text, plus the
 * serial number and layout version from the Licenca, fixed counters of 1, the NF-e convention
 * code, module flags, and the expiry date, which is formatted as day/month/year and encrypted
 * before saving.
 */
using Configurador.BD.Daos;
using Configurador.Classes;
using Configurador.Utils;

namespace Configurador.BD.Servicos
{
    public class LicencaService
    {
        public void Salvar(Licenca licenca, string dadosCriptografados)
        {
            DaoParametro dao = new DaoParametro();
            
            dao.Salvar(new Parametro(Constantes.PAR_LICENCA_CRIPTOGRAFADA, dadosCriptografados));
            dao.Salvar(new Parametro(Constantes.PAR_ECF_NUMERO_SERIE, licenca.numeroSerie));
            // These use the int constructor of Parametro, so 1 is stored as the text "1".
            dao.Salvar(new Parametro(Constantes.PAR_NUMERO_SENQUENCIAL_ECF, 1));
            dao.Salvar(new Parametro(Constantes.PAR_NUMERO_CONCENTRADOR, 1));
            dao.Salvar(new Parametro(Constantes.PAR_VERSAO_LAYOUT, licenca.versaoLayout));
            dao.Salvar(new Parametro(Constantes.PAR_UTILIZA_DAV, Constantes.FLAG_NAO));
            dao.Salvar(new Parametro(Constantes.PAR_UTILIZA_PRE_VENDA, Constantes.FLAG_NAO));
            dao.Salvar(new Parametro(Constantes.PAR_UTILIZA_WSOPAF, Constantes.FLAG_NAO));
            dao.Salvar(new Parametro(Constantes.PAR_CONVENIO, Constantes.CONVENIO_NFE));
            dao.Salvar(new Parametro(Constantes.PAR_UTILIZA_GESTAO, Constantes.FLAG_SIM));
            dao.Salvar(new Parametro(Constantes.PAR_UTILIZA_INTEGRACAO_WEB, Constantes.FLAG_NAO));
            // The date is formatted with FMT_DATA_BR first, and the resulting text is then passed
            // to Criptografia.
            dao.Salvar(new Parametro(Constantes.PAR_DATA_EXPIRACAO_LICENCA, Criptografia.Criptografar(licenca.expiracao.ToString(Constantes.FMT_DATA_BR))));
        }
    }
}
