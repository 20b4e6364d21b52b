/*
 * A rule for a CFOP, scoped to an Estado and optionally to a CNAE. It holds regra, regraExpressao
 * and msgCritica.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    
    public partial class Regras
    {
        public int idRegra { get; set; }
        public string idEstado { get; set; }
        /// <summary>
        /// Nullable, so a rule can have no CNAE, while idCFOP is required.
        /// </summary>
        public Nullable<int> idCNAE { get; set; }
        public int idCFOP { get; set; }
        public string regra { get; set; }
        public string regraExpressao { get; set; }
        public string msgCritica { get; set; }
        /// <summary>
        /// Nullable here, unlike most dataCadastro fields, so a rule may have no registration date.
        /// </summary>
        public Nullable<System.DateTime> dataCadastro { get; set; }
    
        public virtual CFOP CFOP { get; set; }
        public virtual CNAE CNAE { get; set; }
        public virtual Estado Estado { get; set; }
    }
}
