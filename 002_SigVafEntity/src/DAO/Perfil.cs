/*
 * A perfil with a descricao and the set of Usuario rows that refer to it.
 */
namespace SigVaf.Entity.DAO
{
    using System.Collections.Generic;
    
    public partial class Perfil
    {
        public Perfil()
        {
            // Starts the user set empty.
            this.Usuario = new HashSet<Usuario>();
        }
    
        public int idPerfil { get; set; }
        public string descricao { get; set; }
    
        public virtual ICollection<Usuario> Usuario { get; set; }
    }
}
