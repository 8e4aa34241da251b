/*
 * Wraps a numeric id with a string value and reads that value back as an int, a flag or bytes.
 */
using System;

namespace Configurador.Classes
{
    public class Parametro
    {

        public Parametro() { }

        public Parametro(int id, string valor = "")
        {
            this.id = id;
            this.valor = valor;
        }

        public Parametro(int id, int valor)
        {
            this.id = id;
            this.valor = valor.ToString();
        }

        public int id { get; set; }

        public string valor { get; set; }

        /// <summary>
        /// Returns valorDefault when valor is null or not a whole number, e.g. "12a" gives 0.
        /// </summary>
        public int GetValorInteiro(int valorDefault = 0)
        {
            int val;
            if (!int.TryParse(this.valor, out val))
                return valorDefault;
            return val;
        }

        /// <summary>
        /// Exact, case-sensitive match: with the default "S", a value of "s" yields false.
        /// </summary>
        public bool GetValorBooleano(string valorComparacao = "S")
        {
            return valorComparacao.Equals(this.valor);
        }

        public byte[] GetValorBinario()
        {
            // Null becomes empty, which also rewrites valor; each character then maps to one byte,
            // and Convert.ToByte throws for characters above 255.
            valor = valor ?? string.Empty;
            var valores = new byte[valor.Length];
            for (int i = 0; i < valor.Length; i++)
            {
                valores[i] = Convert.ToByte(valor[i]);
            }
            return valores;
        }

    }
}
