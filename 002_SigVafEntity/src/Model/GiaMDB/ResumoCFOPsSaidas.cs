/*
 * Has exactly the same string columns as ResumoCFOPsEntradas, but in a separate type, so a change
 * to one row shape is not carried to the other.
 */
namespace SigVaf.Entity.Model.GiaMDB
{
    public class ResumoCFOPsSaidas
    {
        public string NroLinha { get; set; }
        public string NroGIA { get; set; }
        public string Linha { get; set; }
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
    }

}
