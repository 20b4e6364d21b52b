/*
 * Row for one municipality and month, with the month given both as the integer iMes and as the
 * text mes, followed by four decimal amounts.
 */
namespace SigVaf.Entity.Model.Reports
{
    public class SPRepasseICMSReport
    {
        public int codFazendaSP { get; set; }
        public string nomeMunicipio { get; set; }
        public int iMes { get; set; }
        public string mes { get; set; }
        public int ano { get; set; }
        public decimal valorIcms { get; set; }
        public decimal valorIpi { get; set; }
        public decimal valorCompFinanc { get; set; }
        public decimal valorIpva { get; set; }
    }
}
