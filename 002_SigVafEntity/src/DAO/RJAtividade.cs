/*
 * One activity on a Contribuinte, with a status, an origin user, an optional destination user, an
 * optional date and a comentario.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    
    public partial class RJAtividade
    {
        public int idAtividade { get; set; }
        public int idStatusAtividade { get; set; }
        public int idContribuinte { get; set; }
        /// <summary>
        /// The origin user is required and the destination user is nullable. The class has two
        /// Usuario navigation properties, Usuario and Usuario1, for these two ids.
        /// </summary>
        public int idUsuarioOrigem { get; set; }
        public Nullable<int> idUsuarioDestino { get; set; }
        /// <summary>
        /// Nullable, so an activity can exist with no date, while dataCadastro is always a value.
        /// </summary>
        public Nullable<System.DateTime> dataAtividade { get; set; }
        public string comentario { get; set; }
        public System.DateTime dataCadastro { get; set; }
    
        public virtual Contribuinte Contribuinte { get; set; }
        public virtual StatusAtividade StatusAtividade { get; set; }
        public virtual Usuario Usuario { get; set; }
        public virtual Usuario Usuario1 { get; set; }
    }
}
