namespace DradaRen.Objetos
{
    /// <summary>
    /// Holds the web service version to use for each tax-authority service, chosen by state and
    /// layout version.
    /// </summary>
    public class VersoesServicosSefaz
    {
        public SeldeTro.Classes.Servicos.Tipos.VersaoServico versaoRecepcaoEvento { get; set; }
        public SeldeTro.Classes.Servicos.Tipos.VersaoServico versaoRecepcao { get; set; }
        public SeldeTro.Classes.Servicos.Tipos.VersaoServico versaoRetornoRecepcao { get; set; }
        public SeldeTro.Classes.Servicos.Tipos.VersaoServico versaoConsultaCadastro { get; set; }
        public SeldeTro.Classes.Servicos.Tipos.VersaoServico versaoInutilizacao { get; set; }
        public SeldeTro.Classes.Servicos.Tipos.VersaoServico versaoConsultaProtocolo { get; set; }
        public SeldeTro.Classes.Servicos.Tipos.VersaoServico versaoStatusServico { get; set; }
        public SeldeTro.Classes.Servicos.Tipos.VersaoServico versaoAutorizacao { get; set; }
        public SeldeTro.Classes.Servicos.Tipos.VersaoServico versaoRetornoAutorizacao { get; set; }
        public SeldeTro.Classes.Servicos.Tipos.VersaoServico versaoDistribuicaoDfe { get; set; }
        public SeldeTro.Classes.Servicos.Tipos.VersaoServico versaoConsultaDest { get; set; }
        public SeldeTro.Classes.Servicos.Tipos.VersaoServico versaoDownload { get; set; }
        /// <summary>
        /// Construtor que recebe o estado (uf), o ambiente e se utiliza a versão 4 do layout.
        /// </summary>
        public VersoesServicosSefaz(string uf, int ambiente, bool utilizaVersaoLayout4)
        {
            // The versions are loaded as soon as the object is built, so a new instance is ready
            // to use.
            CarregarVersoes(uf, ambiente, utilizaVersaoLayout4);
        }

        /// <summary>
        /// Faz a carga inicial das versões dos webservices.
        /// </summary>
        public void CarregarVersoes(string uf, int ambiente, bool utilizaVersaoLayout4)
        {            
            // Layout 4 takes priority over the state. With it, every state gets Versao400 for all
            // five services and the switch is never reached.
            if (utilizaVersaoLayout4)
            {
                // The argument order is event reception, voiding, service status, authorisation,
                // then protocol query.
                AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao400,
                                 SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao400,
                                 SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao400,
                                 SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao400,
                                 SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao400);
                return;
            }

            // Without layout 4, every listed state and the default case use the same set:
            // Versao100 for event reception and Versao310 for the other four services. A null or
            // unknown uf falls to the default case and gets that same set.
            switch (uf)
            {
                // Each state has its own case so that one state's versions can be changed without
                // touching the others.
                case "RO":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "AC":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "AM":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "RR":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "PA":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "AP":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "TO":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "MA":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "PI":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "CE":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "RN":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "PB":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "PE":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "AL":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "SE":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "BA":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "MG":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "ES":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "RJ":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "SP":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "PR":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "SC":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "RS":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "MS":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "MT":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "GO":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                case "DF":
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // Reached for any code not listed above, including null, empty or lowercase codes,
                // because the match is exact and case-sensitive.
                default:
                    AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     SeldeTro.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
            }
        }

        /// <summary>
        /// The parameter order must match the calls above. Swapping two arguments would silently
        /// assign a version to the wrong service.
        /// </summary>
        private void AtualizarVersoes(SeldeTro.Classes.Servicos.Tipos.VersaoServico recepEvento,
                                      SeldeTro.Classes.Servicos.Tipos.VersaoServico inut,
                                      SeldeTro.Classes.Servicos.Tipos.VersaoServico statServico,
                                      SeldeTro.Classes.Servicos.Tipos.VersaoServico autorizacao,
                                      SeldeTro.Classes.Servicos.Tipos.VersaoServico consProt)
        {
            versaoRecepcaoEvento = recepEvento;
            versaoInutilizacao = inut;
            versaoStatusServico = statServico;
            versaoAutorizacao = autorizacao;
            versaoConsultaProtocolo = consProt;
        }
    }
}
