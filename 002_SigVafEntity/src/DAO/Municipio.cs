/*
 * A municipio row that belongs to one Estado by its string idEstado and has codFazendaSP and
 * codSIAFI codes. It has two child collections, SPPrevisaoRepasseICMS and SPRepasseICMS.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    using System.Collections.Generic;
    
    public partial class Municipio
    {
        public Municipio()
        {
            // Both collections start empty so new rows can have children added.
            this.SPPrevisaoRepasseICMS = new HashSet<SPPrevisaoRepasseICMS>();
            this.SPRepasseICMS = new HashSet<SPRepasseICMS>();
        }
    
        public int idMunicipio { get; set; }
        /// <summary>
        /// A nullable int, so null means no code, and a code written with leading zeros loses them.
        /// </summary>
        public Nullable<int> codFazendaSP { get; set; }
        public string codSIAFI { get; set; }
        public string idEstado { get; set; }
        public string nomeMunicipio { get; set; }
        /// <summary>
        /// Text here, unlike the long cpfCnpj elsewhere, so leading zeros are kept.
        /// </summary>
        public string cnpjMunicipio { get; set; }
    
        public virtual Estado Estado { get; set; }
        public virtual ICollection<SPPrevisaoRepasseICMS> SPPrevisaoRepasseICMS { get; set; }
        public virtual ICollection<SPRepasseICMS> SPRepasseICMS { get; set; }
    }
}
