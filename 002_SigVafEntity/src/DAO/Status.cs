/*
 * Lookup row with an id and description, referenced by Contador, Contribuinte, Pessoa and Usuario;
 * the constructor gives all four collections empty HashSets, so none is null on a new instance.
 */
using System.Collections.Generic;

namespace SigVaf.Entity.DAO
{
    public partial class Status
    {
        public Status()
        {
            this.Contador = new HashSet<Contador>();
            this.Contribuinte = new HashSet<Contribuinte>();
            this.Pessoa = new HashSet<Pessoa>();
            this.Usuario = new HashSet<Usuario>();
        }
    
        public int idStatus { get; set; }
        public string descricao { get; set; }
    
        public virtual ICollection<Contador> Contador { get; set; }
        public virtual ICollection<Contribuinte> Contribuinte { get; set; }
        public virtual ICollection<Pessoa> Pessoa { get; set; }
        public virtual ICollection<Usuario> Usuario { get; set; }
    }
}
