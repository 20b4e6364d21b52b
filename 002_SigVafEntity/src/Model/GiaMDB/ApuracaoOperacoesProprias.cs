/*
 * Flat row of string columns without navigation properties; even Total and Valor are text that
 * callers must parse.
 */
namespace SigVaf.Entity.Model.GiaMDB
{
    public class ApuracaoOperacoesProprias
    {
        public string NroLinha { get; set; }
        public string NroGia { get; set; }
        public string Campo { get; set; }
        public string Linha { get; set; }
        public string CodSubItem { get; set; }
        public string Total { get; set; }
        public string Valor { get; set; }
    }

}
