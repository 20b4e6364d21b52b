/*
 * Holds one CFOP row of a period's operations, with accounting value, tax base, exempt and other
 * amounts all kept as strings.
 */
namespace SigVaf.EDipam.model
{
    public class ValoresOperacoesPrestacoesDetalhe
    {
        public string CFOP { get; set; }
        public string ValorContabil { get; set; }
        public string BaseCalculo { get; set; }
        public string Isento { get; set; }
        public string Outros { get; set; }
    }
}
