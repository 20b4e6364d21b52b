/*
 * One interstate entrada line of an RJDeclaracao, by codigoUF, with nullable decimal amounts.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    
    public partial class RJEntradaInterestaduais
    {
        public int idEntradaInterestaduais { get; set; }
        public string tipo { get; set; }
        /// <summary>
        /// A long, matching RJDeclaracao.idDeclaracao. identificador is copied alongside it and not
        /// checked against the parent here.
        /// </summary>
        public long idDeclaracao { get; set; }
        public long identificador { get; set; }
        /// <summary>
        /// Nullable, so a line may have no UF code.
        /// </summary>
        public Nullable<int> codigoUF { get; set; }
        /// <summary>
        /// Each amount is nullable, so a sum across lines needs null handling, such as
        /// GetValueOrDefault(), or one null makes the total null.
        /// </summary>
        public Nullable<decimal> valorContabil { get; set; }
        public Nullable<decimal> valorBaseCalculo { get; set; }
        public Nullable<decimal> valorOutrasOperacoes { get; set; }
        public Nullable<decimal> valorPetroleoEnergia { get; set; }
        public Nullable<decimal> valorOutrosProdutos { get; set; }
        public System.DateTime dataCadastro { get; set; }
    
        public virtual RJDeclaracao RJDeclaracao { get; set; }
    }
}
