namespace SigVaf.Entity.Model.Reports
{
    /// <summary>
    /// Delivery control row per taxpayer.
    /// </summary>
    public class ControleEntregaReport
    {
    }
}
