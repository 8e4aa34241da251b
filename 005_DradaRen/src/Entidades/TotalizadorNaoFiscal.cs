/*
 * A plain record of an integer id and a description, printed by ToString as id and description
 * joined by a semicolon.
 */
namespace DradaRen.Entidades 
{
    public class TotalizadorNaoFiscal
    {
        #region Propriedades

        public virtual int id { get; set; }
        public virtual string descricao { get; set; }

        #endregion    

        #region Construtores

        public TotalizadorNaoFiscal()
	    {
		
	    }

        public TotalizadorNaoFiscal(string descricao)
	    {
            this.descricao = descricao;
	    }

        #endregion

        /// <summary>
        /// For id 3 and descricao "abc" this returns "3;abc". A null descricao gives "3;", because
        /// string concatenation treats null as empty.
        /// </summary>
        public override string ToString()
        {
            return id.ToString() + ";" + descricao;
        }
	
    }
}
