/*
 * Links an origin CFOP to a destination CFOP, with an ativo flag and a registration date.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    
    public partial class RelacionamentoCFOP
    {
        public int idRelacionamento { get; set; }
        /// <summary>
        /// Two ids for the same CFOP table. The two navigation properties CFOP and CFOP1 are named
        /// without saying which id each one follows.
        /// </summary>
        public int idCFOPOrigem { get; set; }
        public int idCFOPDestino { get; set; }
        public bool ativo { get; set; }
        public System.DateTime dataCadastro { get; set; }
    
        public virtual CFOP CFOP { get; set; }
        public virtual CFOP CFOP1 { get; set; }
    }
}
