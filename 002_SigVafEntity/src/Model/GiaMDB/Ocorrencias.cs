/*
 * Sits between GIA and four child lists: it refers up through GIA and down through IESubstituto,
 * IESubstituido, IEsRemetente and RecibosCredito. IESubstituido, IEsRemetente and RecibosCredito
 * each point back through an Ocorrencias property.
 */
using System.Collections.Generic;

namespace SigVaf.Entity.Model.GiaMDB
{
    public class Ocorrencias
    {
        public string NroGIA { get; set; }
        public string Codigo { get; set; }
        public string CodSubItem { get; set; }
        public string Valor { get; set; }
        public string FLegal { get; set; }
        public string Ocorrencia { get; set; }
        public string OpProprias { get; set; }
        public GIA GIA { get; set; }
        public List<IESubstituto> IESubstituto { get; set; }
        public List<IESubstituido> IESubstituido { get; set; }
        public List<IEsRemetente> IEsRemetente { get; set; }
        public List<RecibosCredito> RecibosCredito { get; set; }
    }

}
