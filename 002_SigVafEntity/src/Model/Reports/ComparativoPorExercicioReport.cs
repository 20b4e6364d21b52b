/*
 * Row comparing an entry identified by Ie, Documento and RazaoSocial across five decimal totals,
 * TotalAno1 through TotalAno5.
 */
namespace SigVaf.Entity.Model.Reports
{
    public class ComparativoPorExercicioReport
    {
        public string Ie { get; set; }
        public string Documento { get; set; }
        public string RazaoSocial { get; set; }
        public decimal TotalAno1 { get; set; }
        public decimal TotalAno2 { get; set; }
        public decimal TotalAno3 { get; set; }
        public decimal TotalAno4 { get; set; }
        public decimal TotalAno5 { get; set; }
    }
}
