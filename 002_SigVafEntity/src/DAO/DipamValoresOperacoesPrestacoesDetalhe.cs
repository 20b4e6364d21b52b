/*
 * One CFOP line under a DipamValoresOperacoesPrestacoes entry, linked by
 * idValoresOperacoesPrestacoes. It holds valorContabil, baseCalculo, isento and outros as text.
 */
namespace SigVaf.Entity.DAO
{
    public partial class DipamValoresOperacoesPrestacoesDetalhe
    {
        public int idValoresOperacoesPrestacoesDetalhe { get; set; }
        public int idValoresOperacoesPrestacoes { get; set; }
        /// <summary>
        /// Text, so a code with leading zeros keeps them, unlike the numeric keys elsewhere.
        /// </summary>
        public string cfop { get; set; }
        public string valorContabil { get; set; }
        public string baseCalculo { get; set; }
        public string isento { get; set; }
        public string outros { get; set; }
    
        public virtual DipamValoresOperacoesPrestacoes DipamValoresOperacoesPrestacoes { get; set; }
    }
}
