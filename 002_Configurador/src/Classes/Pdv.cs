/*
 * Point-of-sale record. Both constructors set id to 1 and create an Equipamento that holds fixed
 * manufacturer and model values.
 */
using System;

namespace Configurador.Classes
{
    public class Pdv
    {
        public int id { get; set; }
        public int coo { get; set; }
        public int cro { get; set; }
        public int crz { get; set; }
        public decimal gt { get; set; }
        public DateTime dataHoraInstalacao { get; set; }
        public Equipamento equipamento { get; set; }

        public Pdv()
        {
            id = 1;
            equipamento = new Equipamento();
        }

        /// <summary>
        /// Applies the same defaults as the parameterless constructor and also stores the
        /// installation time.
        /// </summary>
        public Pdv(DateTime dataHoraInstalacao)
        {
            id = 1;
            equipamento = new Equipamento();
            this.dataHoraInstalacao = dataHoraInstalacao;
        }
    }

    public class Equipamento
    {
        public string fabricante { get; set; }
        public string modelo { get; set; }

        /// <summary>
        /// Both defaults are fixed strings; callers can overwrite them through the setters.
        /// </summary>
        public Equipamento()
        {
            fabricante = "EVLEVIA";
            modelo = "NFE";
        }
    }
}
