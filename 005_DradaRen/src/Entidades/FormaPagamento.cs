/*
 * Describes a payment method, with its card integration written to JSON as an enum name and an
 * optional default POS.
 */
using DradaRen.Objetos.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DradaRen.Entidades
{
    public class FormaPagamento
    {
        public virtual int? id { get; set; }
        public virtual string descricao { get; set; }
        public virtual bool permiteCV { get; set; }
        public virtual TipoFormaPagamento tipo { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public virtual TFormaCartao? integracao { get; set; }
        public virtual string cnpjCredenciadora { get; set; }
        public virtual Pos posPadrao { get; set; }

        public FormaPagamento() 
        {
        }

        public FormaPagamento(int id, string descricao)
        {
            this.id = id;
            this.descricao = descricao;
        }

        /// <summary>
        /// Builds id;descricao;1 or 0;tipo.id. For id 2, "Dinheiro" and permiteCV true, this gives
        /// "2;Dinheiro;1;" followed by tipo.id. A null id leaves the first field empty, and tipo
        /// must be non-null.
        /// </summary>
        public override string ToString()
        {
            return $"{id.ToString()};{descricao};{(permiteCV ? "1" : "0")};{tipo.id}";
        }
    }
}
