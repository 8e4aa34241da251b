/*
 * Common tax fields (CST code, base, rate and amount) shared by IcmsDTO and PisCofinsDTO.
 */
namespace MineTra.Objetos.Integracao
{
    public class ImpostoDTO
    {
        public string cst { get; set; }

        public decimal baseCalculo { get; set; }

        public decimal aliquota { get; set; }

        public decimal valor { get; set; }

        public ImpostoDTO()
        {
        }
    }
}
