/*
 * Holds the issuing company's registration and address data, builds the formatted lines used for
 * display, keeps a session counter and decides whether the MFE applies from the city's state.
 */
using System;
using MineTra;
using Newtonsoft.Json;

namespace DradaRen.Entidades
{
    public class Empresa
    {
        [JsonIgnore]
        public virtual int id { get; set; }
        public virtual string cnpj { get; set; }
        public virtual string razaoSocial { get; set; }
        public virtual string nomeFantasia { get; set; }
        public virtual string inscricaoEstadual { get; set; }
        public virtual string inscricaoMunicipal { get; set; }
        /// <summary>
        /// The XML directory and the session number are excluded from JSON.
        /// </summary>
        [JsonIgnore]
        public virtual string diretorioXml { get; set; }
        public virtual bool utilizaDescontoIss { get; set; }
        public virtual bool realizaTruncamento { get; set; }
        public virtual string endereco { get; set; }
        public virtual string numero { get; set; }
        public virtual string complemento { get; set; }
        public virtual string bairro { get; set; }
        public virtual string telefone { get; set; }
        public virtual string cep { get; set; }
        public virtual Cidade cidade { get; set; }
        [JsonIgnore]
        public virtual int numeroSessao { get; set; }
        public virtual int codigoRegimeTributario { get; set; }
        public virtual string chaveAcessoValidador { get; set; }

        public Empresa() 
        {
            // Truncation is on by default.
            realizaTruncamento = true;
        }

        /// <summary>
        /// Adds numero, bairro and complemento in that order, skipping blank ones, then " - " and
        /// the city. For example, "Rua A", "10", "Centro" with no complemento gives "Rua A, 10,
        /// Centro - " followed by the city text. A null city leaves the text ending in " - ".
        /// </summary>
        public virtual string enderecoFormatado
        {
            get
            {
                string dados = endereco;
                if (!String.IsNullOrWhiteSpace(numero)) dados += $", {numero}";
                if (!String.IsNullOrWhiteSpace(bairro)) dados += $", {bairro}";
                if (!String.IsNullOrWhiteSpace(complemento)) dados += $", {complemento}";
                dados += $" - {cidade?.ToString()}";

                return dados;
            }
        }

        public virtual string identificacaoFormatada
        {
            get
            {
                return $"CNPJ: {Funcoes.FormatarCPFCNPJ(cnpj)}   IE: {inscricaoEstadual}   IM: {inscricaoMunicipal}";
            }
        }

        public virtual string telefoneFormatado
        {
            get
            {
                return $"Telefone: {Funcoes.FormatarTelefone(telefone)}";
            }
        }

        /// <summary>
        /// Wraps from 999999 back to 1 and otherwise adds one, so 41 becomes 42. A value above
        /// 999999 keeps counting up.
        /// </summary>
        public virtual void AtualizarSessao()
        {
            numeroSessao = numeroSessao.Equals(999999) ? 1 : (numeroSessao + 1);
        }

        /// <summary>
        /// True only when the city's uf is exactly "CE". A null city returns false.
        /// </summary>
        public virtual bool UtilizaMfe()
        {
            return "CE".Equals(cidade?.uf);
        }
    }
}
