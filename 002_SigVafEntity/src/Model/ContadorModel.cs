/*
 * Carries a long identificador plus nome, correio, ddd and telefone as plain strings.
 */
namespace SigVaf.Entity.Model
{
    public class ContadorModel
    {
        public long identificador { get; set; }
        public string nome { get; set; }
        public string correio { get; set; }
        public string ddd { get; set; }
        public string telefone { get; set; }
    }
}
