/*
 * One detail line under a DipamRateioMunicipio, linked by idRateio, with codigo, descricao and a
 * text valor.
 */
namespace SigVaf.Entity.DAO
{
    public partial class DipamRateioMunicipioDetalhe
    {
        public int idRateioDetalhe { get; set; }
        public int idRateio { get; set; }
        public string codigo { get; set; }
        public string descricao { get; set; }
        public string valor { get; set; }
    
        public virtual DipamRateioMunicipio DipamRateioMunicipio { get; set; }
    }
}
