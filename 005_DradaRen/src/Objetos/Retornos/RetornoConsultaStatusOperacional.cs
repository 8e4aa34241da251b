/*
 * Parses a SAT device's operational-status reply from pipe-separated text into string properties.
 * The base constructor first takes the five common fields off the front of retorno, then this
 * constructor takes the next 23 fields, one per property, in reply order. Success is code 10000,
 * and ToString shows only the return code and message.
 */
namespace DradaRen.Objetos.Retornos
{
    public class RetornoConsultaStatusOperacional : RetornoSat
    {
        public string numeroSerie { get; set; }
        public string tipoLan { get; set; }
        public string ip { get; set; }
        public string macAdress { get; set; }
        public string mascaraRede { get; set; }
        public string gateway { get; set; }
        public string dnsPrimario { get; set; }
        public string dnsSecundario { get; set; }
        public string statusLan { get; set; }
        public string nivelBateria { get; set; }
        public string totalMemoria { get; set; }
        public string memoriaUtilizada { get; set; }
        public string dataHoraAtual { get; set; }
        public string versaoSoftwareBasico { get; set; }
        public string versaoLayout { get; set; }
        public string ultimoCfeEnviado { get; set; }
        public string primeiroCfeArmazenado { get; set; }
        public string ultimoCfeArmazenado { get; set; }
        public string ultimaTransmissaoCfe { get; set; }
        public string ultimaComunicacaoSefaz { get; set; }
        public string dataEmissaoCertificado { get; set; }
        public string dataVencimentoCertificado { get; set; }
        public string estadoOperacao { get; set; }

        public RetornoConsultaStatusOperacional(string retorno) : base(ref retorno)
        {
            // Order matters: each call removes the field it returns from the front of retorno, so
            // moving a line shifts every later property. When fewer fields arrive than expected,
            // the remaining calls all get the same final field, because ObterUltimoAtributo leaves
            // a pipe-free string unchanged; for example, remaining text "A|B" gives numeroSerie
            // "A" and every later property "B".
            numeroSerie = ObterUltimoAtributo(ref retorno);
            tipoLan = ObterUltimoAtributo(ref retorno);
            ip = ObterUltimoAtributo(ref retorno);
            macAdress = ObterUltimoAtributo(ref retorno);
            mascaraRede = ObterUltimoAtributo(ref retorno);
            gateway = ObterUltimoAtributo(ref retorno);
            dnsPrimario = ObterUltimoAtributo(ref retorno);
            dnsSecundario = ObterUltimoAtributo(ref retorno);
            statusLan = ObterUltimoAtributo(ref retorno);
            nivelBateria = ObterUltimoAtributo(ref retorno);
            totalMemoria = ObterUltimoAtributo(ref retorno);
            memoriaUtilizada = ObterUltimoAtributo(ref retorno);
            dataHoraAtual = ObterUltimoAtributo(ref retorno);
            versaoSoftwareBasico = ObterUltimoAtributo(ref retorno);
            versaoLayout = ObterUltimoAtributo(ref retorno);
            ultimoCfeEnviado = ObterUltimoAtributo(ref retorno);
            primeiroCfeArmazenado = ObterUltimoAtributo(ref retorno);
            ultimoCfeArmazenado = ObterUltimoAtributo(ref retorno);
            ultimaTransmissaoCfe = ObterUltimoAtributo(ref retorno);
            ultimaComunicacaoSefaz = ObterUltimoAtributo(ref retorno);
            dataEmissaoCertificado = ObterUltimoAtributo(ref retorno);
            dataVencimentoCertificado = ObterUltimoAtributo(ref retorno);
            estadoOperacao = ObterUltimoAtributo(ref retorno);
        }

        public override bool ValidarSucesso()
        {
            return "10000".Equals(codigoRetorno);
        }

        public override string ToString()
        {
            // Only the code and message are shown; the parsed device fields are left out.
            return string.Format("Código:{0} - Mensagem:{1}", codigoRetorno, mensagemRetorno);
        }
    }
}
