#pragma warning disable 1591

namespace DradaRen.ImpressaoReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ImpressaoReference.IServico")]
    public interface IServico {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServico/ImprimirPreVenda", ReplyAction="http://tempuri.org/IServico/ImprimirPreVendaResponse")]
        string ImprimirPreVenda(string conteudo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServico/ImprimirVenda", ReplyAction="http://tempuri.org/IServico/ImprimirVendaResponse")]
        string ImprimirVenda(string conteudo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServico/ImprimirCancelamento", ReplyAction="http://tempuri.org/IServico/ImprimirCancelamentoResponse")]
        string ImprimirCancelamento(string conteudo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServico/ImprimirPaginaTeste", ReplyAction="http://tempuri.org/IServico/ImprimirPaginaTesteResponse")]
        string ImprimirPaginaTeste(string conteudo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServico/ImprimirComprovantePagamento", ReplyAction="http://tempuri.org/IServico/ImprimirComprovantePagamentoResponse")]
        string ImprimirComprovantePagamento(string conteudo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServico/ImprimirRelatorioGerencial", ReplyAction="http://tempuri.org/IServico/ImprimirRelatorioGerencialResponse")]
        string ImprimirRelatorioGerencial(string conteudo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServico/EmitirRelatorioReducaoZ", ReplyAction="http://tempuri.org/IServico/EmitirRelatorioReducaoZResponse")]
        string EmitirRelatorioReducaoZ(string conteudo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServico/ConsultarImpressorasCadastradas", ReplyAction="http://tempuri.org/IServico/ConsultarImpressorasCadastradasResponse")]
        string ConsultarImpressorasCadastradas();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServico/ConsultarStatusDrabeTo", ReplyAction="http://tempuri.org/IServico/ConsultarStatusDrabeToResponse")]
        string ConsultarStatusDrabeTo();
    }
}

#pragma warning restore 1591
