namespace MineTra.Objetos.Integracao
{
    /// <summary>
    /// ICMS of one item. It adds to the cst, base, rate and value of ImpostoDTO the Simples
    /// Nacional credit, relief and tax substitution fields. Most added amounts are nullable so an
    /// unset field stays null rather than 0; valorDesonerado is the exception and always holds a
    /// number.
    /// </summary>
    public class IcmsDTO : ImpostoDTO
    {
        /// <summary>
        /// Código de Situação da Operação – Simples Nacional
        /// </summary>
        public string csosn { get; set; }
        /// <summary>
        /// Alíquota do crédito de ICMS/SN
        /// </summary>
        public decimal? aliquotaCalculoCreditoSn { get; set; }
        /// <summary>
        /// Valor do crédito de ICMS/SN
        /// </summary>
        public decimal? valorCreditoSn { get; set; }
        /// <summary>
        /// Modalidade de determinação da BC do ICMS (TAG:modBC)
        /// </summary>
        public int? modalidadeBaseCalculo { get; set; }
        /// <summary>
        /// Percentual de redução da BC (TAG:pRedBC)
        /// </summary>
        public decimal? percentualReducaoBaseCalculo { get; set; }
        /// <summary>
        /// Valor do ICMS desonerado (TAG:vICMSDeson
        /// </summary>
        public decimal valorDesonerado { get; set; }
        /// <summary>
        /// Motivo da desoneração de ICMS
        ///3-O uso de motivo de desoneração de ICMS é obrigatório para as UF que aderiram à sistemática da NT: 2011/004
        ///Nova regra de validação do campo 28 – Motivo da Desoneração do ICMS(motDesICMS): Se Campo 26 preenchido com valor > 0 e com UF com indicativo de normatização de motDesICMS, as strings “vICMSDeson” e “motDesICMS” devem ser preenchidas.Verificar qual UF obriga a informar o campo motDesICMS quando preencher o campo vICMSDeson
        /// </summary>
        public string motivoDesoneracao { get; set; }
        /// <summary>
        /// Valor da BC do ICMS ST retido anteriormente (TAG:vBCSTRet)
        /// </summary>
        public decimal? baseCalculoStRetido { get; set; }
        /// <summary>
        /// Valor do ICMS ST retido anteriormente (TAG:vICMSSTRet)
        /// </summary>
        public decimal? valorStRetido { get; set; }
        /// <summary>
        /// Valor da BC do ICMS ST (TAG:vBCST) (Valor final)
        /// </summary>
        public decimal? baseCalculoSt { get; set; }
        /// <summary>
        /// Alíquota do imposto do ICMS ST (TAG:pICMSST)
        /// </summary>
        public decimal? aliquotaSt { get; set; }
        /// <summary>
        /// Alíquota do ICMS/ST para determinação do valor retido ao Consumidor Final na ST do vendedor  na sistemática de ST por antecipação com encerramento de tributação
        /// </summary>
        public decimal? aliquotaStConsumidorFinal { get; set; }
        /// <summary>
        /// Valor do ICMS ST (TAG:vICMSST) (Valor final)
        /// </summary>
        public decimal? valorSt { get; set; }
        /// <summary>
        /// Modalidade de determinação da BC do ICMS ST (TAG:modBCST)
        /// </summary>
        public int? modalidadeBaseCalculoSt{ get; set; }
        /// <summary>
        ///Percentual de redução da BC do ICMS ST (TAG:pRedBCST) 
        /// </summary>
        public decimal? percentualReducaoBaseCalculoSt { get; set; }
        /// <summary>
        /// Percentual da margem de valor Adicionado do ICMS ST
        /// </summary>
        public decimal? percentualMargemValorAdicionadoSt { get; set; }

        /// <summary>
        /// Nothing is initialized here; csosn and motivoDesoneracao start null and every nullable
        /// amount starts without a value.
        /// </summary>
        public IcmsDTO()
        {
        }
    }
}
