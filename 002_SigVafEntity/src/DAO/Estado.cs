/*
 * An Estado row keyed by a string id, with collections of every table here that refers to it:
 * files, addresses, formulas, municipios, rules, interstate details and users.
 */
namespace SigVaf.Entity.DAO
{
    using System.Collections.Generic;
    
    public partial class Estado
    {
        public Estado()
        {
            // Each collection starts empty, so a new Estado can have children added without null
            // checks.
            this.Arquivo = new HashSet<Arquivo>();
            this.Endereco = new HashSet<Endereco>();
            this.Formulas = new HashSet<Formulas>();
            // Formulas1 is a second, independent set of the same type as Formulas, matching the
            // two Estado references on Formulas. The same applies to SPDetalhesInterestaduais1.
            this.Formulas1 = new HashSet<Formulas>();
            this.Municipio = new HashSet<Municipio>();
            this.Regras = new HashSet<Regras>();
            this.SPDetalhesInterestaduais = new HashSet<SPDetalhesInterestaduais>();
            this.SPDetalhesInterestaduais1 = new HashSet<SPDetalhesInterestaduais>();
            this.Usuario = new HashSet<Usuario>();
        }
    
        /// <summary>
        /// The key is a string, so Endereco, Municipio, Formulas and Regras all hold a string
        /// idEstado to refer to it.
        /// </summary>
        public string idEstado { get; set; }
        public string nomeEstado { get; set; }
    
        public virtual ICollection<Arquivo> Arquivo { get; set; }
        public virtual ICollection<Endereco> Endereco { get; set; }
        public virtual ICollection<Formulas> Formulas { get; set; }
        public virtual ICollection<Formulas> Formulas1 { get; set; }
        public virtual ICollection<Municipio> Municipio { get; set; }
        public virtual ICollection<Regras> Regras { get; set; }
        public virtual ICollection<SPDetalhesInterestaduais> SPDetalhesInterestaduais { get; set; }
        public virtual ICollection<SPDetalhesInterestaduais> SPDetalhesInterestaduais1 { get; set; }
        public virtual ICollection<Usuario> Usuario { get; set; }
    }
}
