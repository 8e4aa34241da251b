/*
 * Describes a SAT or MFE fiscal unit. Its enums are written to JSON as names, and its identity is
 * the database id.
 */
using DradaRen.Objetos.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DradaRen.Entidades
{
    public class Equipamento
    {
        [JsonIgnore]
        public virtual int id { get; set; }
        /// <summary>
        /// StringEnumConverter writes enum member names to JSON instead of numbers.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public virtual TSat fabricante { get; set; }
        public virtual string modelo { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public virtual TSolucao tipoSolucao { get; set; }
        public virtual string codigoAtivacao { get; set; }
        public virtual string versaoLayoutDados { get; set; }
        public virtual string cnpjSoftwareHouse { get; set; }
        public virtual string assinaturaVinculada { get; set; }

        public Equipamento() 
        {
            // A new unit defaults to the SAT solution type.
            tipoSolucao = TSolucao.SAT;
        }

        /// <summary>
        /// Equality uses id alone, so two unsaved units that both have id 0 compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            Equipamento EquipamentoSAT = obj as Equipamento;

            return EquipamentoSAT != null && EquipamentoSAT.id == id;
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }

        /// <summary>
        /// Returns an empty string while id is 0, so unsaved units show blank.
        /// </summary>
        public override string ToString()
        {
            return (!id.Equals(0))? $"{id} - {fabricante} - {modelo}" : string.Empty;
        }
    }
}
