/*
 * Carries a Usuario together with two flags, autenticado and modoConfiguracoes.
 */
using DradaRen.Entidades;


namespace DradaRen.Objetos
{
    public class Autenticacao
    {
        public Usuario usuario { get; set; }
        public bool modoConfiguracoes { get; set; }
        public bool autenticado { get; set; }
    }
}
