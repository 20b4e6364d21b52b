/*
 * Colaborador and status text with a decimal TotalAtividade, unlike the integer count in
 * AtividadesPorColaboradorReport.
 */
namespace SigVaf.Entity.Model.Reports
{
    public class StatusAtividadePorColaboradorReport
    {
        public string Colaborador { get; set; }
        public string StatusAtividade { get; set; }
        public decimal TotalAtividade { get; set; }
    }
}
