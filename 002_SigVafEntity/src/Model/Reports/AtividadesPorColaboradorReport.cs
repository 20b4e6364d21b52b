/*
 * One report row: a Colaborador name and an integer activity count.
 */
namespace SigVaf.Entity.Model.Reports
{
    public class AtividadesPorColaboradorReport
    {
        public string Colaborador { get; set; }
        public int TotalAtividade { get; set; }
    }
}
