/*
 * One municipio's share of a Dipam rateio. It points to its Dipam by idDipam and owns detail rows
 * that point back to it by idRateio.
 */
namespace SigVaf.Entity.DAO
{
    using System.Collections.Generic;
    
    public partial class DipamRateioMunicipio
    {
        public DipamRateioMunicipio()
        {
            // Starts the detail set empty, so details can be added without a null check.
            this.DipamRateioMunicipioDetalhe = new HashSet<DipamRateioMunicipioDetalhe>();
        }
    
        public int idRateio { get; set; }
        public int idDipam { get; set; }
        public string municipio { get; set; }
        public string valor { get; set; }
    
        public virtual Dipam Dipam { get; set; }
        public virtual ICollection<DipamRateioMunicipioDetalhe> DipamRateioMunicipioDetalhe { get; set; }
    }
}
