/*
 * Stores one URL entry: the SEFAZ URL and the QR code URL for a given environment code, uf and
 * service layout version. It also derives display text for the environment and for the layout
 * version.
 */
using System;
using IDNfe.Classes.Servicos.Tipos;
using IDNfe.Utils;

namespace DradaRen.Entidades
{
    public class UrlConsulta
    {
        #region Propriedades

        public virtual int id { get; set; }
        public virtual int ambiente { get; set; }
        public virtual string uf { get; set; }
        public virtual VersaoServico versaoLayout { get; set; }
        public virtual string urlSefaz { get; set; }
        public virtual string urlQrCode { get; set; }

        #endregion

        #region Propriedades imutáveis

        public virtual string descricaoAmbiente
        {
            // Only ambiente 2 reads as "Homologação". Every other value, including 0 and 1, reads
            // as "Produção".
            get { return this.ambiente.Equals(2) ? "Homologação" : "Produção"; }
        }

        public virtual string descricaoLayout
        {
            // The text comes from Auxiliar.VersaoServicoParaString, so its form depends on that
            // helper.
            get { return Auxiliar.VersaoServicoParaString(this.versaoLayout); }
        }

        #endregion

        #region Construtores

        public UrlConsulta()
        {

        }

        #endregion
    }
}
