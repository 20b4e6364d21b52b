/*
 * An RE string tied to a GIA both by reference and by NroGIA.
 */
namespace SigVaf.Entity.Model.GiaMDB
{
    public class RegistroExportacao
    {
        public string NroGIA { get; set; }
        public string RE { get; set; }
        public GIA GIA { get; set; }
    }

}
