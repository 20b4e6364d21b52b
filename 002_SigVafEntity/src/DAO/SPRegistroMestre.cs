/*
 * Holds one master record with its generation date, time and version strings; the constructor
 * gives its SPDocumentoFiscal set an empty HashSet, so it is never null on a new instance.
 */
using System;
using System.Collections.Generic;

namespace SigVaf.Entity.DAO
{
    public partial class SPRegistroMestre
    {
        public SPRegistroMestre()
        {
            this.SPDocumentoFiscal = new HashSet<SPDocumentoFiscal>();
        }
    
        public int idRegistroMestre { get; set; }
        public string cr { get; set; }
        public string tipoDocumento { get; set; }
        public System.DateTime dataGeracao { get; set; }
        /// <summary>
        /// Time of generation kept apart from dataGeracao; combine both for a full timestamp.
        /// </summary>
        public System.TimeSpan horaGeracao { get; set; }
        public string versaoFrontEnd { get; set; }
        public string versaoPreformatado { get; set; }
        public string q05 { get; set; }
    
        public virtual ICollection<SPDocumentoFiscal> SPDocumentoFiscal { get; set; }
    }
}
