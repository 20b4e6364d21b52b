/*
 * Like IESubstituido without the NF column: strings plus an Ocorrencias back-reference.
 */
namespace SigVaf.Entity.Model.GiaMDB
{
    public class IEsRemetente
    {
        public string Codigo { get; set; }
        public string IERemetente { get; set; }
        public string Valor { get; set; }
        public Ocorrencias Ocorrencias { get; set; }
    }

}
