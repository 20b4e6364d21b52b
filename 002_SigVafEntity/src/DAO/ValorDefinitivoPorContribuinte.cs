/*
 * Stores one nullable value for a Contribuinte in an AnoRef, with free-text Tipo and Observacao.
 */
using System;

namespace SigVaf.Entity.DAO
{
    public partial class ValorDefinitivoPorContribuinte
    {
        public int Id { get; set; }
        public int IdContribuinte { get; set; }
        public string Observacao { get; set; }
        public string Tipo { get; set; }
        public Nullable<decimal> Valor { get; set; }
        public int AnoRef { get; set; }
    
        public virtual Contribuinte Contribuinte { get; set; }
    }
}
