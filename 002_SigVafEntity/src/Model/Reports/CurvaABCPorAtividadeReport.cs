/*
 * Activity row with a decimal TotalVA and its share given as TotalPercent.
 */
namespace SigVaf.Entity.Model.Reports
{
    public class CurvaABCPorAtividadeReport
    {
        public string Codigo { get; set; }
        public string DescricaoAtividade { get; set; }
        public decimal TotalVA { get; set; }
        public decimal TotalPercent { get; set; }
    }
}
