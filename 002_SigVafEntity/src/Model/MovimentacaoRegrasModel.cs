/*
 * Rule text, its expression and msgCritica as strings, tied to an optional CNAE by a nullable id
 * and a code.
 */
namespace SigVaf.Entity.Model
{
    public class MovimentacaoRegrasModel
    {
        public int? idCNAE { get; set; }
        public string codigoCNAE { get; set; }
        public string regra { get; set; }  
        public string regrasExpressao { get; set; }   
        public string msgCritica { get; set; }
    }
}
