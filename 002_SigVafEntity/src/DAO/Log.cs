/*
 * One log entry recording a usuario, a tabela, a record id, dados text and a timestamp.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    
    public partial class Log
    {
        public long idLog { get; set; }
        public string usuario { get; set; }
        /// <summary>
        /// The table and user are free text, with no navigation properties, so no key enforces that
        /// they exist.
        /// </summary>
        public string tabela { get; set; }
        public int idRegistro { get; set; }
        public string dados { get; set; }
        public System.DateTime data { get; set; }
    }
}
