/*
 * Movement amounts for one CFOP in the RJ namespace. It holds an int id and code, a compoeVAF flag
 * and nullable decimal amounts, where null stays distinct from zero. Lists of rule and formula
 * models are attached. Its amount columns differ from those of the SP type with the same name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SigVaf.Entity.Model.RJ
{
    public class MovimentacaoModel
    {
        public int idCFOP { get; set; }
        public int codigoFiscalOperacao { get; set; }
        public bool compoeVAF { get; set; }
        public decimal? valorContabil { get; set; }
        public decimal? valorBaseCalculos { get; set; }
        public decimal? valorImpostos { get; set; }
        public decimal? valorOperacoesIsentas { get; set; }
        public decimal? valorOutrasOperacoes { get; set; }
        public decimal? valorBaseCalculosST { get; set; }
        public decimal? valorImpostoRetidoST { get; set; }
        public List<MovimentacaoRegrasModel> MovimentacaoRegras { get; set; }
        public List<MovimentacaoFormulasModel> MovimentacaoFormulas { get; set; }
    }
}
