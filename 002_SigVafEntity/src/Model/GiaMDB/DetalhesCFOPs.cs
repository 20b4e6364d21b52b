/*
 * String amount columns for a CFOP, with links both ways. GIA refers to a parent, which in turn
 * lists DetalhesCFOPs, and each DetalhesInterUFs child refers back through its own DetalhesCFOPs
 * property, so the object graph is cyclic.
 */
using System.Collections.Generic;

namespace SigVaf.Entity.Model.GiaMDB
{
    public class DetalhesCFOPs
    {
        public string NroGIA { get; set; }
        public string CFOP { get; set; }
        public string ValorContabil { get; set; }
        public string BaseCalculo { get; set; }
        public string Imposto { get; set; }
        public string IsentasNaoTrib { get; set; }
        public string Outras { get; set; }
        public string ImpostoRetidoST { get; set; }
        public string ImpRetSubstitutoST { get; set; }
        public string ImpRetSubstituido { get; set; }
        public string OutrosImpostos { get; set; }
        public GIA GIA { get; set; }
        public List<DetalhesInterUFs> DetalhesInterUFs { get; set; }
    }

}
