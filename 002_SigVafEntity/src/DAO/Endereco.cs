/*
 * One address row that can belong to a Contribuinte, a Contador or a Pessoa, and that refers to an
 * Estado by its string key.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    
    public partial class Endereco
    {
        public int idEndereco { get; set; }
        public string idEstado { get; set; }
        /// <summary>
        /// All three owner ids are nullable. Nothing in this class requires exactly one of them to
        /// be set, so a row may have none, one or several.
        /// </summary>
        public Nullable<int> idContribuinte { get; set; }
        public Nullable<int> idContador { get; set; }
        public Nullable<int> idPessoa { get; set; }
        public string endereco1 { get; set; }
        public string numero { get; set; }
        public string complemento { get; set; }
        public string bairro { get; set; }
        public string cidade { get; set; }
        /// <summary>
        /// Text, so leading zeros stay intact.
        /// </summary>
        public string cep { get; set; }
    
        public virtual Contador Contador { get; set; }
        public virtual Contribuinte Contribuinte { get; set; }
        public virtual Estado Estado { get; set; }
        public virtual Pessoa Pessoa { get; set; }
    }
}
