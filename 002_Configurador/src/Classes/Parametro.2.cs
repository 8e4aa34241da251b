/*
 * One row of the parameter table: a numeric id and its value as text.
 */
using System.Text;

namespace Configurador.Classes
{
    public class Parametro
    {
        public int id { get; set; }
        public string valor { get; set; }

        public Parametro()
        {

        }

        public Parametro(int id, string valor)
        {
            this.id = id;
            this.valor = valor;
        }

        public Parametro(int id, int valor)
        {
            this.id = id;
            this.valor = valor.ToString();
        }

        public bool GetValorBooleano(string valorVerdadeiro)
        {
            // Uses an exact, case-sensitive comparison; a null valor gives false.
            return valorVerdadeiro != null && valorVerdadeiro.Equals(valor);
        }

        public int GetValorInteiro(int valorDefault)
        {
            int resultado;
            // Falls back on any text that is not an integer, so "12a" or null gives valorDefault.
            return int.TryParse(valor, out resultado) ? resultado : valorDefault;
        }

        public byte[] GetValorBinario()
        {
            byte[] valorBytes = new byte[valor.Length];
            for (int i = 0; i < valor.Length; i++)
            {
                // Each char is encoded on its own as ASCII, so characters outside ASCII become '?'
                // (63). DaoParametro.Obter reverses this byte by byte.
                valorBytes[i] = Encoding.ASCII.GetBytes(valor[i].ToString())[0];
            }
            return valorBytes;
        }
    }
}
