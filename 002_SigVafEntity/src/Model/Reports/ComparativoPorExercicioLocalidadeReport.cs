/*
 * Row comparing a Cidade and Bairro pair across five decimal yearly totals, TotalAno1 through
 * TotalAno5.
 */
namespace SigVaf.Entity.Model.Reports
{
    public class ComparativoPorExercicioLocalidadeReport
    {       
        public string Cidade { get; set; }
        public string Bairro { get; set; }
        public decimal TotalAno1 { get; set; }
        public decimal TotalAno2 { get; set; }
        public decimal TotalAno3 { get; set; }
        public decimal TotalAno4 { get; set; }
        public decimal TotalAno5 { get; set; }
    }
}
