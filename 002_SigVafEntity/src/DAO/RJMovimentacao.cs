/*
 * One movimentacao entry of an RJDeclaracao, with an optional sequence number, an optional decimal
 * valor and five free-text complement fields.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    
    public partial class RJMovimentacao
    {
        public int idMovimentacao { get; set; }
        public string tipo { get; set; }
        public long idDeclaracao { get; set; }
        public long identificador { get; set; }
        /// <summary>
        /// Nullable, so ordering by it puts entries without a sequence together.
        /// </summary>
        public Nullable<int> seqOcorrencia { get; set; }
        public Nullable<decimal> valor { get; set; }
        public string descricaoComple { get; set; }
        /// <summary>
        /// valorComple1 to valorComple5 are strings even when they hold amounts, so they must be
        /// parsed to be used as numbers.
        /// </summary>
        public string valorComple1 { get; set; }
        public string valorComple2 { get; set; }
        public string valorComple3 { get; set; }
        public string valorComple4 { get; set; }
        public string valorComple5 { get; set; }
        public System.DateTime dataCadastro { get; set; }
    
        public virtual RJDeclaracao RJDeclaracao { get; set; }
    }
}
