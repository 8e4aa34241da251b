namespace AtualizadorExecutaveis.Objetos
{
    public class Modulos
    {
        public bool opaf { get; set; }
        public bool odav { get; set; }
        public bool opv { get; set; }
        public bool nfe { get; set; }
        public bool wsopaf { get; set; }
        public bool configuradorNfe { get; set; }

        /// <summary>
        /// Todos os módulos habilitados, exceto o configurador da NFe (padrão da instalação do OPaf).
        /// </summary>
        public Modulos() : this(true) { }

        /// <summary>
        /// Habilita ou desabilita módulos (Na instalação do Opaf chama esse construtor para habilitar por padrão).
        /// </summary>
        /// <param name="habilitarModulos"></param>
        public Modulos(bool habilitarModulos)
        {
            opaf = habilitarModulos;
            odav = habilitarModulos;
            opv = habilitarModulos;
            nfe = habilitarModulos;
            wsopaf = habilitarModulos;
            // configuradorNfe takes the opposite value. It is on when every other module starts
            // off, and off when they start on.
            configuradorNfe = !habilitarModulos;
        }

        /// <summary>
        /// Regra que valida se o módulo integrador web deve ser atualizado.
        /// </summary>
        /// <returns></returns>
        public bool AtualizarIntegradorWeb()
        {
            // IntegradorWeb is updated when any of opaf, odav or opv is selected.
            return (opaf || odav || opv);
        }

        /// <summary>
        /// Válida se algum módulo do OPAF está selecionado.
        /// </summary>
        /// <returns></returns>
        public bool ValidarModuloAtivo()
        {
            // False only when every module flag is off.
            return (opaf || odav || opv || nfe || wsopaf || configuradorNfe);
        }
    }
}
