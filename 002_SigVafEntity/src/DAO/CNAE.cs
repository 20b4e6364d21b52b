/*
 * Entity for a CNAE code with description and registration date, linked to contribuintes through
 * CNAEContribuinte rows and to rules.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    using System.Collections.Generic;
    
    public partial class CNAE
    {
        public CNAE()
        {
            // Collections start empty so a new instance never exposes a null set.
            this.CNAEContribuinte = new HashSet<CNAEContribuinte>();
            this.Regras = new HashSet<Regras>();
        }
    
        public int idCNAE { get; set; }
        public string codigo { get; set; }
        public string descricao { get; set; }
        public System.DateTime dataCadastro { get; set; }
    
        public virtual ICollection<CNAEContribuinte> CNAEContribuinte { get; set; }
        public virtual ICollection<Regras> Regras { get; set; }
    }
}
