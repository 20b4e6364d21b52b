namespace SigVaf.Entity.Model.Reports
{
    /// <summary>
    /// Delivery control row per taxpayer: how many delivery receipts it has.
    /// </summary>
    public class ControleEntregaReport
    {
        public string Ie { get; set; }
        public string Documento { get; set; }
        public string RazaoSocial { get; set; }
        public int TotalProtocolo { get; set; }
    }
}
