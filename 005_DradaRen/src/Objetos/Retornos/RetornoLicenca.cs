/*
 * Holds a license server reply: a numeric id, messages, and an encrypted license string.
 */
using DradaRen.Utils;
using MineTra;
using Newtonsoft.Json;
using System;

namespace DradaRen.Objetos.Retornos
{
    public class RetornoLicenca
    {
        public int id { get; set; }
        public string mensagem { get; set; }
        public string detalhamento { get; set; }
        public string licenca { get; set; }

        public Licenca GetLicenca()
        {
            try
            {
                // Any exception while decrypting or deserializing yields an empty Licenca instead
                // of propagating.
                return JsonConvert.DeserializeObject<Licenca>(Criptografia.Descriptografar(licenca));
            }
            catch(Exception)
            {
                return new Licenca();
            }
        }

        public bool ValidarAtualizacao()
        {
            return 1.Equals(id);
        }

        public bool InativarPdv()
        {
            // InativarPdv is true for ids 6, 7 and 8; ValidarAtualizacao is true only for id 1.
            return MineTra.Funcoes.Contido(id, new int[] { 6, 7, 8 });
        }
    }
}
