/*
 * Represents a point of sale with its fiscal counters, grand total, license, printer and the
 * series used to number each document model. The license is stored encrypted. GetLicenca decrypts
 * it and parses the JSON on each call, and expiracaoLicenca and UtilizaTef both go through it.
 * ObterSerieDocumento picks the series for a model and can advance its number in place.
 * ValidarSerieConfiguradaParaModelo checks the same mapping without changing anything. Equality
 * and hashing go by id.
 */
using DradaRen.Entidades;
using DradaRen.Utils;
using Newtonsoft.Json;
using System;

namespace DradaRen.Objetos {

    public class Pdv {
        public virtual int id { get; set; }
        public virtual Int32 ccf { get; set; }
        public virtual Int32 cdc { get; set; }
        public virtual Int32 cer { get; set; }
        public virtual Int32 cfc { get; set; }
        public virtual Int32 coo { get; set; }
        public virtual Int32 cro { get; set; }
        public virtual Int32 crz { get; set; }
        public virtual Int32 gnf { get; set; }
        public virtual Int32 grg { get; set; }
        public virtual decimal gt { get; set; }
        public virtual DateTime dataHoraInstalacao { get; set; }
        public virtual DateTime dataUltimaVerificacaoAtualizacaoLicenca { get; set; }
        /// <summary>
        /// Members marked JsonIgnore, such as the encrypted license, the company and the series,
        /// are left out when a Pdv is serialized with Newtonsoft.Json.
        /// </summary>
        [JsonIgnore] public virtual string identificacaoAplicativo { get; set; }
        [JsonIgnore] public virtual string licencaCriptografada { get; set; }
        [JsonIgnore] public virtual Empresa empresa { get; set; }
        public virtual Equipamento equipamento { get; set; }
        [JsonIgnore] public virtual SerieDocumento serieNfce { get; set; }
        [JsonIgnore] public virtual SerieDocumento serieNfe { get; set; }
        [JsonIgnore] public virtual SerieDocumento serieSat { get; set; }
        [JsonIgnore] public virtual Impressora impressora { get; set; }
        [JsonIgnore] public virtual bool inativo { get; set; }

        public Pdv() {
        }

        //Construtor que recebe empresa por parametro.
        public Pdv(Empresa empresa) {
            this.empresa = empresa;
        }

        /// <summary>
        /// Returns null whenever decryption or JSON parsing throws, so callers must handle a
        /// missing license.
        /// </summary>
        public virtual Licenca GetLicenca() {
            try {
                return JsonConvert.DeserializeObject<Licenca>(Criptografia.Descriptografar(this.licencaCriptografada));
            } catch (Exception) {
                return null;
            }
        }

        [JsonIgnore]
        public virtual string expiracaoLicenca {
            get {
                if (!string.IsNullOrWhiteSpace(this.licencaCriptografada)) {
                    // Formats expiracao as two-digit day and month and a four-digit year,
                    // separated by slashes. A blank licencaCriptografada gives an empty string
                    // instead.
                    return this.GetLicenca().expiracao.ToString("dd/MM/yyyy");
                }
                return string.Empty;
            }
        }

        public virtual bool UtilizaImpressaoA4() {
            return this.impressora != null && this.impressora.impressaoA4;
        }

        public virtual bool RealizarTentativaAtualizacaoLicenca() {
            // True on the first check of a new day. dataUltimaVerificacaoAtualizacaoLicenca must
            // hold a date with no time part, or it never equals today's date and this stays true.
            return DateTime.Now.Date != this.dataUltimaVerificacaoAtualizacaoLicenca;
        }

        /// <summary>
        /// Model 55 and any unknown model map to serieNfe, 59 maps to serieSat and 65 maps to
        /// serieNfce. ObterSerieDocumento uses the same mapping.
        /// </summary>
        public virtual bool ValidarSerieConfiguradaParaModelo(int modelo) {
            switch (modelo) {
                case 55:
                default:
                    return this.serieNfe != null;
                case 59:
                    return this.serieSat != null;
                case 65:
                    return this.serieNfce != null;
            }
        }

        /// <summary>
        /// With realizarIncremento set, the number on the shared series object goes up by one
        /// before the series is returned. Example: for model 65, serieNfce.numero 41 becomes 42. A
        /// series that is not configured comes back as null and nothing is incremented.
        /// </summary>
        public virtual SerieDocumento ObterSerieDocumento(int modelo, bool realizarIncremento) {
            switch (modelo) {
                case 55:
                default:
                    if (realizarIncremento && this.serieNfe != null) {
                        this.serieNfe.numero++;
                    }
                    return this.serieNfe;
                case 59:
                    if (realizarIncremento && this.serieSat != null) {
                        this.serieSat.numero++;
                    }
                    return this.serieSat;
                case 65:
                    if (realizarIncremento && this.serieNfce != null) {
                        this.serieNfce.numero++;
                    }
                    return this.serieNfce;
            }
        }

        //Método para verificar se a licença informada utiliza a integração
        //com operadoras de cartões/TEF.
        public virtual bool UtilizaTef() {
            // Decrypts the license on every call. A license that cannot be read counts as not
            // using TEF.
            Licenca licenca = GetLicenca();
            return licenca != null && licenca.UtilizaTef();
        }

        public override string ToString() {
            return id.ToString();
        }

        /// <summary>
        /// Two Pdv objects are equal when their ids match, whatever their counters or license hold.
        /// </summary>
        public override bool Equals(object obj) {
            Pdv pdv = obj as Pdv;
            return pdv == null ? false : this.id.Equals(pdv.id);
        }

        public override int GetHashCode() {
            return this.id.GetHashCode();
        }

        


    }

}
