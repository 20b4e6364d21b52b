/*
 * Holds one filed return's summary for a reference period: protocol, type, delivery date, regime
 * and text totals of outputs and inputs. It also has a list of per-CFOP detail lines, which stays
 * null until assigned.
 */
using System.Collections.Generic;

namespace SigVaf.EDipam.model
{
    public class ValoresOperacoesPrestacoes
    {
        public string Referencia { get; set; }
        public string Protocolo { get; set; }
        public string Tipo { get; set; }
        public string DataEntrega { get; set; }
        public string RegimeTributario { get; set; }
        public string TotalSaidas { get; set; }
        public string TotalEntradas { get; set; }
        public string VA { get; set; }
        public string Excl { get; set; }
        public List<ValoresOperacoesPrestacoesDetalhe> ValoresOperacoesPrestacoesDetalhe { get; set; }
    }
}
