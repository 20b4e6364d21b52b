/*
 * Two strings: a Codigo and its Prontuario text.
 */
namespace SigVaf.Entity.Model.Reports
{
    public class ProntuarioFiscalReport
    {
        public string Codigo { get; set; }
        public string Prontuario { get; set; }
    }
}
