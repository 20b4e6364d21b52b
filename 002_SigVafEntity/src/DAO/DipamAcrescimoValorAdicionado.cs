/*
 * One acrescimo line of a Dipam: codigo, descricao and a text valor, linked by idDipam.
 */
namespace SigVaf.Entity.DAO
{
    public partial class DipamAcrescimoValorAdicionado
    {
        public int idAcrescimoVA { get; set; }
        public int idDipam { get; set; }
        public string codigo { get; set; }
        public string descricao { get; set; }
        public string valor { get; set; }
    
        public virtual Dipam Dipam { get; set; }
    }
}
