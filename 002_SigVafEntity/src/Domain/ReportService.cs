/*
 * Builds report rows from taxpayer, address, activity-code, delivery-receipt and activity data,
 * opening one context per report. The value reports left-join each grouping source to
 * ValorDefinitivoPorContribuinte and sum Valor per group, so groups with no values still appear
 * with 0. The ABC-curve methods reuse the value reports in memory and add each row's percentage
 * share. The five-year comparisons find the latest stored year through UltimoAno before they
 * query. The count reports concatenate receipts or activities from the SP and RJ sides and count
 * rows per taxpayer or per user.
 */
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using SigVaf.Entity.Model.Reports;

namespace SigVaf.Entity.Domain
{
    /// <summary>
    /// Report queries. The added value (VA) of a taxpayer in a year is its
    /// ValorDefinitivoPorContribuinte.Valor for that AnoRef; a null Valor is no value.
    /// </summary>
    public class ReportService
    {
        /// <summary>
        /// VA per taxpayer over all years, highest first.
        /// </summary>
        public IList<PorValorEconomicoReport> PorValorEconomico()
        {
            using (var ent = new SigVafEntities())
            {
                return (from c in ent.Contribuinte
                        join v in ent.ValorDefinitivoPorContribuinte on c.idContribuinte equals v.IdContribuinte into valores
                        from v in valores.DefaultIfEmpty()
                        group v.Valor by new { c.idContribuinte, c.inscricaoEstadual, c.cpfCnpj, c.razaoSocial } into g
                        select new PorValorEconomicoReport
                        {
                            Ie = g.Key.inscricaoEstadual,
                            Documento = g.Key.cpfCnpj.ToString(),
                            RazaoSocial = g.Key.razaoSocial,
                            TotalVA = g.Sum() ?? 0
                        }).OrderByDescending(_ => _.TotalVA).ToList();
            }
        }

        /// <summary>
        /// VA per activity code, counting each taxpayer under its principal CNAE only.
        /// </summary>
        public IList<PorAtividadeReport> PorAtividade()
        {
            using (var ent = new SigVafEntities())
            {
                // Only CNAE links flagged principal count here. A taxpayer with more than one such
                // link adds its values under each of those codes, and a taxpayer with none is left
                // out.
                return (from n in ent.CNAEContribuinte
                        where n.principal
                        join v in ent.ValorDefinitivoPorContribuinte on n.idContribuinte equals v.IdContribuinte into valores
                        from v in valores.DefaultIfEmpty()
                        group v.Valor by new { n.CNAE.codigo, n.CNAE.descricao } into g
                        select new PorAtividadeReport
                        {
                            Codigo = g.Key.codigo,
                            DescricaoAtividade = g.Key.descricao,
                            TotalVA = g.Sum() ?? 0
                        }).ToList();
            }
        }

        /// <summary>
        /// VA per city and district of the taxpayers' addresses.
        /// </summary>
        public IList<PorRegiaoReport> PorRegiao()
        {
            using (var ent = new SigVafEntities())
            {
                // A taxpayer with several addresses adds its full value under the city and
                // district of each address, and addresses with no taxpayer are skipped. The (int?)
                // cast lets the non-nullable id match the nullable address key.
                return (from e in ent.Endereco
                        where e.idContribuinte != null
                        join v in ent.ValorDefinitivoPorContribuinte on e.idContribuinte equals (int?)v.IdContribuinte into valores
                        from v in valores.DefaultIfEmpty()
                        group v.Valor by new { e.cidade, e.bairro } into g
                        select new PorRegiaoReport
                        {
                            Cidade = g.Key.cidade,
                            Bairro = g.Key.bairro,
                            TotalVA = g.Sum() ?? 0
                        }).ToList();
            }
        }

        /// <summary>
        /// The rows of PorValorEconomico, each with its share of the sum of all rows in percent.
        /// </summary>
        public IList<CurvaABCPorContribuinteReport> CurvaABCPorContribuinte()
        {
            // PorValorEconomico already sorts highest first, so this list keeps that order.
            var linhas = PorValorEconomico();
            decimal total = linhas.Sum(_ => _.TotalVA);
            // Each percent is the row's own share, not a running total: rows of 300 and 100 give
            // 75 and 25. A zero total sets every percent to 0 instead of dividing by zero.
            return linhas.Select(_ => new CurvaABCPorContribuinteReport
            {
                Ie = _.Ie,
                Documento = _.Documento,
                RazaoSocial = _.RazaoSocial,
                TotalVA = _.TotalVA,
                TotalPercent = total == 0 ? 0 : _.TotalVA * 100 / total
            }).ToList();
        }

        /// <summary>
        /// The rows of PorAtividade, highest first, each with its share of the sum of all rows in
        /// percent.
        /// </summary>
        public IList<CurvaABCPorAtividadeReport> CurvaABCPorAtividade()
        {
            var linhas = PorAtividade();
            decimal total = linhas.Sum(_ => _.TotalVA);
            // PorAtividade returns rows in no fixed order, so they are sorted here before the
            // shares are added.
            return linhas.OrderByDescending(_ => _.TotalVA).Select(_ => new CurvaABCPorAtividadeReport
            {
                Codigo = _.Codigo,
                DescricaoAtividade = _.DescricaoAtividade,
                TotalVA = _.TotalVA,
                TotalPercent = total == 0 ? 0 : _.TotalVA * 100 / total
            }).ToList();
        }

        /// <summary>
        /// The latest AnoRef stored; TotalAno5 is that year and TotalAno1 four years before it.
        /// </summary>
        private static int UltimoAno(SigVafEntities ent)
        {
            // The cast to int? makes Max return null on an empty table instead of throwing, and
            // that null becomes 0.
            return ent.ValorDefinitivoPorContribuinte.Max(_ => (int?)_.AnoRef) ?? 0;
        }

        /// <summary>
        /// VA per taxpayer in each of the five years ending with the latest one stored.
        /// </summary>
        public IList<ComparativoPorExercicioReport> ComparativoPorExercicio()
        {
            using (var ent = new SigVafEntities())
            {
                // With a latest year N, the five columns cover N-4 to N and older years are
                // dropped; an empty table gives N = 0, so every total is 0.
                int ano5 = UltimoAno(ent), ano4 = ano5 - 1, ano3 = ano5 - 2, ano2 = ano5 - 3, ano1 = ano5 - 4;
                return (from c in ent.Contribuinte
                        join v in ent.ValorDefinitivoPorContribuinte on c.idContribuinte equals v.IdContribuinte into valores
                        from v in valores.DefaultIfEmpty()
                        group v by new { c.idContribuinte, c.inscricaoEstadual, c.cpfCnpj, c.razaoSocial } into g
                        select new ComparativoPorExercicioReport
                        {
                            // Rows from other years feed null into each sum and are skipped:
                            // values of 10 and 5 in year N and 7 in year N-1 give TotalAno5 = 15,
                            // TotalAno4 = 7 and 0 for the rest.
                            Ie = g.Key.inscricaoEstadual,
                            Documento = g.Key.cpfCnpj.ToString(),
                            RazaoSocial = g.Key.razaoSocial,
                            TotalAno1 = g.Sum(v => v.AnoRef == ano1 ? v.Valor : null) ?? 0,
                            TotalAno2 = g.Sum(v => v.AnoRef == ano2 ? v.Valor : null) ?? 0,
                            TotalAno3 = g.Sum(v => v.AnoRef == ano3 ? v.Valor : null) ?? 0,
                            TotalAno4 = g.Sum(v => v.AnoRef == ano4 ? v.Valor : null) ?? 0,
                            TotalAno5 = g.Sum(v => v.AnoRef == ano5 ? v.Valor : null) ?? 0
                        }).ToList();
            }
        }

        /// <summary>
        /// VA per principal activity code in each of the five years ending with the latest one
        /// stored.
        /// </summary>
        public IList<ComparativoPorExercicioAtividadeReport> ComparativoPorExercicioAtividade()
        {
            using (var ent = new SigVafEntities())
            {
                int ano5 = UltimoAno(ent), ano4 = ano5 - 1, ano3 = ano5 - 2, ano2 = ano5 - 3, ano1 = ano5 - 4;
                // The per-year sums work as in ComparativoPorExercicio, grouped by principal
                // activity code as in PorAtividade.
                return (from n in ent.CNAEContribuinte
                        where n.principal
                        join v in ent.ValorDefinitivoPorContribuinte on n.idContribuinte equals v.IdContribuinte into valores
                        from v in valores.DefaultIfEmpty()
                        group v by new { n.CNAE.codigo, n.CNAE.descricao } into g
                        select new ComparativoPorExercicioAtividadeReport
                        {
                            Codigo = g.Key.codigo,
                            DescricaoAtividade = g.Key.descricao,
                            TotalAno1 = g.Sum(v => v.AnoRef == ano1 ? v.Valor : null) ?? 0,
                            TotalAno2 = g.Sum(v => v.AnoRef == ano2 ? v.Valor : null) ?? 0,
                            TotalAno3 = g.Sum(v => v.AnoRef == ano3 ? v.Valor : null) ?? 0,
                            TotalAno4 = g.Sum(v => v.AnoRef == ano4 ? v.Valor : null) ?? 0,
                            TotalAno5 = g.Sum(v => v.AnoRef == ano5 ? v.Valor : null) ?? 0
                        }).ToList();
            }
        }

        /// <summary>
        /// VA per city and district in each of the five years ending with the latest one stored.
        /// </summary>
        public IList<ComparativoPorExercicioLocalidadeReport> ComparativoPorExercicioLocalidade()
        {
            using (var ent = new SigVafEntities())
            {
                int ano5 = UltimoAno(ent), ano4 = ano5 - 1, ano3 = ano5 - 2, ano2 = ano5 - 3, ano1 = ano5 - 4;
                // The per-year sums work the same way, grouped by the city and district of every
                // address tied to a taxpayer, as in PorRegiao.
                return (from e in ent.Endereco
                        where e.idContribuinte != null
                        join v in ent.ValorDefinitivoPorContribuinte on e.idContribuinte equals (int?)v.IdContribuinte into valores
                        from v in valores.DefaultIfEmpty()
                        group v by new { e.cidade, e.bairro } into g
                        select new ComparativoPorExercicioLocalidadeReport
                        {
                            Cidade = g.Key.cidade,
                            Bairro = g.Key.bairro,
                            TotalAno1 = g.Sum(v => v.AnoRef == ano1 ? v.Valor : null) ?? 0,
                            TotalAno2 = g.Sum(v => v.AnoRef == ano2 ? v.Valor : null) ?? 0,
                            TotalAno3 = g.Sum(v => v.AnoRef == ano3 ? v.Valor : null) ?? 0,
                            TotalAno4 = g.Sum(v => v.AnoRef == ano4 ? v.Valor : null) ?? 0,
                            TotalAno5 = g.Sum(v => v.AnoRef == ano5 ? v.Valor : null) ?? 0
                        }).ToList();
            }
        }

        /// <summary>
        /// One row per taxpayer: its state registration and its company name.
        /// </summary>
        public IList<ProntuarioFiscalReport> ProntuarioFiscal()
        {
            using (var ent = new SigVafEntities())
            {
                // There is no grouping or join, so every taxpayer is listed whether or not it has
                // any value.
                return ent.Contribuinte.Select(_ => new ProntuarioFiscalReport
                {
                    Codigo = _.inscricaoEstadual,
                    Prontuario = _.razaoSocial
                }).ToList();
            }
        }

        /// <summary>
        /// Delivery receipts per taxpayer, through its SP documents and RJ declarations.
        /// </summary>
        public IList<ControleEntregaReport> ControleEntregaPorContribuinte()
        {
            using (var ent = new SigVafEntities())
            {
                // Concat keeps duplicates, so a receipt counts once for the taxpayer of its SP
                // document and once for the taxpayer of its RJ declaration; taxpayers with no
                // receipts do not appear.
                return ent.ProtocoloEntrega.Where(_ => _.SPDocumentoFiscal != null).Select(_ => _.SPDocumentoFiscal.Contribuinte)
                    .Concat(ent.ProtocoloEntrega.Where(_ => _.RJDeclaracao != null).Select(_ => _.RJDeclaracao.Contribuinte))
                    .GroupBy(_ => new { _.idContribuinte, _.inscricaoEstadual, _.cpfCnpj, _.razaoSocial })
                    .Select(g => new ControleEntregaReport
                    {
                        Ie = g.Key.inscricaoEstadual,
                        Documento = g.Key.cpfCnpj.ToString(),
                        RazaoSocial = g.Key.razaoSocial,
                        TotalProtocolo = g.Count()
                    }).ToList();
            }
        }

        /// <summary>
        /// RJ and SP activities per user they are assigned to (the destination user).
        /// </summary>
        public IList<AtividadesPorColaboradorReport> AtividadesPorColaborador()
        {
            using (var ent = new SigVafEntities())
            {
                // Activities with no destination user are dropped. Grouping by idUsuario as well
                // as login keeps two users apart even if they share a login, and users with no
                // activity are absent.
                return ent.RJAtividade.Where(_ => _.Usuario1 != null).Select(_ => _.Usuario1)
                    .Concat(ent.SPAtividade.Where(_ => _.Usuario1 != null).Select(_ => _.Usuario1))
                    .GroupBy(_ => new { _.idUsuario, _.login })
                    .Select(g => new AtividadesPorColaboradorReport
                    {
                        Colaborador = g.Key.login,
                        TotalAtividade = g.Count()
                    }).ToList();
            }
        }

        /// <summary>
        /// RJ and SP activities per user they are assigned to and per activity status.
        /// </summary>
        public IList<StatusAtividadePorColaboradorReport> StatusAtividadePorColaborador()
        {
            using (var ent = new SigVafEntities())
            {
                // Each row is keyed by user and status description together, so a user with 3
                // activities in one status and 2 in another gets two rows, counting 3 and 2.
                return ent.RJAtividade.Where(_ => _.Usuario1 != null).Select(_ => new { _.Usuario1.idUsuario, _.Usuario1.login, _.StatusAtividade.descricao })
                    .Concat(ent.SPAtividade.Where(_ => _.Usuario1 != null).Select(_ => new { _.Usuario1.idUsuario, _.Usuario1.login, _.StatusAtividade.descricao }))
                    .GroupBy(_ => _)
                    .Select(g => new StatusAtividadePorColaboradorReport
                    {
                        Colaborador = g.Key.login,
                        StatusAtividade = g.Key.descricao,
                        TotalAtividade = g.Count()
                    }).ToList();
            }
        }
    }
}
