/*
 * Plain data holder for one GIA entry, with every value, including date and amount, kept as an
 * unparsed string, plus a DetalhesInterUFs object.
 */
namespace SigVaf.Entity.Model.GiaMDB
{
    public class ZFMALC
    {
        public string NroGIA { get; set; }

        public string CFOP { get; set; }

        public string UF { get; set; }

        public string NroLancamento { get; set; }

        public string NF { get; set; }

        public string Data { get; set; }

        public string Valor { get; set; }

        public string CNPJDest { get; set; }

        public string MunicipioDest { get; set; }

        public DetalhesInterUFs DetalhesInterUFs { get; set; }
    }
}
