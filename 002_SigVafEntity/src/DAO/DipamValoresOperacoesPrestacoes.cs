/*
 * One referencia/protocolo entry under a Dipam, with totals held as text. Each entry owns
 * CFOP-level detail rows that link back to it through idValoresOperacoesPrestacoes.
 */
namespace SigVaf.Entity.DAO
{
    using System.Collections.Generic;
    
    public partial class DipamValoresOperacoesPrestacoes
    {
        public DipamValoresOperacoesPrestacoes()
        {
            // Starts the detail set empty, so new entries accept details at once.
            this.DipamValoresOperacoesPrestacoesDetalhe = new HashSet<DipamValoresOperacoesPrestacoesDetalhe>();
        }
    
        public int idValoresOperacoesPrestacoes { get; set; }
        public int idDipam { get; set; }
        public string referencia { get; set; }
        public string protocolo { get; set; }
        public string tipo { get; set; }
        public string dataEntrega { get; set; }
        public string regimeTributario { get; set; }
        /// <summary>
        /// totalSaidas, totalEntradas, va and excl are strings, so computing a value from them
        /// means parsing them first.
        /// </summary>
        public string totalSaidas { get; set; }
        public string totalEntradas { get; set; }
        public string va { get; set; }
        public string excl { get; set; }
    
        public virtual Dipam Dipam { get; set; }
        public virtual ICollection<DipamValoresOperacoesPrestacoesDetalhe> DipamValoresOperacoesPrestacoesDetalhe { get; set; }
    }
}
