/*
 * Holds one coded deduction from the added value, with its amount kept as text.
 */
namespace SigVaf.EDipam.model
{
    public class DeducoesValorAdicionado
    {
        public string Codigo { get; set; }

        public string Descricao { get; set; }

        public string Valor { get; set; }

    }
}
