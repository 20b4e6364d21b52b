using System.Collections.Generic;
using SigVaf.Entity.Model.Reports;

namespace SigVaf.Entity.Domain
{
    /// <summary>
    /// Report queries; every method currently returns an empty list and reads no data.
    /// </summary>
    public class ReportService
    {
        /// <summary>
        /// Returns an empty list.
        /// </summary>
        public IList<PorValorEconomicoReport> PorValorEconomico()
        {
            var retorno = new List<PorValorEconomicoReport>();
            return retorno;
        }

        /// <summary>
        /// Returns an empty list.
        /// </summary>
        public IList<PorAtividadeReport> PorAtividade()
        {
            var retorno = new List<PorAtividadeReport>();
            return retorno;
        }

        /// <summary>
        /// Returns an empty list.
        /// </summary>
        public IList<PorRegiaoReport> PorRegiao()
        {
            var retorno = new List<PorRegiaoReport>();
            return retorno;
        }

        /// <summary>
        /// Returns an empty list.
        /// </summary>
        public IList<CurvaABCPorContribuinteReport> CurvaABCPorContribuinte()
        {
            var retorno = new List<CurvaABCPorContribuinteReport>();
            return retorno;
        }

        /// <summary>
        /// Returns an empty list.
        /// </summary>
        public IList<CurvaABCPorAtividadeReport> CurvaABCPorAtividade()
        {
            var retorno = new List<CurvaABCPorAtividadeReport>();
            return retorno;
        }

        /// <summary>
        /// Returns an empty list.
        /// </summary>
        public IList<ComparativoPorExercicioReport> ComparativoPorExercicio()
        {
            var retorno = new List<ComparativoPorExercicioReport>();
            return retorno;
        }

        /// <summary>
        /// Returns an empty list.
        /// </summary>
        public IList<ComparativoPorExercicioAtividadeReport> ComparativoPorExercicioAtividade()
        {
            var retorno = new List<ComparativoPorExercicioAtividadeReport>();
            return retorno;
        }

        /// <summary>
        /// Returns an empty list.
        /// </summary>
        public IList<ComparativoPorExercicioLocalidadeReport> ComparativoPorExercicioLocalidade()
        {
            var retorno = new List<ComparativoPorExercicioLocalidadeReport>();
            return retorno;
        }

        /// <summary>
        /// Returns an empty list.
        /// </summary>
        public IList<ProntuarioFiscalReport> ProntuarioFiscal()
        {
            var retorno = new List<ProntuarioFiscalReport>();
            return retorno;
        }

        /// <summary>
        /// Returns an empty list.
        /// </summary>
        public IList<ControleEntregaReport> ControleEntregaPorContribuinte()
        {
            var retorno = new List<ControleEntregaReport>();
            return retorno;
        }

        /// <summary>
        /// Returns an empty list.
        /// </summary>
        public IList<AtividadesPorColaboradorReport> AtividadesPorColaborador()
        {
            var retorno = new List<AtividadesPorColaboradorReport>();
            return retorno;
        }

        /// <summary>
        /// Returns an empty list.
        /// </summary>
        public IList<StatusAtividadePorColaboradorReport> StatusAtividadePorColaborador()
        {
            var retorno = new List<StatusAtividadePorColaboradorReport>();
            return retorno;
        }

    }
}
