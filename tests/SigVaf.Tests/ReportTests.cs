/*
 * Checks the report service against three taxpayers with known CNAE codes, cities and yearly final
 * values, which the constructor saves again for each test. The first test traces every report's
 * totals back to those values. The second checks the percent and five-year-window rules, including
 * that a newer year moves the window and that an empty value table leaves percents at 0. The third
 * adds activities and delivery protocols and checks counts grouped by user and by taxpayer.
 */
using System;
using System.Linq;
using SigVaf.Entity.DAO;
using SigVaf.Entity.Domain;
using Xunit;

namespace SigVaf.Tests
{
    public class ReportTests : BancoTeste
    {
        /// <summary>
        /// Kept so tests can add values, activities or protocols for the same taxpayers the
        /// constructor saved.
        /// </summary>
        readonly Contribuinte t1, t2, t3;

        /// <summary>
        /// T1 (principal CNAE A, secondary B, Campinas) has VA 10 in 2021, 20 in 2023 and 30 in
        /// 2025; T2 (principal B, Campinas and Santos) 40 in 2025 and no value in 2024; T3
        /// (principal A, Santos) 5 in 2020, before the five-year window.
        /// </summary>
        public ReportTests()
        {
            var a = CNAEService.Save(new CNAE { codigo = "A", descricao = "Atividade A", dataCadastro = DateTime.Now }, "teste");
            var b = CNAEService.Save(new CNAE { codigo = "B", descricao = "Atividade B", dataCadastro = DateTime.Now }, "teste");
            t1 = Novo(111, "T1", new[] { a, b }, new[] { "Campinas" }, (2021, 10m), (2023, 20m), (2025, 30m));
            t2 = Novo(222, "T2", new[] { b }, new[] { "Campinas", "Santos" }, (2025, 40m), (2024, null));
            t3 = Novo(333, "T3", new[] { a }, new[] { "Santos" }, (2020, 5m));
        }

        /// <summary>
        /// The first CNAE in the array is flagged principal; each city becomes one address, and
        /// each (year, value) pair one final-value row, whose value may be null.
        /// </summary>
        static Contribuinte Novo(long cnpj, string ie, CNAE[] cnaes, string[] cidades, params (int ano, decimal? valor)[] valores)
        {
            var contribuinte = new Contribuinte { idStatus = 1, cpfCnpj = cnpj, inscricaoEstadual = ie, razaoSocial = "Empresa " + ie, dataCadastro = DateTime.Now };
            foreach (var cidade in cidades)
                contribuinte.Endereco.Add(new Endereco { idEstado = "SP", cidade = cidade, bairro = "Centro" });
            foreach (var cnae in cnaes)
                contribuinte.CNAEContribuinte.Add(new CNAEContribuinte { idCNAE = cnae.idCNAE, principal = cnae == cnaes[0] });
            ContribuinteService.Save(contribuinte, "teste");
            foreach (var (ano, valor) in valores)
                ValorDefinitivoPorContribuinteService.Save(new ValorDefinitivoPorContribuinte { IdContribuinte = contribuinte.idContribuinte, AnoRef = ano, Valor = valor }, "teste");
            return contribuinte;
        }

        [Fact]
        public void Reports_ComputeRowsFromStoredData()
        {
            var relatorio = new ReportService();

            // Totals use every stored year, 2020 included: T1 10 + 20 + 30 = 60, T2 40 with its
            // null counting as 0, T3 5.
            var porValor = relatorio.PorValorEconomico();
            Assert.Equal(new[] { "T1", "T2", "T3" }, porValor.Select(_ => _.Ie));
            Assert.Equal(new[] { 60m, 40m, 5m }, porValor.Select(_ => _.TotalVA));
            // Documento is the cpfCnpj as text.
            Assert.Equal("111", porValor[0].Documento);
            Assert.Equal("Empresa T1", porValor[0].RazaoSocial);

            // Only the principal CNAE counts: A is T1's 60 plus T3's 5 = 65, and B gets T2's 40
            // but not T1's, whose B is secondary.
            Assert.Equal(new[] { ("A", 65m), ("B", 40m) }, relatorio.PorAtividade().OrderBy(_ => _.Codigo).Select(_ => (_.Codigo, _.TotalVA)));
            // A taxpayer counts in each of its cities: Campinas 60 + 40 = 100, Santos 40 + 5 = 45.
            Assert.Equal(new[] { ("Campinas", 100m), ("Santos", 45m) }, relatorio.PorRegiao().OrderBy(_ => _.Cidade).Select(_ => (_.Cidade, _.TotalVA)));
            Assert.Equal("Centro", relatorio.PorRegiao().First().Bairro);

            var curva = relatorio.CurvaABCPorContribuinte();
            Assert.Equal(new[] { "T1", "T2", "T3" }, curva.Select(_ => _.Ie));
            // A share is the total times 100 over the grand total 60 + 40 + 5 = 105.
            Assert.Equal(60m * 100 / 105, curva[0].TotalPercent);
            var curvaAtividade = relatorio.CurvaABCPorAtividade();
            Assert.Equal(new[] { "A", "B" }, curvaAtividade.Select(_ => _.Codigo));
            Assert.Equal(40m * 100 / 105, curvaAtividade[1].TotalPercent);

            // The five columns run 2021 to 2025, the five years ending at the latest AnoRef; a
            // year with no value gives 0.
            var comparativo = relatorio.ComparativoPorExercicio().Single(_ => _.Ie == "T1");
            Assert.Equal(new[] { 10m, 0m, 20m, 0m, 30m }, new[] { comparativo.TotalAno1, comparativo.TotalAno2, comparativo.TotalAno3, comparativo.TotalAno4, comparativo.TotalAno5 });
            var atividade = relatorio.ComparativoPorExercicioAtividade().Single(_ => _.Codigo == "B");
            Assert.Equal(new[] { 0m, 0m, 0m, 0m, 40m }, new[] { atividade.TotalAno1, atividade.TotalAno2, atividade.TotalAno3, atividade.TotalAno4, atividade.TotalAno5 });
            var localidade = relatorio.ComparativoPorExercicioLocalidade().Single(_ => _.Cidade == "Campinas");
            // Campinas 2025 adds T1's 30 and T2's 40.
            Assert.Equal(new[] { 10m, 0m, 20m, 0m, 70m }, new[] { localidade.TotalAno1, localidade.TotalAno2, localidade.TotalAno3, localidade.TotalAno4, localidade.TotalAno5 });

            // Codigo carries the state registration and Prontuario the company name.
            Assert.Equal(new[] { ("T1", "Empresa T1"), ("T2", "Empresa T2"), ("T3", "Empresa T3") }, relatorio.ProntuarioFiscal().OrderBy(_ => _.Codigo).Select(_ => (_.Codigo, _.Prontuario)));
        }

        [Fact]
        public void Reports_KeepTheRulesOfTheVA()
        {
            var relatorio = new ReportService();

            // The percent shares add up to 100.
            Assert.Equal(100m, Math.Round(relatorio.CurvaABCPorContribuinte().Sum(_ => _.TotalPercent), 10));
            Assert.Equal(100m, Math.Round(relatorio.CurvaABCPorAtividade().Sum(_ => _.TotalPercent), 10));

            // A value before the five years ending with the latest AnoRef stays out of them.
            var t3 = relatorio.ComparativoPorExercicio().Single(_ => _.Ie == "T3");
            // T3's only value is from 2020, a year before the window starts.
            Assert.Equal(0m, t3.TotalAno1 + t3.TotalAno2 + t3.TotalAno3 + t3.TotalAno4 + t3.TotalAno5);
            // The same ReportService instance is used below, so each call reads the data as it is
            // then.
            ValorDefinitivoPorContribuinteService.Save(new ValorDefinitivoPorContribuinte { IdContribuinte = this.t3.idContribuinte, AnoRef = 2026, Valor = 7m }, "teste");
            var t1 = relatorio.ComparativoPorExercicio().Single(_ => _.Ie == "T1");
            // The 2026 value moves the window to 2022–2026: T1's 2021 value drops out, and 2023
            // and 2025 shift to columns 2 and 4.
            Assert.Equal(new[] { 0m, 20m, 0m, 30m }, new[] { t1.TotalAno1, t1.TotalAno2, t1.TotalAno3, t1.TotalAno4 });
            Assert.Equal(7m, relatorio.ComparativoPorExercicio().Single(_ => _.Ie == "T3").TotalAno5);

            // With no values stored every total is 0.
            using (var e = new SigVafEntities())
            {
                e.ValorDefinitivoPorContribuinte.RemoveRange(e.ValorDefinitivoPorContribuinte);
                e.SaveChanges();
            }
            // With nothing left to divide, the call still returns, and any row it gives has 0
            // percent.
            Assert.All(relatorio.CurvaABCPorContribuinte(), _ => Assert.Equal(0m, _.TotalPercent));
        }

        [Fact]
        public void Reports_CountActivitiesAndDeliveries()
        {
            var gestor = UsuarioTests.NovoUsuario("gestor");
            var fiscal = UsuarioTests.NovoUsuario("fiscal");
            var cfop = CatalogoTests.NovoCFOP(5102);
            // The activities mix origin and destination users; one RJ activity has no destination
            // and the SP one has another status.
            RJAtividadeService.Save(new RJAtividade { idContribuinte = t1.idContribuinte, idStatusAtividade = 1, idUsuarioOrigem = gestor.idUsuario, idUsuarioDestino = fiscal.idUsuario, dataCadastro = DateTime.Now }, "teste");
            RJAtividadeService.Save(new RJAtividade { idContribuinte = t1.idContribuinte, idStatusAtividade = 1, idUsuarioOrigem = fiscal.idUsuario, idUsuarioDestino = gestor.idUsuario, dataCadastro = DateTime.Now }, "teste");
            RJAtividadeService.Save(new RJAtividade { idContribuinte = t2.idContribuinte, idStatusAtividade = 1, idUsuarioOrigem = fiscal.idUsuario, dataCadastro = DateTime.Now }, "teste");
            SPAtividadeService.Save(new SPAtividade { idContribuinte = t2.idContribuinte, idStatusAtividade = 2, idUsuarioOrigem = gestor.idUsuario, idUsuarioDestino = fiscal.idUsuario, dataCadastro = DateTime.Now }, "teste");

            var relatorio = new ReportService();
            // Both expected lists match counting RJ and SP activities by destination user, which
            // leaves out the activity without one: fiscal gets an RJ and the SP activity, gestor
            // one RJ.
            Assert.Equal(new[] { ("fiscal", 2), ("gestor", 1) }, relatorio.AtividadesPorColaborador().OrderBy(_ => _.Colaborador).Select(_ => (_.Colaborador, _.TotalAtividade)));
            Assert.Equal(new[] { ("fiscal", "Em Andamento", 1m), ("fiscal", "Encaminhada", 1m), ("gestor", "Encaminhada", 1m) },
                relatorio.StatusAtividadePorColaborador().OrderBy(_ => _.Colaborador).ThenBy(_ => _.StatusAtividade).Select(_ => (_.Colaborador, _.StatusAtividade, _.TotalAtividade)));

            var documento = DocumentoSPTests.NovoDocumento(t1.idContribuinte, "202503", cfop.idCFOP);
            var declaracao = DeclaracaoRJTests.NovaDeclaracao(t2.idContribuinte, 2025, 3, "N", cfop.idCFOP);
            // Two protocols point at T1's SP document and one at T2's RJ declaration, so each must
            // be traced to its taxpayer through that document or declaration.
            foreach (var protocolo in new[] { new ProtocoloEntrega { idSPDocumentoFiscal = documento.idDocumentoFiscal }, new ProtocoloEntrega { idSPDocumentoFiscal = documento.idDocumentoFiscal }, new ProtocoloEntrega { idRJDeclaracao = declaracao.idDeclaracao } })
            {
                protocolo.dataGeracao = DateTime.Now;
                ProtocoloEntregaService.Save(protocolo, "teste");
            }
            var entregas = relatorio.ControleEntregaPorContribuinte().OrderBy(_ => _.Ie).ToList();
            // T1 gets 2 protocols and T2 gets 1.
            Assert.Equal(new[] { ("T1", 2), ("T2", 1) }, entregas.Select(_ => (_.Ie, _.TotalProtocolo)));
            Assert.Equal("222", entregas[1].Documento);
            Assert.Equal("Empresa T2", entregas[1].RazaoSocial);
        }
    }
}
