/*
 * Cidade and Bairro text paired with one decimal TotalVA.
 */
namespace SigVaf.Entity.Model.Reports
{ 
    public class PorRegiaoReport
    {
        public string Cidade { get; set; }
        public string Bairro { get; set; }
        public decimal TotalVA { get; set; }
    }
}
