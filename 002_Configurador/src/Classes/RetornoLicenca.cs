/*
 * Response from the license service, in which the licenca field holds encrypted JSON.
 */
using Newtonsoft.Json;

namespace Configurador.Classes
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
                // Any failure while decrypting or parsing gives an empty Licenca rather than null
                // or an exception.
                return JsonConvert.DeserializeObject<Licenca>(Utils.Criptografia.Descriptografar(licenca));
            }
            catch (System.Exception)
            {
                return new Licenca();
            }
        }

        public bool ValidarAtualizacao()
        {
            // The update counts as valid only when id equals COD_SUCESSO, which is 1.
            return Utils.Constantes.COD_SUCESSO.Equals(id);
        }
    }
}
