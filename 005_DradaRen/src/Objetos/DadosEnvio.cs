namespace DradaRen.Objetos
{
    /// <summary>
    /// Conteúdo do comando de assinatura de XML com certificado A3 (ASSINATURA_XML.JSON): o XML a
    /// assinar e a tag cujo Id a assinatura referencia.
    /// </summary>
    public class DadosEnvio
    {
        public string xml { get; set; }
        public string tagAssinatura { get; set; }

        public DadosEnvio(string xml, string tagAssinatura)
        {
            this.xml = xml;
            this.tagAssinatura = tagAssinatura;
        }
    }
}
