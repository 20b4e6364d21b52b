/*
 * Stores one forecast entry for an SPPrevisaoRepasseICMS, linked through idPrevisao, with an
 * optional credit date and ICMS amount per indSemana.
 */
using System;

namespace SigVaf.Entity.DAO
{
    public partial class SPValoresPrevisaoRepasseICMS
    {
        public int idValoresPrevisao { get; set; }
        public int idPrevisao { get; set; }
        /// <summary>
        /// Null when no credit date is set.
        /// </summary>
        public Nullable<System.DateTime> dataCredito { get; set; }
        public Nullable<decimal> icms { get; set; }
        public int indSemana { get; set; }
    
        public virtual SPPrevisaoRepasseICMS SPPrevisaoRepasseICMS { get; set; }
    }
}
