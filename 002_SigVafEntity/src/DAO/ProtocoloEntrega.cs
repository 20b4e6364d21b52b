/*
 * Records a protocol generated for a usuario and ip, linked optionally to an SPDocumentoFiscal, an
 * RJDeclaracao or a SPED row.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    
    public partial class ProtocoloEntrega
    {
        public int idProtocoloEntrega { get; set; }
        /// <summary>
        /// Every link is nullable, and nothing in this class limits how many of them are set.
        /// </summary>
        public Nullable<int> idSPDocumentoFiscal { get; set; }
        /// <summary>
        /// A long, to match the long idDeclaracao key of RJDeclaracao.
        /// </summary>
        public Nullable<long> idRJDeclaracao { get; set; }
        public Nullable<int> idSPED { get; set; }
        public Nullable<int> idUsuario { get; set; }
        public System.DateTime dataGeracao { get; set; }
        public string ip { get; set; }
    
        public virtual RJDeclaracao RJDeclaracao { get; set; }
        public virtual SPDocumentoFiscal SPDocumentoFiscal { get; set; }
        public virtual SPED SPED { get; set; }
        public virtual Usuario Usuario { get; set; }
    }
}
