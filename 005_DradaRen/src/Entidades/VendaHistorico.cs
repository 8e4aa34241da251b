/*
 * Plain record of a sale's id, document number, numeroPdv, series and sent XML, with no logic of
 * its own.
 */
namespace DradaRen.Entidades
{
    public class VendaHistorico 
    {
        #region Propriedades

        public virtual long id { get; set; }
        public virtual long numeroDocumento { get; set; }
        public virtual int numeroPdv { get; set; }
        public virtual int serie { get; set; }
        public virtual string xmlEnvio { get; set; }

        #endregion

        #region Construtores

        public VendaHistorico()
        {

        }

        #endregion
    }
}
