// Stand-in for the maker's NF-e library (IDNfe), which no registry serves: web-service calls for an A1 certificate,
// posted over HTTP(S) with the certificate of configuracao.certificadoNumeroSerie (store My, LocalMachine then
// CurrentUser) as client certificate when it is installed.
using IDNfe.Classes.Servicos.Tipos;
using IDNfe.Utils;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace IDNfe.Servicos
{
    public class ServicosA1 : ServicosNfe
    {
        public ServicosA1(ConfiguracaoServicoNfe configuracao) : base(configuracao)
        {
        }

        protected override string Transmitir(ServicoNFe servico, string url, string acao, string envelope)
        {
            HttpWebRequest requisicao = (HttpWebRequest)WebRequest.Create(url);
            requisicao.Method = "POST";
            requisicao.ContentType = string.Format("application/soap+xml; charset=utf-8; action=\"{0}\"", acao);
            if (configuracao.timeOut > 0)
            {
                requisicao.Timeout = configuracao.timeOut;
                requisicao.ReadWriteTimeout = configuracao.timeOut;
            }
            X509Certificate2 certificado = ObterCertificado(configuracao.certificadoNumeroSerie);
            if (certificado != null)
            {
                requisicao.ClientCertificates.Add(certificado);
            }

            byte[] corpo = new UTF8Encoding(false).GetBytes(envelope);
            requisicao.ContentLength = corpo.Length;
            using (Stream envio = requisicao.GetRequestStream())
            {
                envio.Write(corpo, 0, corpo.Length);
            }
            using (HttpWebResponse resposta = (HttpWebResponse)requisicao.GetResponse())
            using (StreamReader leitor = new StreamReader(resposta.GetResponseStream(), Encoding.UTF8))
            {
                return leitor.ReadToEnd();
            }
        }

        private static X509Certificate2 ObterCertificado(string numeroSerie)
        {
            if (string.IsNullOrWhiteSpace(numeroSerie))
            {
                return null;
            }
            foreach (StoreLocation local in new[] { StoreLocation.LocalMachine, StoreLocation.CurrentUser })
            {
                X509Store repositorio = new X509Store(StoreName.My, local);
                try
                {
                    repositorio.Open(OpenFlags.ReadOnly);
                    X509Certificate2Collection encontrados = repositorio.Certificates.Find(X509FindType.FindBySerialNumber, numeroSerie, false);
                    if (encontrados.Count > 0)
                    {
                        return encontrados[0];
                    }
                }
                finally
                {
                    repositorio.Close();
                }
            }
            return null;
        }
    }
}
