/*
 * Three string columns plus an Ocorrencias back-reference; Valor is text, not a number.
 */
namespace SigVaf.Entity.Model.GiaMDB
{
    public class IESubstituido
    {
        public string Codigo { get; set; }
        public string IESubs { get; set; }
        public string NF { get; set; }
        public string Valor { get; set; }
        public Ocorrencias Ocorrencias { get; set; }
    }

}
