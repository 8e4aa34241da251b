// Stand-in for the maker's NF-e library (IDNfe), which no registry serves: what the web-service calls answer.
using IDNfe.Classes.Servicos.Status;

namespace IDNfe.Servicos.Retorno
{
    public class RetornoBasico
    {
        /// <summary>Documento de resposta da SEFAZ (retEnviNFe, retEvento, retInutNFe, ...), tirado do corpo SOAP.</summary>
        public string RetornoCompletoStr { get; set; }
    }

    public class RetornoNfeStatusServico : RetornoBasico
    {
        public string RetornoStr { get { return RetornoCompletoStr; } }

        public retConsStatServ Retorno { get; set; }
    }
}
