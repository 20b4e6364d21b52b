/*
 * One deducao line of a Dipam: codigo, descricao and a text valor, linked to the parent through
 * idDipam.
 */
namespace SigVaf.Entity.DAO
{
    public partial class DipamDeducoesValorAdicionado
    {
        public int idDeducaoVA { get; set; }
        public int idDipam { get; set; }
        public string codigo { get; set; }
        public string descricao { get; set; }
        public string valor { get; set; }
    
        public virtual Dipam Dipam { get; set; }
    }
}
