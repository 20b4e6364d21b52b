/*
 * Flat grid row that combines declaration fields with notification type and status. Month and year
 * are nullable ints, so a row may have no reference period. Each type and status id comes with its
 * description text, and dataRetorno is a non-nullable DateTime.
 */
using System;

namespace SigVaf.Entity.Model
{
    public class GridNotificacoesModel
    {
        public int idNotificacao { get; set; }
        public long idDeclaracao { get; set; }
        public long identificadorDeclaracao { get; set; }
        public int? mesReferencia { get; set; }
        public int? anoReferencia { get; set; }
        public string retificadora { get; set; }
        public int idTipoNotificacao { get; set; }
        public string descricaoTipoNotificacao { get; set; }
        public int idStatusNotificacao { get; set; }
        public string descricaoStatusNotificacao { get; set; }
        public string nomeArquivo { get; set; }
        public DateTime dataRetorno { get; set; }
        public string login { get; set; }
    }
}
