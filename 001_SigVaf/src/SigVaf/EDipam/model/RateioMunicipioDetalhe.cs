/*
 * Holds one coded detail line of a municipality's share, with its amount kept as text.
 */
namespace SigVaf.EDipam.model
{
    public class RateioMunicipioDetalhe
    {
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string Valor { get; set; }
    }
}
