/*
 * Names a non-fiscal totalizer by id and description.
 */
namespace DradaRen.Objetos
{
	public class TotalizarNaoFiscal
	{
		public int id { get; set; }
		public string descricao { get; set; }

		public TotalizarNaoFiscal() { }

		public TotalizarNaoFiscal(string descricao)
		{
			this.descricao = descricao;
		}

		public override string ToString()
		{
			// E.g. id 3 and descricao X give "3;X".
			return $"{id};{descricao}";
		}
	}
}
