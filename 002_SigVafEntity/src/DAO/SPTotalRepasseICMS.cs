/*
 * Carries nullable ICMS, IPI, compFinanc and IPVA totals shared by many SPRepasseICMS records,
 * whose collection starts as an empty HashSet.
 */
using System;
using System.Collections.Generic;

namespace SigVaf.Entity.DAO
{
    public partial class SPTotalRepasseICMS
    {
        public SPTotalRepasseICMS()
        {
            this.SPRepasseICMS = new HashSet<SPRepasseICMS>();
        }
    
        public int idTotalRepasse { get; set; }
        /// <summary>
        /// Null means no total is recorded, which differs from a zero total.
        /// </summary>
        public Nullable<decimal> totalIcms { get; set; }
        public Nullable<decimal> totalIpi { get; set; }
        public Nullable<decimal> totalCompFinanc { get; set; }
        public Nullable<decimal> totalIpva { get; set; }
    
        public virtual ICollection<SPRepasseICMS> SPRepasseICMS { get; set; }
    }
}
