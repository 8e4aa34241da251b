#pragma warning disable 1591

namespace DradaRen.ImpressaoReference {
    
    
    /// <summary>
    /// Cliente WCF do serviço de impressão (DrabeTo), no endereço http://{ip}:{porta}/impressao.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ServicoClient : System.ServiceModel.ClientBase<DradaRen.ImpressaoReference.IServico>, DradaRen.ImpressaoReference.IServico {
        
        public ServicoClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string ImprimirPreVenda(string conteudo) {
            return base.Channel.ImprimirPreVenda(conteudo);
        }
        
        public string ImprimirVenda(string conteudo) {
            return base.Channel.ImprimirVenda(conteudo);
        }
        
        public string ImprimirCancelamento(string conteudo) {
            return base.Channel.ImprimirCancelamento(conteudo);
        }
        
        public string ImprimirPaginaTeste(string conteudo) {
            return base.Channel.ImprimirPaginaTeste(conteudo);
        }
        
        public string ImprimirComprovantePagamento(string conteudo) {
            return base.Channel.ImprimirComprovantePagamento(conteudo);
        }
        
        public string ImprimirRelatorioGerencial(string conteudo) {
            return base.Channel.ImprimirRelatorioGerencial(conteudo);
        }
        
        public string EmitirRelatorioReducaoZ(string conteudo) {
            return base.Channel.EmitirRelatorioReducaoZ(conteudo);
        }
        
        public string ConsultarImpressorasCadastradas() {
            return base.Channel.ConsultarImpressorasCadastradas();
        }
        
        public string ConsultarStatusDrabeTo() {
            return base.Channel.ConsultarStatusDrabeTo();
        }
    }
}

#pragma warning restore 1591
