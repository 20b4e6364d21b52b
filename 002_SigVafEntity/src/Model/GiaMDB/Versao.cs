/*
 * Two strings: a Vrs value and an Observacao note.
 */
namespace SigVaf.Entity.Model.GiaMDB
{
    public class Versao
    {
        public string Vrs { get; set; }
        public string Observacao { get; set; }
    }
}
