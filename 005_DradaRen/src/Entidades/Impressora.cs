/*
 * Holds printer connection and output settings: network address, column count, model, and the
 * spool, A4 or PDF output flags. Identity is the database id.
 */
using DradaRen.Objetos;
using MineTra;
using DradaRen.Objetos.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DradaRen.Entidades
{
    public class Impressora
    {
        [JsonIgnore]
        public virtual int id { get; set; }
        public virtual string ip { get; set; }
        public virtual string porta { get; set; }
        public virtual int numeroColunas { get; set; }
        public virtual string fabricante { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public virtual TModeloImpressora modelo { get; set; }
        public virtual string portaServico { get; set; }
        public virtual bool impressaoSpool { get; set; }
        public virtual bool impressaoA4 { get; set; }
        public virtual bool impressaoPdf { get; set; }
        public virtual string diretorioPdf { get; set; }
        public virtual bool avancarPapel { get; set; }

        public Impressora()
        {
        }

        /// <summary>
        /// Sets up PDF output. It turns impressaoPdf on and creates the target directory through
        /// Funcoes.CriarDiretorio.
        /// </summary>
        public Impressora(string diretorioPdf)
        {
            this.diretorioPdf = diretorioPdf;
            impressaoPdf = true;
            Funcoes.CriarDiretorio(diretorioPdf);
        }

        /// <summary>
        /// fabricante must be non-null because ToString is called on it.
        /// </summary>
        public override string ToString()
        {
            return $"{id} - {fabricante.ToString()}";
        }

        /// <summary>
        /// Equality and hash both use id alone, so they stay consistent with each other.
        /// </summary>
        public override bool Equals(object obj)
        {
            Impressora Emit = obj as Impressora;

            return Emit != null && Emit.id == id;
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }
    }
}
