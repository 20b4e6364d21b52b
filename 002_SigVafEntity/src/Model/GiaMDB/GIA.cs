/*
 * Top of the GIA object graph, with every scalar, dates and amounts included, kept as a string, so
 * parsing is left to callers. Its five lists are DetalhesCFOPs, DIPAM, Ocorrencias, Pagamento and
 * RegistroExportacao. Each of those types carries both an NroGIA string and a GIA reference back
 * to this object, which makes the graph cyclic, so code that walks it must stop at those
 * back-references. Contribuinte comes from the DAO namespace imported above.
 */
using System.Collections.Generic;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Model.GiaMDB
{
    public class GIA
    {
        public string NroGIA { get; set; }
        public string IE { get; set; }
        public string Tipo { get; set; }
        public string RegTrib { get; set; }
        public string Ref1 { get; set; }
        public string Ref2 { get; set; }
        public string Movimento { get; set; }
        public string SaldoCredor { get; set; }
        public string SaldoCredAntDig { get; set; }
        public string Transmitida { get; set; }
        public string DeducoesRPA { get; set; }
        public string ICMSFixPerRES { get; set; }
        public string OutrasRES { get; set; }
        public string SaldoCredorST { get; set; }
        public string SaldoCredAntDigST { get; set; }
        public string DeducoesST { get; set; }
        public string Origem { get; set; }
        public string OrigemPrefDig { get; set; }
        public string Consistente { get; set; }
        public string DataTransmissão { get; set; }
        public string DataGeraçãoSubstitutiva { get; set; }
        public string DataGeraçãoColigida { get; set; }
        public string Autenticação { get; set; }
        public string ChaveInterna { get; set; }
        public Contribuinte Contribuinte { get; set; }
        public List<DetalhesCFOPs> DetalhesCFOPs { get; set; }
        public List<DIPAM> DIPAM { get; set; }
        public List<Ocorrencias> Ocorrencias { get; set; }
        public List<Pagamento> Pagamento { get; set; }
        public List<RegistroExportacao> RegistroExportacao { get; set; }
    }
}
