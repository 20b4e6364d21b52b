/*
 * One chave/valor parameter with a descricao, an ativo flag and a registration date.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    
    public partial class Parametros
    {
        public int idParametro { get; set; }
        public string chave { get; set; }
        public string valor { get; set; }
        public string descricao { get; set; }
        /// <summary>
        /// A new instance has ativo false and dataCadastro DateTime.MinValue until they are set.
        /// </summary>
        public bool ativo { get; set; }
        public System.DateTime dataCadastro { get; set; }
    }
}
