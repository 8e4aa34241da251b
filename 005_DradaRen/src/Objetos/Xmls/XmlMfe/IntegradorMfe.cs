/*
 * Builds and parses the Integrador message exchanged with the MF-e integrator. The constructors
 * fill only the request side, Identificador and Componente. IntegradorResposta, Resposta and Erro
 * stay null until a response is deserialized into the same type. Null members are left out on
 * serialization, so a request carries only what its constructor set.
 */
using System.Collections.Generic;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Retornos.Mfe;
using DradaRen.Utils;

namespace DradaRen.Objetos.Xmls.XmlMfe
{
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "Integrador")]
    public class IntegradorMfe
    {
        public IntegradorMfe()
        {
        }

        /// <summary>
        /// Request for the MF-e component. The method name is the description of tipoOperacao, and
        /// the session number and activation code become its two Parametro entries. No Construtor
        /// is set, so none is written.
        /// </summary>
        public IntegradorMfe(InfoSat infoSat, int numeroPdv, TOperacaoMfe tipoOperacao)
        {
            identificador = new IdentificadorMfe {valor = Funcoes.GerarValorIdentificadorMfe(numeroPdv, tipoOperacao)};
            componente = new ComponenteMFe {nome = "MF-e"};
            componente.metodo = new MetodoMfe {nome = MineTra.Funcoes.GetDescricaoEnum(tipoOperacao)};
            componente.metodo.parametros = new List<ParametroMfe>();
            componente.metodo.parametros.Add(new ParametroMfe("numeroSessao", infoSat.numeroSessao.ToString()));
            componente.metodo.parametros.Add(new ParametroMfe("codigoDeAtivacao", infoSat.codigoAtivacao));
        }

        /// <summary>
        /// Request for the VFP-e component. The validator access key goes into the Construtor
        /// parameters, and the method parameter list is created empty, so Parametros is written
        /// with no entries.
        /// </summary>
        public IntegradorMfe(InfoMfe infoMfe)
        {
            identificador = new IdentificadorMfe {valor = Funcoes.GerarValorIdentificadorMfe(infoMfe.numeroPdv, infoMfe.tipoOperacao)};
            componente = new ComponenteMFe {nome = "VFP-e"};
            componente.metodo = new MetodoMfe {nome = MineTra.Funcoes.GetDescricaoEnum(infoMfe.tipoOperacao)};
            componente.metodo.construtor = new ConstrutorMfe();
            componente.metodo.construtor.parametros = new List<ParametroMfe>();
            componente.metodo.construtor.parametros.Add(new ParametroMfe("chaveAcessoValidador", infoMfe.chaveAcessoValidador));
            componente.metodo.parametros = new List<ParametroMfe>();
        }

        [System.Xml.Serialization.XmlElementAttribute("Identificador")]
        public IdentificadorMfe identificador { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Componente")]
        public ComponenteMFe componente { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IntegradorResposta")]
        public IntegradorRespostaMfe integradorResposta { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Resposta")]
        public RespostaMfe resposta { get; set; }

        /// <summary>
        /// Each error is a separate Erro element placed directly under Integrador, with no wrapping
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Erro")]
        public List<ErroMfe> erros { get; set; }

        public string ObterIdentificacaoRegistro()
        {
            return identificador?.valor;
        }
    }
}
