/*
 * Records one nf entry with cr, date, value and destination CNPJ and municipality, optionally tied
 * to an SPDetalhesInterestaduais row.
 */
using System;

namespace SigVaf.Entity.DAO
{
    public partial class SPZFMALC
    {
        public int idZFMALC { get; set; }
        /// <summary>
        /// Nullable, so a row may exist with no SPDetalhesInterestaduais parent.
        /// </summary>
        public Nullable<int> idDetalhesInterestaduais { get; set; }
        public string cr { get; set; }
        public string nf { get; set; }
        public Nullable<System.DateTime> data { get; set; }
        public Nullable<decimal> valor { get; set; }
        public string cnpjDest { get; set; }
        public string municipioDest { get; set; }
    
        public virtual SPDetalhesInterestaduais SPDetalhesInterestaduais { get; set; }
    }
}
