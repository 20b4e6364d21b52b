/*
 * Holds three standard text fields for one TipoNotificacao, matched through idTipoNotificacao,
 * plus the date the row was registered.
 */
using System;

namespace SigVaf.Entity.DAO
{
    public partial class TextoNotificacao
    {
        public int idTextoNotificacao { get; set; }
        public int idTipoNotificacao { get; set; }
        public string textoPadrao01 { get; set; }
        public string textoPadrao02 { get; set; }
        public string textoPadrao03 { get; set; }
        public System.DateTime dataCadastro { get; set; }
    
        public virtual TipoNotificacao TipoNotificacao { get; set; }
    }
}
