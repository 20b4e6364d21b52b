/*
 * Entity for a CFOP record holding its numeric code, description, usage text, a CompoeVAF flag and
 * a registration date, plus collections of the rows that refer to it.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    using System.Collections.Generic;
    
    public partial class CFOP
    {
        /// <summary>
        /// Every collection starts as an empty HashSet, so a new instance can be filled and saved
        /// without null checks.
        /// </summary>
        public CFOP()
        {
            this.RJEntradaSaida = new HashSet<RJEntradaSaida>();
            this.Formulas = new HashSet<Formulas>();
            this.Regras = new HashSet<Regras>();
            this.RelacionamentoCFOP = new HashSet<RelacionamentoCFOP>();
            this.RelacionamentoCFOP1 = new HashSet<RelacionamentoCFOP>();
            this.SPDetalhesCFOP = new HashSet<SPDetalhesCFOP>();
        }
    
        public int idCFOP { get; set; }
        public int codigoFiscalOperacao { get; set; }
        public string descricao { get; set; }
        public string utilizacao { get; set; }
        public bool CompoeVAF { get; set; }
        public System.DateTime dataCadastro { get; set; }
    
        public virtual ICollection<RJEntradaSaida> RJEntradaSaida { get; set; }
        public virtual ICollection<Formulas> Formulas { get; set; }
        public virtual ICollection<Regras> Regras { get; set; }
        /// <summary>
        /// Two collections of the same RelacionamentoCFOP type are kept apart, each holding its own
        /// set of rows.
        /// </summary>
        public virtual ICollection<RelacionamentoCFOP> RelacionamentoCFOP { get; set; }
        public virtual ICollection<RelacionamentoCFOP> RelacionamentoCFOP1 { get; set; }
        public virtual ICollection<SPDetalhesCFOP> SPDetalhesCFOP { get; set; }
    }
}
