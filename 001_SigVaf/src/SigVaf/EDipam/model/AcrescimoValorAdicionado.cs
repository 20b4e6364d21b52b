/*
 * Holds one coded addition to the added value, with its amount kept as text.
 */
namespace SigVaf.EDipam.model
{
    public class AcrescimoValorAdicionado
    {
        public string Codigo { get; set; }

        public string Descricao { get; set; }

        public string Valor { get; set; }

    }
}
