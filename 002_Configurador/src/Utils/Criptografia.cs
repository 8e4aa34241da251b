/*
 * Reversible text scrambling: Criptografar turns a string into uppercase hex, and Descriptografar
 * turns that hex back into the original text. Both return an empty string for blank input or on
 * any exception.
 */
using System;

namespace Configurador.Utils
{
    public static class Criptografia
    {

        private const string CHAVE = "CHAVE_CRIPTOGRAFIA_PLACEHOLDER";

        public static string Criptografar(string valor)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(valor))
                    return string.Empty;

                // prox chains each output byte into the next character and starts at 1, written
                // out as the "01" prefix so decryption knows the starting value.
                int prox = 1;
                int idx = 0;
                string temp = "01";
                foreach(char c in valor.ToString())
                {
                    // Each character is shifted by the previous output byte modulo 255, then XORed
                    // with the key character, cycling through the key.
                    int tempasc = (c + prox) % 255;
                    if (idx >= CHAVE.Length)
                        idx = 0;
                    tempasc ^= CHAVE[idx];
                    temp += tempasc.ToString("x2").Replace(" ", "0");
                    prox = tempasc;
                    idx++;
                }
                return temp.ToUpper();
            }
            catch (Exception e)
            {
                return string.Empty;
            }
        }

        public static string Descriptografar(string valor)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(valor))
                    return string.Empty;

                valor = valor.Trim();
                string retorno = string.Empty;
                int i = 2; //A posição 0 e 1 são para controle.
                int j = 0;

                // Reads the prefix as the starting previous byte.
                int tempasc = int.Parse(valor.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                do
                {
                    int atu = int.Parse(valor.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                    if (j >= CHAVE.Length)
                        j = 0;
                    int tempasc2 = atu ^ CHAVE[j];
                    // Undoes the modulo-255 shift: if the encoder had c 15 and prev 250,
                    // (15+250)%255 stored 10; here 10 is not above 250, so 255+10-250 restores 15.
                    if (tempasc2 <= tempasc)
                        tempasc2 = 255 + tempasc2 - tempasc;
                    else
                        tempasc2 -= tempasc;

                    retorno += ((char)tempasc2).ToString();
                    tempasc = atu;
                    i += 2;
                    j++;

                    if (i > 655)
                        System.Console.WriteLine("pos: " + i);

                } while (i < valor.Length);

                return retorno;
            }
            catch (Exception e)
            {
                return string.Empty;
            }
        }

    }
}
