/*
 * Activity code and description text paired with a single decimal TotalVA.
 */
namespace SigVaf.Entity.Model.Reports
{
    public class PorAtividadeReport
    {
        public string Codigo { get; set; }
        public string DescricaoAtividade { get; set; }
        public decimal TotalVA { get; set; }
    }
}
