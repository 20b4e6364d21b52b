/*
 * Links one mac string to a Usuario through idUsuario.
 */
namespace SigVaf.Entity.DAO
{
    public partial class MacAddressUsuario
    {
        public int idMac { get; set; }
        public int idUsuario { get; set; }
        public string mac { get; set; }
    
        public virtual Usuario Usuario { get; set; }
    }
}
