/*
 * Three strings, Valor among them, plus an Ocorrencias back-reference to its parent.
 */
namespace SigVaf.Entity.Model.GiaMDB
{
    public class RecibosCredito
    {
        public string Codigo { get; set; }
        public string CodAutorizacao { get; set; }
        public string Valor { get; set; }
        public Ocorrencias Ocorrencias { get; set; }
    }

}
