/*
 * Describes a user account with its Perfil, Status and Estado links and the many records tied to
 * it. The constructor sets each of its eleven collections to an empty HashSet, so a new Usuario
 * returns no null collection until a setter replaces one.
 */
using System;
using System.Collections.Generic;

namespace SigVaf.Entity.DAO
{
    public partial class Usuario
    {
        public Usuario()
        {
            this.MacAddressUsuario = new HashSet<MacAddressUsuario>();
            this.Pessoa = new HashSet<Pessoa>();
            this.ProtocoloEntrega = new HashSet<ProtocoloEntrega>();
            this.RJAtividade = new HashSet<RJAtividade>();
            // A separate set from RJAtividade though both hold RJAtividade items, so one activity
            // may sit in either, both or neither; keep the two apart when changing one.
            this.RJAtividade1 = new HashSet<RJAtividade>();
            this.RJDeclaracaoAnalise = new HashSet<RJDeclaracaoAnalise>();
            this.RJNotificacao = new HashSet<RJNotificacao>();
            this.SPAtividade = new HashSet<SPAtividade>();
            this.SPAtividade1 = new HashSet<SPAtividade>();
            this.SPDocumentoFiscalAnalise = new HashSet<SPDocumentoFiscalAnalise>();
            this.SPNotificacao = new HashSet<SPNotificacao>();
        }
    
        public int idUsuario { get; set; }
        public int idPerfil { get; set; }
        public int idStatus { get; set; }
        /// <summary>
        /// Unlike the int keys beside it, the Estado key is a string.
        /// </summary>
        public string idEstado { get; set; }
        public string login { get; set; }
        public string senha { get; set; }
        public System.DateTime dataCadastro { get; set; }
        /// <summary>
        /// Flag paired with the MacAddressUsuario collection; this class itself does no checking
        /// against it.
        /// </summary>
        public bool validaMac { get; set; }
    
        public virtual Estado Estado { get; set; }
        public virtual ICollection<MacAddressUsuario> MacAddressUsuario { get; set; }
        public virtual Perfil Perfil { get; set; }
        public virtual ICollection<Pessoa> Pessoa { get; set; }
        public virtual ICollection<ProtocoloEntrega> ProtocoloEntrega { get; set; }
        public virtual ICollection<RJAtividade> RJAtividade { get; set; }
        public virtual ICollection<RJAtividade> RJAtividade1 { get; set; }
        public virtual ICollection<RJDeclaracaoAnalise> RJDeclaracaoAnalise { get; set; }
        public virtual ICollection<RJNotificacao> RJNotificacao { get; set; }
        public virtual ICollection<SPAtividade> SPAtividade { get; set; }
        /// <summary>
        /// Likewise a set distinct from SPAtividade, filled and read on its own.
        /// </summary>
        public virtual ICollection<SPAtividade> SPAtividade1 { get; set; }
        public virtual ICollection<SPDocumentoFiscalAnalise> SPDocumentoFiscalAnalise { get; set; }
        public virtual ICollection<SPNotificacao> SPNotificacao { get; set; }
        public virtual Status Status { get; set; }
    }
}
