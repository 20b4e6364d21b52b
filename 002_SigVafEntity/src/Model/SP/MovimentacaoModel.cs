/*
 * SP counterpart of the RJ MovimentacaoModel. It has the same ids, compoeVAF flag and rule and
 * formula lists but a different set of nullable decimal amounts, including three separate ST and
 * substitution columns. The two types share no base class, so neither picks up fields added to the
 * other.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SigVaf.Entity.Model.SP
{
    public class MovimentacaoModel
    {
        public int idCFOP { get; set; }
        public int codigoFiscalOperacao { get; set; }
        public bool compoeVAF { get; set; }
        public decimal? valorContabil { get; set; }
        public decimal? valorBaseCalculo { get; set; }
        public decimal? valorImposto { get; set; }
        public decimal? valorIsentasNaoTrib { get; set; }
        public decimal? valorOutras { get; set; }
        public decimal? valorImpostoRetidoST { get; set; }
        public decimal? valorImpRetSubstitutoST { get; set; }
        public decimal? valorImpRetSubstituido { get; set; }
        public decimal? valorOutrosImpostos { get; set; }
        public List<MovimentacaoRegrasModel> MovimentacaoRegras { get; set; }
        public List<MovimentacaoFormulasModel> MovimentacaoFormulas { get; set; }
    }
}
