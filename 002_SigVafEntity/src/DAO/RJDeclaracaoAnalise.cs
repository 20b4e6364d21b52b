/*
 * Records one analysis of an RJEntradaSaida line within an RJDeclaracao by a user, with a
 * comentario and a gerarNotificacao flag.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    
    public partial class RJDeclaracaoAnalise
    {
        public int idDeclaracaoAnalise { get; set; }
        /// <summary>
        /// A long, to match RJDeclaracao's key, while idEntradaSaida is an int, matching
        /// RJEntradaSaida.
        /// </summary>
        public long idDeclaracao { get; set; }
        public int idEntradaSaida { get; set; }
        public int idUsuario { get; set; }
        public System.DateTime data { get; set; }
        /// <summary>
        /// A non-nullable bool, so it defaults to false.
        /// </summary>
        public bool gerarNotificacao { get; set; }
        public string comentario { get; set; }
        public System.DateTime dataCadastro { get; set; }
    
        public virtual RJDeclaracao RJDeclaracao { get; set; }
        public virtual RJEntradaSaida RJEntradaSaida { get; set; }
        public virtual Usuario Usuario { get; set; }
    }
}
