/*
 * Join entity linking one CNAE to one Contribuinte by their ids, with a flag marking the principal
 * one.
 */
namespace SigVaf.Entity.DAO
{
    public partial class CNAEContribuinte
    {
        public int idCNAEContribuinte { get; set; }
        public int idCNAE { get; set; }
        public int idContribuinte { get; set; }
        public bool principal { get; set; }
    
        public virtual CNAE CNAE { get; set; }
        public virtual Contribuinte Contribuinte { get; set; }
    }
}
