/*
 * Row comparing an activity code and its description across five decimal yearly totals, TotalAno1
 * through TotalAno5.
 */
namespace SigVaf.Entity.Model.Reports
{
    public class ComparativoPorExercicioAtividadeReport
    {       
        public string Codigo { get; set; }
        public string DescricaoAtividade { get; set; }
        public decimal TotalAno1 { get; set; }
        public decimal TotalAno2 { get; set; }
        public decimal TotalAno3 { get; set; }
        public decimal TotalAno4 { get; set; }
        public decimal TotalAno5 { get; set; }
    }
}
