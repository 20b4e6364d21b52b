/*
 * String columns, with Valor also held as text, plus a GIA reference kept next to the NroGIA
 * string.
 */
namespace SigVaf.Entity.Model.GiaMDB
{
    public class DIPAM
    {
        public string NroGIA { get; set; }
        public string Codigo { get; set; }
        public string CodDIPAM{ get; set; }
        public string Municipio { get; set; }
        public string Valor { get; set; }
        public GIA GIA { get; set; }
    }
}
