/*
 * Row identified by Ie, Documento and RazaoSocial, with a decimal TotalVA and TotalPercent.
 */
namespace SigVaf.Entity.Model.Reports
{   
    public class CurvaABCPorContribuinteReport
    {
        public string Ie { get; set; }
		public string Documento { get; set; }
        public string RazaoSocial { get; set; }
        public decimal TotalVA { get; set; }
        public decimal TotalPercent { get; set; }
    }   
}
