using DradaRen.Entidades;
using DradaRen.Objetos.Enums;
using MineTra;
using System;
using System.Linq;
using System.Xml.Linq;

namespace DradaRen.Objetos.Vos
{
    /// <summary>
    /// Emission details for a company, including the tax-authority URLs for its state.
    /// </summary>
    public class DetalhamentoVO
    {
        public Empresa empresa { get; set; }
        public int ambienteEmissao { get; set; }
        public int formaEmissao { get; set; }
        public string urlSefaz { get; set; }
        public string urlSefazConsulta { get; set; }
        public string numeroSerie { get; set; }
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TSolucao tipoSolucao { get; set; }
        public string fusoHorario { get; set; }
        public DocumentoVinculado documentoVinculado { get; set; }

        /// <summary>
        /// Parameterless constructor for deserialisation. It loads no URLs.
        /// </summary>
        public DetalhamentoVO()
        {

        }

        public DetalhamentoVO(Empresa empresa)
        {
            this.empresa = empresa;
            CarregarUrls();
        }

        public DetalhamentoVO(Empresa empresa, TSolucao tipoSolucao)
        {
            this.empresa = empresa;
            this.tipoSolucao = tipoSolucao;
            CarregarUrls();
        }

        /// <summary>
        /// Reads ZentaTor.xml from the application folder and looks up the element named after the
        /// company's state. Its value is split on ';', with the first part used as the send URL and
        /// the last as the query URL. For example, "a;b" gives "a" and "b", and a single value
        /// fills both.
        /// </summary>
        private void CarregarUrls()
        {
            try
            {
                XElement xDoc = XElement.Load(AppDomain.CurrentDomain.BaseDirectory + "\\ZentaTor.xml");

                string[] listaUrls = Funcoes.GetValorXElement(xDoc.Element("estados").Element(empresa?.cidade?.uf), "").Split(';');

                urlSefaz = listaUrls.First();
                urlSefazConsulta = listaUrls.Last();
            }
            catch
            {
                urlSefaz = string.Empty;
                urlSefazConsulta = string.Empty;
            }
        }
    }
}
