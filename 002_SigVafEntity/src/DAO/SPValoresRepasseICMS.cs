/*
 * Holds one indSemana's amounts for an SPRepasseICMS, linked through idRepasse, with a collection
 * period string, credit date and four nullable amounts.
 */
using System;

namespace SigVaf.Entity.DAO
{
    public partial class SPValoresRepasseICMS
    {
        public int idValoresRepasse { get; set; }
        public int idRepasse { get; set; }
        public int indSemana { get; set; }
        public string periodoArrecadacao { get; set; }
        public Nullable<System.DateTime> dataCredito { get; set; }
        /// <summary>
        /// Each amount may be null on its own, so sums must treat null apart from zero.
        /// </summary>
        public Nullable<decimal> icms { get; set; }
        public Nullable<decimal> ipi { get; set; }
        public Nullable<decimal> compFinanc { get; set; }
        public Nullable<decimal> ipva { get; set; }
    
        public virtual SPRepasseICMS SPRepasseICMS { get; set; }
    }
}
