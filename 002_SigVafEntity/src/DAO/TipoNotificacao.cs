using System.Collections.Generic;

namespace SigVaf.Entity.DAO
{
    public partial class TipoNotificacao
    {
        /// <summary>
        /// Notification type lookup grouping RJNotificacao, SPNotificacao and the TextoNotificacao
        /// rows with its standard texts; the constructor gives all three collections empty
        /// HashSets, so a new instance can be filled directly.
        /// </summary>
        public TipoNotificacao()
        {
            this.RJNotificacao = new HashSet<RJNotificacao>();
            this.SPNotificacao = new HashSet<SPNotificacao>();
            this.TextoNotificacao = new HashSet<TextoNotificacao>();
        }
    
        public int idTipoNotificacao { get; set; }
        public string descricao { get; set; }
    
        public virtual ICollection<RJNotificacao> RJNotificacao { get; set; }
        public virtual ICollection<SPNotificacao> SPNotificacao { get; set; }
        public virtual ICollection<TextoNotificacao> TextoNotificacao { get; set; }
    }
}
