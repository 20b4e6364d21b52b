/*
 * A notification on an RJDeclaracao, with a type, a status, the issuing user, a file name and a
 * return date.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    
    public partial class RJNotificacao
    {
        public int idNotificacao { get; set; }
        public long idDeclaracao { get; set; }
        public int idTipoNotificacao { get; set; }
        public int idStatusNotificacao { get; set; }
        public int idUsuario { get; set; }
        public string nomeArquivo { get; set; }
        /// <summary>
        /// Non-nullable, so a notification with no return yet still holds some DateTime,
        /// DateTime.MinValue by default.
        /// </summary>
        public System.DateTime dataRetorno { get; set; }
        public System.DateTime dataCadastro { get; set; }
    
        public virtual RJDeclaracao RJDeclaracao { get; set; }
        public virtual StatusNotificacao StatusNotificacao { get; set; }
        public virtual TipoNotificacao TipoNotificacao { get; set; }
        public virtual Usuario Usuario { get; set; }
    }
}
