/*
 * Status lookup shared by RJDeclaracao and SPDocumentoFiscal; the constructor starts both
 * back-reference collections empty, so a new instance can be added to without null checks.
 */
using System.Collections.Generic;

namespace SigVaf.Entity.DAO
{
    public partial class StatusDeclaracao
    {
        public StatusDeclaracao()
        {
            this.RJDeclaracao = new HashSet<RJDeclaracao>();
            this.SPDocumentoFiscal = new HashSet<SPDocumentoFiscal>();
        }
    
        public int idStatusDeclaracao { get; set; }
        public string descricao { get; set; }
    
        public virtual ICollection<RJDeclaracao> RJDeclaracao { get; set; }
        public virtual ICollection<SPDocumentoFiscal> SPDocumentoFiscal { get; set; }
    }
}
