/*
 * Has the same seven string columns as ApuracaoOperacoesProprias but is a separate type; Total and
 * Valor stay text.
 */
namespace SigVaf.Entity.Model.GiaMDB
{
    public class ApuracaoSubstituicaoTributaria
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
