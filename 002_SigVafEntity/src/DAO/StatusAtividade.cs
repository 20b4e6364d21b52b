/*
 * Status lookup shared by RJAtividade and SPAtividade; the constructor starts both back-reference
 * collections empty, so a new instance can be added to without null checks.
 */
using System.Collections.Generic;

namespace SigVaf.Entity.DAO
{
    public partial class StatusAtividade
    {
        public StatusAtividade()
        {
            this.RJAtividade = new HashSet<RJAtividade>();
            this.SPAtividade = new HashSet<SPAtividade>();
        }
    
        public int idStatusAtividade { get; set; }
        public string descricao { get; set; }
    
        public virtual ICollection<RJAtividade> RJAtividade { get; set; }
        public virtual ICollection<SPAtividade> SPAtividade { get; set; }
    }
}
