/*
 * Service over the company record. Reads go through Obter, which builds a new DaoEmpresa per call,
 * and each updating method reloads the record, changes one thing and saves it back.
 */
using DradaRen.Entidades;
using DradaRen.Persistencia.Daos;

namespace DradaRen.Persistencia.Servicos
{
    public class EmpresaService
    {
        public Empresa Obter()
        {
            DaoEmpresa daoEmpresa = new DaoEmpresa();

            return daoEmpresa.Obter();
        }

        public string GetDiretorioArmazenamentoXml()
        {
            string retorno = Obter().diretorioXml;
            // The directory is passed by reference, so the returned value is whatever
            // ValidarContraBarraDiretorio leaves in it.
            MineTra.Funcoes.ValidarContraBarraDiretorio(ref retorno);
            return retorno;
        }

        public void Salvar(Empresa empresa)
        {
            new DaoEmpresa().Salvar(empresa);
        }

        /// <summary>
        /// Advances the session on a fresh copy, persists it, and returns the number as it stands
        /// after the advance.
        /// </summary>
        public int ObterSessao()
        {
            Empresa empresa = Obter();

            empresa.AtualizarSessao();

            Salvar(empresa);

            return empresa.numeroSessao;
        }

        public void ProgramarTruncamento()
        {
            Empresa empresa = Obter();
            empresa.realizaTruncamento = true;
            Salvar(empresa);
        }
    }
}
