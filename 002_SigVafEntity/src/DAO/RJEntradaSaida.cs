/*
 * One entrada or saida line of an RJDeclaracao for a required CFOP, with nullable decimal amounts
 * and any RJDeclaracaoAnalise rows made against it.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    using System.Collections.Generic;
    
    public partial class RJEntradaSaida
    {
        public RJEntradaSaida()
        {
            // Starts the analysis set empty, so analyses can be added to a new line.
            this.RJDeclaracaoAnalise = new HashSet<RJDeclaracaoAnalise>();
        }
    
        public int idEntradaSaida { get; set; }
        /// <summary>
        /// The kind of line is a free string, with no restriction in this class.
        /// </summary>
        public string tipo { get; set; }
        public long idDeclaracao { get; set; }
        public long identificador { get; set; }
        /// <summary>
        /// Required here, unlike Formulas where idCFOP is nullable.
        /// </summary>
        public int idCFOP { get; set; }
        /// <summary>
        /// All amounts are nullable decimals. For valorContabil 100 and valorImpostos null,
        /// valorContabil + valorImpostos is null, so totals must substitute zero explicitly if that
        /// is wanted.
        /// </summary>
        public Nullable<decimal> valorContabil { get; set; }
        public Nullable<decimal> valorBaseCalculos { get; set; }
        public Nullable<decimal> valorImpostos { get; set; }
        public Nullable<decimal> valorOperacoesIsentas { get; set; }
        public Nullable<decimal> valorOutrasOperacoes { get; set; }
        public Nullable<decimal> valorBaseCalculosST { get; set; }
        public Nullable<decimal> valorImpostoRetidoST { get; set; }
        public System.DateTime dataCadastro { get; set; }
    
        public virtual CFOP CFOP { get; set; }
        public virtual RJDeclaracao RJDeclaracao { get; set; }
        public virtual ICollection<RJDeclaracaoAnalise> RJDeclaracaoAnalise { get; set; }
    }
}
