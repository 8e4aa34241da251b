/*
 * Describes a license for one company and PDV. The constructor derives the serial number from the
 * PDV id and the company CNPJ, and reads the app version and a solution-dependent flag. For every
 * solution other than SAT, it also replaces the PDV's equipment with a fixed manufacturer and
 * model. UtilizaTef reports whether the TEF module is configured in modulos.
 */
using DradaRen.Entidades;
using DradaRen.Objetos.Enums;
using DradaRen.Utils;
using System;

namespace DradaRen.Objetos
{
    public class Licenca
    {
        private const int VERSAO_LICENCA = 4;
        public Empresa empresa { get; set; }
        public Pdv pdv { get; set; }
        public string numeroSerie { get; set; }
        public DateTime expiracao { get; set; }
        public Modulos modulos { get; set; }
        public string convenio { get; set; }
        public string versaoApp { get; set; }
        public string versaoLayout { get; set; }
        /// <summary>
        /// Get-only, so it always reports VERSAO_LICENCA (4).
        /// </summary>
        public int versaoLicenca { get => VERSAO_LICENCA; }
        public int numeroPdvConcentrador { get; set; }

        public Licenca() { }

        public Licenca(Empresa empresa, Pdv pdv, TSolucao tipoSolucao, int numeroConcentrador)
        {
            this.empresa = empresa;
            this.pdv = pdv;
            numeroPdvConcentrador = numeroConcentrador;
            numeroSerie = Funcoes.GetNumeroSerieFormatado(pdv.id, empresa.cnpj);
            versaoApp = Funcoes.ObterVersaoAplicativo();
            convenio = Funcoes.GetFlagConvenio(tipoSolucao);
            ValidarEquipamento(tipoSolucao);
        }

        /// <summary>
        /// Returns early for SAT. Any other solution gets a new Equipamento, which discards
        /// whatever pdv.equipamento held and changes the caller's Pdv object.
        /// </summary>
        private void ValidarEquipamento(TSolucao tipoSolucao)
        {
            if (TSolucao.SAT.Equals(tipoSolucao))
            {
                return;
            }
            pdv.equipamento = new Equipamento();
            pdv.equipamento.fabricante = TSat.EVLEVIA;
            pdv.equipamento.modelo = MineTra.Funcoes.GetDescricaoEnum(TModeloSat.EVLEVIA_SERVICE);
        }

        public bool UtilizaTef()
        {
            // False when modulos is null or when tipoTef is null, empty or whitespace.
            return !string.IsNullOrWhiteSpace(modulos?.tipoTef);
        }
    }
}
