/*
 * Holds the web-service version chosen for each service type. CarregarVersoes fills it, either
 * from the layout-4 flag or from the state code. The constructor runs CarregarVersoes once, and
 * callers can run it again to reassign the versions. Both branches pass five values to
 * AtualizarVersoes, which writes them to five of the twelve properties in a fixed parameter order.
 * The other properties are not assigned by this class.
 */
namespace DradaRen.Objetos
{
    public class VersoesServicosSefaz
    {
        /// <summary>
        /// Set through the first argument of AtualizarVersoes.
        /// </summary>
        public IDNfe.Classes.Servicos.Tipos.VersaoServico versaoRecepcaoEvento { get; set; }
        /// <summary>
        /// Not assigned by CarregarVersoes. It holds whatever a caller sets, otherwise the default
        /// value of the VersaoServico type. The same holds for versaoRetornoRecepcao,
        /// versaoConsultaCadastro, versaoRetornoAutorizacao, versaoDistribuicaoDfe,
        /// versaoConsultaDest and versaoDownload.
        /// </summary>
        public IDNfe.Classes.Servicos.Tipos.VersaoServico versaoRecepcao { get; set; }
        public IDNfe.Classes.Servicos.Tipos.VersaoServico versaoRetornoRecepcao { get; set; }
        public IDNfe.Classes.Servicos.Tipos.VersaoServico versaoConsultaCadastro { get; set; }
        /// <summary>
        /// Set through the second argument of AtualizarVersoes.
        /// </summary>
        public IDNfe.Classes.Servicos.Tipos.VersaoServico versaoInutilizacao { get; set; }
        /// <summary>
        /// Set through the fifth argument of AtualizarVersoes.
        /// </summary>
        public IDNfe.Classes.Servicos.Tipos.VersaoServico versaoConsultaProtocolo { get; set; }
        /// <summary>
        /// Set through the third argument of AtualizarVersoes.
        /// </summary>
        public IDNfe.Classes.Servicos.Tipos.VersaoServico versaoStatusServico { get; set; }
        /// <summary>
        /// Set through the fourth argument of AtualizarVersoes.
        /// </summary>
        public IDNfe.Classes.Servicos.Tipos.VersaoServico versaoAutorizacao { get; set; }
        public IDNfe.Classes.Servicos.Tipos.VersaoServico versaoRetornoAutorizacao { get; set; }
        public IDNfe.Classes.Servicos.Tipos.VersaoServico versaoDistribuicaoDfe { get; set; }
        public IDNfe.Classes.Servicos.Tipos.VersaoServico versaoConsultaDest { get; set; }
        public IDNfe.Classes.Servicos.Tipos.VersaoServico versaoDownload { get; set; }
        /// <summary>
        /// Construtor que recebe o estado (uf), o ambiente e se utiliza a versão 4 do layout.
        /// </summary>
        public VersoesServicosSefaz(string uf, int ambiente, bool utilizaVersaoLayout4)
        {
            // Every argument is passed on unchanged. ambiente reaches CarregarVersoes, where
            // neither branch reads it.
            CarregarVersoes(uf, ambiente, utilizaVersaoLayout4);
        }

        /// <summary>
        /// Faz a carga inicial das versões dos webservices.
        /// </summary>
        public void CarregarVersoes(string uf, int ambiente, bool utilizaVersaoLayout4)
        {            
            // The layout-4 flag is checked before the state switch, so uf is ignored when it is
            // true. All five assigned services then get Versao400, and the return skips the
            // switch.
            if (utilizaVersaoLayout4)
            {
                AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao400,
                                 IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao400,
                                 IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao400,
                                 IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao400,
                                 IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao400);
                return;
            }

            // uf is compared against two-letter uppercase codes using ordinal string equality.
            // Lowercase input such as "sp", null, or any unlisted text falls to the default case.
            switch (uf)
            {
                // For RO, event reception gets Versao100, and disablement, service status,
                // authorisation and protocol query get Versao310.
                case "RO":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // AC gets the same five values as RO: Versao100 for event reception and Versao310
                // for the rest.
                case "AC":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // AM uses Versao100 for event reception and Versao310 for the other four assigned
                // services.
                case "AM":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // RR follows the same pattern: 1.00 for event reception and 3.10 for disablement,
                // status, authorisation and protocol query.
                case "RR":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // PA gets Versao100 first and then Versao310 four times, in the parameter order of
                // AtualizarVersoes.
                case "PA":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // AP has the same assignment as the cases above.
                case "AP":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // TO uses event reception at 1.00 and the remaining four services at 3.10.
                case "TO":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // MA gets the same five values. Changing this state alone means editing only this
                // call.
                case "MA":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // PI gets 1.00 for event reception and 3.10 for the others.
                case "PI":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // CE gets Versao100 and then four Versao310 values.
                case "CE":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // RN matches the other states: 1.00 for events and 3.10 elsewhere.
                case "RN":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // PB has the same five values as RO.
                case "PB":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // PE gets event reception at 1.00 and disablement, status, authorisation and
                // protocol query at 3.10.
                case "PE":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // AL gets the same assignment.
                case "AL":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // SE gets Versao100 for events and Versao310 for the four other services.
                case "SE":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // BA matches the pattern: 1.00 first, then 3.10.
                case "BA":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // MG gets the same five values.
                case "MG":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // ES gets event reception at 1.00 and the rest at 3.10.
                case "ES":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // RJ has the same assignment as the cases above.
                case "RJ":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // SP gets Versao100 for events and Versao310 for the other four assigned services.
                case "SP":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // PR gets the same five values.
                case "PR":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // SC gets 1.00 for event reception and 3.10 for the other four.
                case "SC":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // RS matches every other listed state.
                case "RS":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // MS gets Versao100 and then four Versao310 values.
                case "MS":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // MT gets the same assignment.
                case "MT":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // GO gets event reception at 1.00 and the other four at 3.10.
                case "GO":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // DF is the last listed code and gets the same five values.
                case "DF":
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
                // Unlisted, lowercase and null codes end here. They get the same values as every
                // listed state, so the five properties are assigned for any input.
                default:
                    AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao100,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310,
                                     IDNfe.Classes.Servicos.Tipos.VersaoServico.Versao310);
                    return;
            }
        }

        /// <summary>
        /// The order of the parameters decides which property each value reaches: event reception,
        /// disablement, service status, authorisation, then protocol query. Swapping two arguments
        /// at a call site silently swaps those versions.
        /// </summary>
        private void AtualizarVersoes(IDNfe.Classes.Servicos.Tipos.VersaoServico recepEvento,
                                      IDNfe.Classes.Servicos.Tipos.VersaoServico inut,
                                      IDNfe.Classes.Servicos.Tipos.VersaoServico statServico,
                                      IDNfe.Classes.Servicos.Tipos.VersaoServico autorizacao,
                                      IDNfe.Classes.Servicos.Tipos.VersaoServico consProt)
        {
            versaoRecepcaoEvento = recepEvento;
            versaoInutilizacao = inut;
            versaoStatusServico = statServico;
            versaoAutorizacao = autorizacao;
            versaoConsultaProtocolo = consProt;
        }
    }
}
