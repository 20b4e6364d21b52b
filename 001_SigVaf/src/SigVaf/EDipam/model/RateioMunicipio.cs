/*
 * Holds one municipality's share of the split as a text amount, plus its coded detail lines.
 */
using System.Collections.Generic;

namespace SigVaf.EDipam.model
{
    public class RateioMunicipio
    {
        public string Municipio { get; set; }
        public string Valor { get; set; }
        public List<RateioMunicipioDetalhe> RateioMunicipioDetalhe { get; set; }
    }
}
