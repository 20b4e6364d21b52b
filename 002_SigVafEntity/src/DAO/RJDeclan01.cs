/*
 * A header row with an anoBase, a generation date, type fields and optional entrega and processo
 * date ranges. It owns RJDeclan02 rows that carry its id01.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    using System.Collections.Generic;
    
    public partial class RJDeclan01
    {
        public RJDeclan01()
        {
            // Starts the child set empty.
            this.RJDeclan02 = new HashSet<RJDeclan02>();
        }
    
        public int id01 { get; set; }
        /// <summary>
        /// An int with no stated range, and it also appears on RJDeclan02.
        /// </summary>
        public int tipoRegistro { get; set; }
        public int anoBase { get; set; }
        public System.DateTime dataGeracao { get; set; }
        public string nomeMunicipio { get; set; }
        public string tipoDestino { get; set; }
        public string tipoNatureza { get; set; }
        public string tipoRecepcao { get; set; }
        public string marcaApuracao { get; set; }
        public string tipoApropriacao { get; set; }
        /// <summary>
        /// Each bound of both date ranges is nullable, so either end can be open.
        /// </summary>
        public Nullable<System.DateTime> dataEntregaInicial { get; set; }
        public Nullable<System.DateTime> dataEntregaFinal { get; set; }
        public Nullable<System.DateTime> dataProcessoInicial { get; set; }
        public Nullable<System.DateTime> dataProcessoFinal { get; set; }
        /// <summary>
        /// Numeric-looking values stored as text, so they must be parsed before use.
        /// </summary>
        public string numeroMaioresVA { get; set; }
        public string vaSuperior { get; set; }
        public string tipoCalculoVA { get; set; }
    
        public virtual ICollection<RJDeclan02> RJDeclan02 { get; set; }
    }
}
