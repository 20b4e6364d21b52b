/*
 * Entity for a contador record with status, identification numbers, contact fields and
 * registration date, plus the declarations, addresses and contribuintes that refer to it.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    using System.Collections.Generic;
    
    public partial class Contador
    {
        /// <summary>
        /// Collections start as empty HashSets so a new record can take related rows before it is
        /// saved.
        /// </summary>
        public Contador()
        {
            this.RJDeclaracao = new HashSet<RJDeclaracao>();
            this.Endereco = new HashSet<Endereco>();
            this.Contribuinte = new HashSet<Contribuinte>();
        }
    
        public int idContador { get; set; }
        public int idStatus { get; set; }
        /// <summary>
        /// cpfCnpj and crc are nullable, so a record may be stored without them.
        /// </summary>
        public Nullable<long> cpfCnpj { get; set; }
        public string razaoSocial { get; set; }
        public string fantasia { get; set; }
        public Nullable<long> crc { get; set; }
        public string ddd { get; set; }
        public string telefone { get; set; }
        public string email { get; set; }
        public System.DateTime dataCadastro { get; set; }
    
        public virtual Status Status { get; set; }
        public virtual ICollection<RJDeclaracao> RJDeclaracao { get; set; }
        public virtual ICollection<Endereco> Endereco { get; set; }
        public virtual ICollection<Contribuinte> Contribuinte { get; set; }
    }
}
