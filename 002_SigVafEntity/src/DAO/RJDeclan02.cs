/*
 * One municipio line under an RJDeclan01 header, linked by id01, with a count and a summary.
 */
namespace SigVaf.Entity.DAO
{
    public partial class RJDeclan02
    {
        public int id02 { get; set; }
        public int id01 { get; set; }
        public int tipoRegistro { get; set; }
        public string nomeMunicipio { get; set; }
        /// <summary>
        /// totalDeclaracao03 is an int that is not derived from resumoDeclaracao03 in this class.
        /// </summary>
        public int totalDeclaracao03 { get; set; }
        public string resumoDeclaracao03 { get; set; }
    
        public virtual RJDeclan01 RJDeclan01 { get; set; }
    }
}
