/*
 * A Pessoa row with contact fields. It can link to a Status and a Usuario, and it owns a set of
 * Endereco rows.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    using System.Collections.Generic;
    
    public partial class Pessoa
    {
        public Pessoa()
        {
            // Starts the address set empty, so addresses can be added to a new Pessoa at once.
            this.Endereco = new HashSet<Endereco>();
        }
    
        public int idPessoa { get; set; }
        /// <summary>
        /// Both idStatus and idUsuario are nullable, unlike Contribuinte's required idStatus, so a
        /// Pessoa may have neither.
        /// </summary>
        public Nullable<int> idStatus { get; set; }
        public Nullable<int> idUsuario { get; set; }
        /// <summary>
        /// A nullable long, so leading zeros are dropped when stored, and null means absent.
        /// </summary>
        public Nullable<long> cpfCnpj { get; set; }
        public string nome { get; set; }
        public Nullable<int> matricula { get; set; }
        public string ddd { get; set; }
        public string telefone { get; set; }
        public string email { get; set; }
        public System.DateTime dataCadastro { get; set; }
    
        public virtual ICollection<Endereco> Endereco { get; set; }
        public virtual Status Status { get; set; }
        public virtual Usuario Usuario { get; set; }
    }
}
