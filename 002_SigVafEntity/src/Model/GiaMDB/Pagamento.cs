/*
 * A Pagamento entry under a GIA. Data and every amount, from Valor to HonorariosAdvocaticios, are
 * strings, so whoever reads them must parse dates and numbers.
 */
namespace SigVaf.Entity.Model.GiaMDB
{
    public class Pagamento
    {
        public string NroGIA { get; set; }
        public string OpProprias { get; set; }
        public string PagtoID { get; set; }
        public string Data { get; set; }
        public string Valor { get; set; }
        public string JurosMora { get; set; }
        public string MultaMora_Infracao { get; set; }
        public string AcrescimoFinanceiro { get; set; }
        public string HonorariosAdvocaticios { get; set; }
        public string Observacoes { get; set; }
        public GIA GIA { get; set; }
    }

}
