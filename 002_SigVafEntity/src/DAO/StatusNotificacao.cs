/*
 * Status lookup shared by RJNotificacao and SPNotificacao; the constructor starts both
 * back-reference collections empty, so a new instance can be added to without null checks.
 */
using System.Collections.Generic;

namespace SigVaf.Entity.DAO
{
    public partial class StatusNotificacao
    {
        public StatusNotificacao()
        {
            this.RJNotificacao = new HashSet<RJNotificacao>();
            this.SPNotificacao = new HashSet<SPNotificacao>();
        }
    
        public int idStatusNotificacao { get; set; }
        public string descricao { get; set; }
    
        public virtual ICollection<RJNotificacao> RJNotificacao { get; set; }
        public virtual ICollection<SPNotificacao> SPNotificacao { get; set; }
    }
}
