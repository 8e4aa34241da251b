using System.Collections.Generic;

namespace DradaRen.Objetos.Vos
{
    /* O atributo colunas funciona da seguinte forma:
     * o primeiro elemento é o que vai ficar a esquerda
     * o segundo elemento é o que vai ficar a direita
     * */

    public class RegistroImpressaoVO
    {
        public List<string> colunas { get; set; }

        /// <summary>
        /// The parameterless constructor leaves colunas null.
        /// </summary>
        public RegistroImpressaoVO()
        {

        }

        public RegistroImpressaoVO(string registro)
        {
            Iniciar(registro);
        }

        public RegistroImpressaoVO(string conteudoEsquerda, string conteudoDireita)
        {
            Iniciar(conteudoEsquerda);

            colunas.Add(conteudoDireita);
        }

        /// <summary>
        /// With three columns, the middle one is the centre text and the last is the right-hand
        /// text.
        /// </summary>
        public RegistroImpressaoVO(string conteudoEsquerda, string conteudoCentral, string conteudoDireita)
        {
            Iniciar(conteudoEsquerda);

            colunas.Add(conteudoCentral);
            colunas.Add(conteudoDireita);
        }

        /// <summary>
        /// Always recreates the list, so the first column is the given record.
        /// </summary>
        private void Iniciar(string registro)
        {
            colunas = new List<string>();
            colunas.Add(registro);
        }
    }
}
