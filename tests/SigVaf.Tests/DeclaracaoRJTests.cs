/*
 * Runs the RJ declaration services. A helper saves one declaration with one entry/exit line, one
 * movement and one transferred row, and the facts read that graph back, list and look up
 * declarations by taxpayer and reference month, and change their status. Further facts record
 * analyses against an entry/exit line, link an activity to a fiscal user, and write, list, mark as
 * read and delete notifications. Each fact first creates a CFOP, taxpayers and users through the
 * helpers of the other test classes, because declarations, analyses and activities refer to them
 * by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity;
using SigVaf.Entity.DAO;
using SigVaf.Entity.Domain;
using Xunit;

namespace SigVaf.Tests
{
    public class DeclaracaoRJTests : BancoTeste
    {
        /// <summary>
        /// identificador packs year and month together, so 2025 and 3 give 202503. The rectifying
        /// flag is stored as given: the tests pass "N" for an original and "S" for a rectifying
        /// declaration. Every declaration starts with status EmAberto.
        /// </summary>
        internal static RJDeclaracao NovaDeclaracao(int idContribuinte, int ano, int mes, string retificadora, int idCFOP)
        {
            // The child rows are put in the parent's collections, so one Save stores the whole
            // graph. The returned object carries the generated ids, which later facts reach
            // through declaracao.RJEntradaSaida.Single().
            return RJDeclaracaoService.Save(new RJDeclaracao
            {
                identificador = ano * 100 + mes,
                idContribuinte = idContribuinte,
                idStatusDeclaracao = (int)Enums.StatusDeclaracao.EmAberto,
                anoRef = ano,
                mesRef = mes,
                indRetificadora = retificadora,
                dataCadastro = DateTime.Now,
                RJEntradaSaida = { new RJEntradaSaida { tipo = "E", identificador = 1, idCFOP = idCFOP, valorContabil = 1500.25m, dataCadastro = DateTime.Now } },
                RJMovimentacao = { new RJMovimentacao { tipo = "M", identificador = 1, valor = 10m, dataCadastro = DateTime.Now } },
                RJSceTransferido = { new RJSceTransferido { tipo = "T", identificador = 1, dataCadastro = DateTime.Now } }
            }, "teste");
        }

        [Fact]
        public void DeclaracaoRJ_SavesAndReadsWholeGraph()
        {
            var cfop = CatalogoTests.NovoCFOP(5102);
            var contribuinte = ContribuinteTests.NovoContribuinte(111, "A1", "RJ");
            var declaracao = NovaDeclaracao(contribuinte.idContribuinte, 2025, 3, "N", cfop.idCFOP);
            // A rectifying April declaration for the same taxpayer: the listing and reference
            // queries count it, but Exists does not.
            NovaDeclaracao(contribuinte.idContribuinte, 2025, 4, "S", cfop.idCFOP);

            var lida = RJDeclaracaoService.GetById(declaracao.idDeclaracao);
            Assert.Equal("Em Aberto", lida.StatusDeclaracao.descricao);
            Assert.Equal("A1", lida.Contribuinte.inscricaoEstadual);
            Assert.Equal(1500.25m, lida.RJEntradaSaida.Single().valorContabil);
            Assert.Equal(5102, lida.RJEntradaSaida.Single().CFOP.codigoFiscalOperacao);
            Assert.Equal(10m, lida.RJMovimentacao.Single().valor);
            Assert.Single(lida.RJSceTransferido);
            // For an unknown id, GetById returns null while GetSingleById throws
            // InvalidOperationException.
            Assert.Null(RJDeclaracaoService.GetById(999));
            Assert.Equal(202503, RJDeclaracaoService.GetSingleById(declaracao.idDeclaracao).identificador);
            Assert.Throws<InvalidOperationException>(() => RJDeclaracaoService.GetSingleById(999));

            Assert.Equal(2, RJDeclaracaoService.GetAllByContribuinteId_ModalDeclaracoes(contribuinte.idContribuinte).Count);
            Assert.Equal(2, RJDeclaracaoService.GetAllByContribuinteId_TelaProcesso(contribuinte.idContribuinte).Count);
            Assert.Equal("Ativo", RJDeclaracaoService.GetAll_TelaDeclaracao().First().Contribuinte.Status.descricao);
            // The references come back as month numbers for the given year and are sorted before
            // comparing.
            Assert.Equal(new[] { 3, 4 }, RJDeclaracaoService.GetReferencesByContribuinteIdAnoRef(contribuinte.idContribuinte, 2025).OrderBy(_ => _));
            Assert.Equal(declaracao.idDeclaracao, RJDeclaracaoService.GetIdByContribuinteIdReferencia(contribuinte.idContribuinte, 3, 2025));
            // No declaration for May gives 0, not null.
            Assert.Equal(0, RJDeclaracaoService.GetIdByContribuinteIdReferencia(contribuinte.idContribuinte, 5, 2025));

            // UpdateStatus returns 1 for the one declaration it changed.
            Assert.Equal(1, RJDeclaracaoService.UpdateStatus(declaracao.idDeclaracao, Enums.StatusDeclaracao.Finalizada));
            Assert.Equal((int)Enums.StatusDeclaracao.Finalizada, RJDeclaracaoService.GetSingleById(declaracao.idDeclaracao).idStatusDeclaracao);

            // Only a non-rectifying declaration counts.
            Assert.True(RJDeclaracaoService.Exists(contribuinte.idContribuinte, 2025, 3));
            Assert.False(RJDeclaracaoService.Exists(contribuinte.idContribuinte, 2025, 4));

            var declan = RJDeclan01Service.Save(new RJDeclan01 { anoBase = 2025, dataGeracao = DateTime.Now, nomeMunicipio = "Niterói" }, "teste");
            // The RJDeclan02 row is written directly through a context, tied to the saved header
            // by id01. The using block disposes the context after SaveChanges.
            using (var e = new SigVafEntities())
            {
                e.RJDeclan02.Add(new RJDeclan02 { id01 = declan.id01, nomeMunicipio = "Niterói", totalDeclaracao03 = 4 });
                e.SaveChanges();
            }
            // The lookup is by municipality name: the stored name returns the row and an unknown
            // name returns null.
            Assert.Equal(4, RJDeclan02Service.GetByMunicipio("Niterói").totalDeclaracao03);
            Assert.Null(RJDeclan02Service.GetByMunicipio("Maricá"));
        }

        [Fact]
        public void EntradaSaidaRJ_AnalysedAndListed()
        {
            var cfop = CatalogoTests.NovoCFOP(5102);
            var usuario = UsuarioTests.NovoUsuario("maria");
            var contribuinte = ContribuinteTests.NovoContribuinte(111, "A1", "RJ");
            var declaracao = NovaDeclaracao(contribuinte.idContribuinte, 2025, 3, "N", cfop.idCFOP);
            // A March 2024 declaration for the same taxpayer, so the yearly query for 2025 must
            // leave its line out.
            NovaDeclaracao(contribuinte.idContribuinte, 2024, 3, "N", cfop.idCFOP);
            var linha = declaracao.RJEntradaSaida.Single();

            Assert.Equal(5102, RJEntradaSaidaService.GetById(linha.idEntradaSaida).CFOP.codigoFiscalOperacao);
            Assert.Equal(linha.idEntradaSaida, RJEntradaSaidaService.GetAll_TabMovimentacaoAnual(contribuinte.idContribuinte, 2025).Single().idEntradaSaida);
            Assert.Contains("idCFOP", RJEntradaSaidaService.GetAllColumns());
            // GetMathColumns must return exactly these seven value columns, in this order.
            Assert.Equal(new[] { "valorContabil", "valorBaseCalculos", "valorImpostos", "valorOperacoesIsentas", "valorOutrasOperacoes", "valorBaseCalculosST", "valorImpostoRetidoST" },
                RJEntradaSaidaService.GetMathColumns());

            // The analysis dated 2 May is saved before the one dated 1 May. The expected order,
            // primeira then segunda revista, only holds if the listing sorts by data rather than
            // by insertion.
            var segunda = RJDeclaracaoAnaliseService.Save(new RJDeclaracaoAnalise { idDeclaracao = declaracao.idDeclaracao, idEntradaSaida = linha.idEntradaSaida, idUsuario = usuario.idUsuario, data = new DateTime(2025, 5, 2), comentario = "segunda", dataCadastro = DateTime.Now }, "teste");
            RJDeclaracaoAnaliseService.Save(new RJDeclaracaoAnalise { idDeclaracao = declaracao.idDeclaracao, idEntradaSaida = linha.idEntradaSaida, idUsuario = usuario.idUsuario, data = new DateTime(2025, 5, 1), comentario = "primeira", dataCadastro = DateTime.Now }, "teste");

            Assert.Equal("maria", RJDeclaracaoAnaliseService.GetById(segunda.idDeclaracaoAnalise).Usuario.login);
            // Saving the returned object again updates its row instead of adding one; the count of
            // two below depends on that.
            segunda.comentario = "segunda revista";
            RJDeclaracaoAnaliseService.Save(segunda, "teste");
            Assert.Equal(new[] { "primeira", "segunda revista" }, RJDeclaracaoAnaliseService.GetAllByDeclaracaoId(declaracao.idDeclaracao).Select(_ => _.comentario));
            Assert.Equal(2, RJDeclaracaoAnaliseService.GetAllByDeclaracaoIdEntradaSaidaId(declaracao.idDeclaracao, linha.idEntradaSaida).Count);
            Assert.Empty(RJDeclaracaoAnaliseService.GetAllByDeclaracaoIdEntradaSaidaId(declaracao.idDeclaracao, 999));
            // Delete returns 1 for the removed row, and the reread then gives null.
            Assert.Equal(1, RJDeclaracaoAnaliseService.Delete(segunda.idDeclaracaoAnalise));
            Assert.Null(RJDeclaracaoAnaliseService.GetById(segunda.idDeclaracaoAnalise));
        }

        [Fact]
        public void AtividadeENotificacaoRJ_SaveListAndUpdate()
        {
            var cfop = CatalogoTests.NovoCFOP(5102);
            var origem = UsuarioTests.NovoUsuario("gestor");
            var fiscal = UsuarioTests.NovoUsuario("fiscal");
            var contribuinte = ContribuinteTests.NovoContribuinte(111, "A1", "RJ");
            // A second taxpayer has a declaration but no activity, so only the first taxpayer's
            // declaration can come back for the fiscal user.
            var semAtividade = ContribuinteTests.NovoContribuinte(222, "B2", "RJ");
            var declaracao = NovaDeclaracao(contribuinte.idContribuinte, 2025, 3, "N", cfop.idCFOP);
            NovaDeclaracao(semAtividade.idContribuinte, 2025, 3, "N", cfop.idCFOP);

            var atividade = RJAtividadeService.Save(new RJAtividade { idContribuinte = contribuinte.idContribuinte, idStatusAtividade = 1, idUsuarioOrigem = origem.idUsuario, idUsuarioDestino = fiscal.idUsuario, dataCadastro = DateTime.Now }, "teste");
            atividade.idStatusAtividade = (int)Enums.StatusAtividade.EmAndamento;
            RJAtividadeService.Save(atividade, "teste");
            // After the reread the status is 2, the value that EmAndamento was cast to.
            Assert.Equal(2, RJAtividadeService.GetById(atividade.idAtividade).idStatusAtividade);

            // The fiscal user is the activity's destination and the origin user gets nothing, so
            // the lookup follows idUsuarioDestino.
            var porFiscal = RJAtividadeService.GetDeclaracoesByFiscal(fiscal.idUsuario).Single();
            Assert.Equal(declaracao.idDeclaracao, porFiscal.idDeclaracao);
            // On the activity, Usuario is the origin user (gestor) and Usuario1 is the destination
            // (fiscal).
            Assert.Equal("gestor", porFiscal.Contribuinte.RJAtividade.Single().Usuario.login);
            Assert.Empty(RJAtividadeService.GetDeclaracoesByFiscal(origem.idUsuario));
            Assert.Equal("fiscal", ContribuinteService.GetAllByUF_TelaProcessos("RJ").Single(_ => _.idContribuinte == contribuinte.idContribuinte).RJAtividade.Single().Usuario1.login);

            var tipo = TipoNotificacaoService.Save(new TipoNotificacao { descricao = "Divergência" }, "teste");
            var notificacao = RJNotificacaoService.Save(new RJNotificacao { idDeclaracao = declaracao.idDeclaracao, idTipoNotificacao = tipo.idTipoNotificacao, idStatusNotificacao = (int)Enums.StatusNotificacao.NaoLido, idUsuario = fiscal.idUsuario, nomeArquivo = "n.pdf", dataRetorno = DateTime.Today, dataCadastro = DateTime.Now }, "teste");

            Assert.Equal("Não Lido", RJNotificacaoService.GetById(notificacao.idNotificacao).StatusNotificacao.descricao);
            Assert.Equal("fiscal", RJNotificacaoService.GetAllByDeclaracaoId(declaracao.idDeclaracao).Single().Usuario.login);
            // GetAllNotificacao returns flat rows: 202503 and month 3 come from the declaration,
            // the description from the notification type and the login from the user.
            var linha = RJNotificacaoService.GetAllNotificacao().Single();
            Assert.Equal(202503, linha.identificadorDeclaracao);
            Assert.Equal(3, linha.mesReferencia);
            Assert.Equal("Divergência", linha.descricaoTipoNotificacao);
            Assert.Equal("fiscal", linha.login);
            notificacao.nomeArquivo = "n2.pdf";
            RJNotificacaoService.Save(notificacao, "teste");
            Assert.Equal("n2.pdf", RJNotificacaoService.GetAllByDeclaracaoId(declaracao.idDeclaracao).Single().nomeArquivo);

            // UpdateStatus takes only the id and turns "Não Lido" into "Lido". An unknown id
            // changes no row and returns 0.
            Assert.Equal(1, RJNotificacaoService.UpdateStatus(notificacao.idNotificacao));
            Assert.Equal("Lido", RJNotificacaoService.GetById(notificacao.idNotificacao).StatusNotificacao.descricao);
            // The latest log row names fiscal, the notification's user, and not the "teste" passed
            // to the Save calls.
            Assert.Equal("fiscal", LogService<RJNotificacao>.GetByTable("RJNotificacao").Last().usuario);
            Assert.Equal(0, RJNotificacaoService.UpdateStatus(999));
            Assert.Equal(1, RJNotificacaoService.Delete(notificacao.idNotificacao));
            Assert.Null(RJNotificacaoService.GetById(notificacao.idNotificacao));
        }
    }
}
