/*
 * Ie, Documento and RazaoSocial text paired with a single decimal TotalVA.
 */
namespace SigVaf.Entity.Model.Reports
{    
    public class PorValorEconomicoReport
    {
        public string Ie { get; set; }
        public string Documento { get; set; }
        public string RazaoSocial { get; set; }
        public decimal TotalVA { get; set; }
    }
}
