/*
 * Represents one reference month's transfer for a Municipio, grouped under an SPTotalRepasseICMS
 * and holding SPValoresRepasseICMS rows, whose collection starts empty.
 */
using System.Collections.Generic;

namespace SigVaf.Entity.DAO
{
    public partial class SPRepasseICMS
    {
        public SPRepasseICMS()
        {
            this.SPValoresRepasseICMS = new HashSet<SPValoresRepasseICMS>();
        }
    
        public int idRepasse { get; set; }
        public int idMunicipio { get; set; }
        public int idTotalRepasse { get; set; }
        /// <summary>
        /// Reference month paired with anoRef; the class enforces no range on either.
        /// </summary>
        public int mesRef { get; set; }
        public int anoRef { get; set; }
    
        public virtual Municipio Municipio { get; set; }
        public virtual SPTotalRepasseICMS SPTotalRepasseICMS { get; set; }
        public virtual ICollection<SPValoresRepasseICMS> SPValoresRepasseICMS { get; set; }
    }
}
