/*
 * Groups the service versions used for five SEFAZ services.
 */
using IDNfe.Classes.Servicos.Tipos;

namespace DradaRen.Objetos.Vos
{
    public class VersaoesServicosSefaz
    {
        public VersaoServico autorizacao { get; set; }
        public VersaoServico inutilizacao { get; set; }
        public VersaoServico recepcaoEvento { get; set; }
        public VersaoServico statusServico { get; set; }
        public VersaoServico consultaProtocolo { get; set; }


        public VersaoServico[] GetVersoes()
        {
            // Returns all five in a fixed order; unset properties are included with their default
            // value, not skipped.
            return new VersaoServico[] { autorizacao, inutilizacao, recepcaoEvento, statusServico, consultaProtocolo };
        }
    }
}
