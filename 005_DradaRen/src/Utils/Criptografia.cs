/*
 * Scrambles a string into uppercase hexadecimal and reverses it. Each output byte is chained into
 * the next character's encoding and XOR-ed with the repeating CHAVE. The starting chain value
 * travels as the first two hex digits ("01"). Both methods log any exception and return an empty
 * string, so a failure looks the same as blank input.
 */
using DradaRen.Persistencia.Servicos;
using log4net;
using System;
using System.Globalization;
using System.Reflection;
using System.Xml.Serialization;

namespace DradaRen.Utils
{
    public static class Criptografia
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        //Encriptar
        private const string CHAVE = "CHAVE_CRIPTOGRAFIA_PLACEHOLDER";

        /// <summary>
        /// Adds each character to the previous encoded byte (starting at 1), reduces the sum modulo
        /// 255, XORs it with the key character at the cycling position and appends two hex digits.
        /// For "A" (65) as the first character, atual is 66 before the XOR.
        /// </summary>
        public static string Criptografar(string valor)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(valor))
                {
                    return string.Empty;
                }

                int anterior = 1;
                int posicaoChave = 0;
                // The "01" prefix stores the initial anterior so Descriptografar can read it back.
                string resultado = "01";
                for (int index = 0; index < valor.Length; ++index)
                {
                    int atual = (valor[index] + anterior) % byte.MaxValue;
                    if (posicaoChave >= CHAVE.Length)
                    {
                        posicaoChave = 0;
                    }

                    int codificado = atual ^ CHAVE[posicaoChave];
                    resultado += codificado.ToString("x2").Replace(" ", "0");
                    // Chaining uses the encoded byte, so the same character encodes differently
                    // depending on what precedes it.
                    anterior = codificado;
                    ++posicaoChave;
                }
                return resultado.ToUpper();
            }
            catch (Exception ex)
            {
                log.Error("Criptografar -> ", ex);
                return string.Empty;
            }
        }

        //Desencriptar
        public static string Descriptografar(string valor)
        {
            // Takes the seed from the first two hex digits, then undoes the XOR and the chained
            // addition for each following pair. Odd lengths or non-hex text make Substring or
            // Parse throw, which ends in an empty result.
            try
            {
                if (string.IsNullOrWhiteSpace(valor))
                {
                    return string.Empty;
                }

                valor = valor.Trim();

                var retorno = string.Empty;
                int posicao = 2;
                int posicaoChave = 0;
                int anterior = int.Parse(valor.Substring(0, 2), NumberStyles.HexNumber);
                do
                {
                    int codificado = int.Parse(valor.Substring(posicao, 2), NumberStyles.HexNumber);
                    if (posicaoChave >= CHAVE.Length)
                    {
                        posicaoChave = 0;
                    }
                    int caractere = codificado ^ CHAVE[posicaoChave];

                    // Undoes the modulo-255 addition: 3 with anterior 10 gives 255 + 3 - 10 = 248,
                    // while 40 with anterior 10 gives 30.
                    if (caractere <= anterior)
                    {
                        caractere = 255 + caractere - anterior;
                    }
                    else
                    {
                        caractere -= anterior;
                    }
                    retorno += ((char)caractere).ToString();
                    anterior = codificado;
                    posicao += 2;
                    ++posicaoChave;
                }
                while (posicao < valor.Length);
                return retorno;
            }
            catch (Exception ex)
            {
                log.Error("Descriptografar -> ", ex);
                return string.Empty;
            }
        }
    }
}
