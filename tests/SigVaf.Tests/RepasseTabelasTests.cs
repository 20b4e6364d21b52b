/*
 * Exercises the service layer against the database for ICMS transfer records and their forecasts,
 * the status lookup tables, notification types and texts, delivery protocols and per-taxpayer
 * final values. Each test saves rows through the static Save methods, edits the returned entity
 * and saves it again, then reads back through the services or a fresh SigVafEntities context to
 * see that the update and any added child rows were stored. Several asserted counts hold only if
 * the tables start with just the rows a test creates, plus the ones its reads show were already
 * there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using SigVaf.Entity.Domain;
using Xunit;

namespace SigVaf.Tests
{
    public class RepasseTabelasTests : BancoTeste
    {
        /// <summary>
        /// Saves a transfer with one total row and one week-1 row carrying the same ICMS amount,
        /// and returns what Save returns so callers can reuse its idRepasse.
        /// </summary>
        static SPRepasseICMS NovoRepasse(int idMunicipio, int ano, int mes, decimal icms)
        {
            return SPRepasseICMSService.Save(new SPRepasseICMS
            {
                idMunicipio = idMunicipio,
                anoRef = ano,
                mesRef = mes,
                SPTotalRepasseICMS = new SPTotalRepasseICMS { totalIcms = icms },
                SPValoresRepasseICMS = { new SPValoresRepasseICMS { indSemana = 1, icms = icms } }
            });
        }

        [Fact]
        public void RepasseICMS_SavesFindsLatestListsAndDeletes()
        {
            var campinas = MunicipiosService.Save(new Municipio { idEstado = "SP", nomeMunicipio = "Campinas", codFazendaSP = 244 });
            var santos = MunicipiosService.Save(new Municipio { idEstado = "SP", nomeMunicipio = "Santos", codFazendaSP = 562 });
            NovoRepasse(campinas.idMunicipio, 2024, 12, 10m);
            var ultimo = NovoRepasse(campinas.idMunicipio, 2025, 2, 20m);
            // January 2025 is saved after February, so taking the newest insert would return
            // January instead of the February record.
            NovoRepasse(campinas.idMunicipio, 2025, 1, 30m);
            NovoRepasse(santos.idMunicipio, 2025, 2, 40m);

            // Gives the February record an IPI total, an IPI on its existing weekly row and a
            // second weekly row, then saves again, so the service must update the parent and
            // insert a child.
            ultimo.SPTotalRepasseICMS.totalIpi = 5m;
            ultimo.SPValoresRepasseICMS.Single().ipi = 5m;
            ultimo.SPValoresRepasseICMS.Add(new SPValoresRepasseICMS { idRepasse = ultimo.idRepasse, indSemana = 2, icms = 1m });
            SPRepasseICMSService.Save(ultimo);

            // Latest year first, then latest month.
            Assert.Equal(ultimo.idRepasse, SPRepasseICMSService.GetLastByMunicipioId(campinas.idMunicipio).idRepasse);
            // A municipality with no transfers yields null.
            Assert.Null(SPRepasseICMSService.GetLastByMunicipioId(999));

            var servico = new SPRepasseICMSService();
            // Null municipality and month apply no filter: the three 2025 records count, while
            // December 2024 stays out.
            Assert.Equal(3, servico.GetAllByYear(null, null, 2025).Count);
            // Municipality id and month go in as strings; codFazendaSP comes from the Municipio
            // saved above.
            var linha = servico.GetAllByYear(campinas.idMunicipio.ToString(), "2", 2025).Single();
            Assert.Equal(244, linha.codFazendaSP);
            // 20 equals totalIcms, while the two weekly rows add up to 21, so the value is not a
            // sum over weeks; IPVA was never set and reads as 0.
            Assert.Equal(20m, linha.valorIcms);
            Assert.Equal(5m, linha.valorIpi);
            Assert.Equal(0m, linha.valorIpva);
            // Month 2 alone keeps the February records of both cities.
            Assert.Equal(2, servico.GetAllByYear(null, "2", 2025).Count);

            // The count covers every row removed: the transfer, its total and its two weekly rows
            // make 4, and each of the other three transfers keeps one row in each table.
            Assert.Equal(4, SPRepasseICMSService.DeleteByRepasseId(ultimo.idRepasse));
            using (var e = new SigVafEntities())
            {
                Assert.Equal(3, e.SPRepasseICMS.Count());
                Assert.Equal(3, e.SPTotalRepasseICMS.Count());
                Assert.Equal(3, e.SPValoresRepasseICMS.Count());
            }
        }

        [Fact]
        public void PrevisaoRepasse_SavesAndDeletesWithValues()
        {
            var campinas = MunicipiosService.Save(new Municipio { idEstado = "SP", nomeMunicipio = "Campinas" });
            var santos = MunicipiosService.Save(new Municipio { idEstado = "SP", nomeMunicipio = "Santos" });
            // The forecast is inserted with a nested weekly row; the edit then raises the total to
            // 15 and adds a week-2 row before saving again.
            var previsao = SPPrevisaoRepasseICMSService.Save(new SPPrevisaoRepasseICMS { idMunicipio = campinas.idMunicipio, total = 10m, SPValoresPrevisaoRepasseICMS = { new SPValoresPrevisaoRepasseICMS { indSemana = 1, icms = 10m } } });
            previsao.total = 15m;
            previsao.SPValoresPrevisaoRepasseICMS.Add(new SPValoresPrevisaoRepasseICMS { idPrevisao = previsao.idPrevisao, indSemana = 2, icms = 5m });
            SPPrevisaoRepasseICMSService.Save(previsao);
            SPPrevisaoRepasseICMSService.Save(new SPPrevisaoRepasseICMS { idMunicipio = santos.idMunicipio, SPValoresPrevisaoRepasseICMS = { new SPValoresPrevisaoRepasseICMS { indSemana = 1 } } });

            // A fresh context reads from the database, so 15 shows the update was stored and not
            // only changed on the object.
            using (var e = new SigVafEntities())
                Assert.Equal(15m, e.SPPrevisaoRepasseICMS.Find(previsao.idPrevisao).total);

            // Removes the Campinas forecast and both its weekly rows and returns 3; run again it
            // finds nothing and returns 0.
            Assert.Equal(3, SPPrevisaoRepasseICMSService.DeletePreviousByMunicipioId(campinas.idMunicipio));
            Assert.Equal(0, SPPrevisaoRepasseICMSService.DeletePreviousByMunicipioId(campinas.idMunicipio));
            using (var e = new SigVafEntities())
            {
                // Only the Santos forecast and its one weekly row remain.
                Assert.Equal(santos.idMunicipio, e.SPPrevisaoRepasseICMS.Single().idMunicipio);
                Assert.Single(e.SPValoresPrevisaoRepasseICMS);
            }
        }

        [Fact]
        public void TabelasDeStatus_SaveAndRead()
        {
            // Each status table is checked the same way: insert, rename, save again, read back by
            // id.
            var suspenso = StatusService.Save(new Status { descricao = "Suspenso" });
            suspenso.descricao = "Suspensa";
            StatusService.Save(suspenso);
            Assert.Equal("Suspensa", StatusService.GetById(suspenso.idStatus).descricao);
            // Id 1 and the count of 3 show two Status rows exist besides the one saved here.
            Assert.Equal("Ativo", StatusService.GetById(1).descricao);
            Assert.Equal(3, StatusService.GetAll().Count);
            var atividade = StatusAtividadeService.Save(new StatusAtividade { descricao = "Cancelada" });
            int idCancelada = atividade.idStatusAtividade;
            atividade.descricao = "Cancelada pelo gestor";
            StatusAtividadeService.Save(atividade);
            Assert.Equal("Cancelada pelo gestor", StatusAtividadeService.GetById(idCancelada).descricao);
            Assert.Null(StatusAtividadeService.GetById(99));
            var declaracao = StatusDeclaracaoService.Save(new StatusDeclaracao { descricao = "Arquivada" });
            int idArquivada = declaracao.idStatusDeclaracao;
            declaracao.descricao = "Arquivada em papel";
            StatusDeclaracaoService.Save(declaracao);
            Assert.Equal("Arquivada em papel", StatusDeclaracaoService.GetById(idArquivada).descricao);
            var notificacao = StatusNotificacaoService.Save(new StatusNotificacao { descricao = "Respondida" });
            int idRespondida = notificacao.idStatusNotificacao;
            notificacao.descricao = "Respondida por e-mail";
            StatusNotificacaoService.Save(notificacao);
            Assert.Equal("Respondida por e-mail", StatusNotificacaoService.GetById(idRespondida).descricao);
            Assert.Equal("Não Lido", StatusNotificacaoService.GetById(2).descricao);
            // Two log entries for the table match the insert and the update of the notification
            // status, though its Save takes no user argument.
            Assert.Equal(2, LogService<StatusNotificacao>.GetByTable("StatusNotificacao").Count);
        }

        [Fact]
        public void TiposETextosDeNotificacao_SaveReadAndDelete()
        {
            // Ids 1 and 2 show the type table numbering from 1 here.
            var primeiro = TipoNotificacaoService.Save(new TipoNotificacao { descricao = "Omissão" }, "teste");
            var segundo = TipoNotificacaoService.Save(new TipoNotificacao { descricao = "Divergência" }, "teste");
            Assert.Equal(1, primeiro.idTipoNotificacao);
            Assert.Equal(2, segundo.idTipoNotificacao);

            var texto = TextoNotificacaoService.Save(new TextoNotificacao { idTipoNotificacao = primeiro.idTipoNotificacao, textoPadrao01 = "Prezado", dataCadastro = DateTime.Now }, "teste");
            // Reloading by id gives an entity with TipoNotificacao filled, which the next lines
            // edit through.
            texto = TextoNotificacaoService.GetById(texto.idTextoNotificacao);
            texto.textoPadrao02 = "Atenciosamente";
            texto.TipoNotificacao.descricao = "Omissão de entrega";
            // One Save stores both the text's own field and the type renamed through the
            // navigation property.
            TextoNotificacaoService.Save(texto, "teste");

            Assert.Equal("Atenciosamente", TextoNotificacaoService.GetByIdTipoNotificacao(primeiro.idTipoNotificacao).textoPadrao02);
            Assert.Equal("Omissão de entrega", TipoNotificacaoService.GetById(primeiro.idTipoNotificacao).descricao);
            Assert.Equal(new[] { 1, 2 }, TipoNotificacaoService.GetAll().Select(_ => _.idTipoNotificacao));
            Assert.Single(TextoNotificacaoService.GetAllByIdTipoNotificacao(primeiro.idTipoNotificacao));
            Assert.Equal("Omissão de entrega", TextoNotificacaoService.GetAll().Single().TipoNotificacao.descricao);
            Assert.Null(TextoNotificacaoService.GetByIdTipoNotificacao(segundo.idTipoNotificacao));

            // With one argument IsUnique is true for the type that already has a text and false
            // for the type that has none.
            Assert.True(TextoNotificacaoService.IsUnique(primeiro.idTipoNotificacao));
            Assert.False(TextoNotificacaoService.IsUnique(segundo.idTipoNotificacao));
            // With a text id first, it is false when that id is the type's only text and true when
            // the id differs, so the given text is left out of the check.
            Assert.False(TextoNotificacaoService.IsUnique(texto.idTextoNotificacao, primeiro.idTipoNotificacao));
            Assert.True(TextoNotificacaoService.IsUnique(texto.idTextoNotificacao + 1, primeiro.idTipoNotificacao));

            TextoNotificacaoService.Delete(new List<int> { texto.idTextoNotificacao });
            Assert.Empty(TextoNotificacaoService.GetAll());
            TipoNotificacaoService.Delete(new List<int> { segundo.idTipoNotificacao });
            // After id 2 is deleted, the next type gets id 2 again.
            Assert.Equal(2, TipoNotificacaoService.Save(new TipoNotificacao { descricao = "Nova" }, "teste").idTipoNotificacao);
        }

        [Fact]
        public void ProtocoloEValorDefinitivo_SaveAndRead()
        {
            var usuario = UsuarioTests.NovoUsuario("maria");
            var sped = SPEDService.Save(new SPED { dataInicial = new DateTime(2025, 3, 1), dataFinal = new DateTime(2025, 3, 31), cnpj = "1" }, "teste");
            var protocolo = ProtocoloEntregaService.Save(new ProtocoloEntrega { idSPED = sped.idSPED, idUsuario = usuario.idUsuario, dataGeracao = DateTime.Now, ip = "10.0.0.1" }, "teste");
            protocolo.ip = "10.0.0.2";
            ProtocoloEntregaService.Save(protocolo, "teste");
            Assert.Equal("10.0.0.2", ProtocoloEntregaService.GetById(protocolo.idProtocoloEntrega).ip);
            Assert.Null(ProtocoloEntregaService.GetById(999));

            var contribuinte = ContribuinteTests.NovoContribuinte(111, "A1");
            // Years go in out of order and Valor equals the year; the list comes back newest year
            // first.
            foreach (var ano in new[] { 2023, 2025, 2024 })
                ValorDefinitivoPorContribuinteService.Save(new ValorDefinitivoPorContribuinte { IdContribuinte = contribuinte.idContribuinte, AnoRef = ano, Valor = ano }, "teste");
            var valores = ValorDefinitivoPorContribuinteService.GetAllByContribuinteId(contribuinte.idContribuinte);
            Assert.Equal(new[] { 2025, 2024, 2023 }, valores.Select(_ => _.AnoRef));
            // valores[0] is the 2025 row; its edit is read back through GetById.
            valores[0].Valor = 99.5m;
            ValorDefinitivoPorContribuinteService.Save(valores[0], "teste");
            Assert.Equal(99.5m, ValorDefinitivoPorContribuinteService.GetById(valores[0].Id).Valor);
            // An unknown taxpayer gives an empty list, not null.
            Assert.Empty(ValorDefinitivoPorContribuinteService.GetAllByContribuinteId(999));
        }
    }
}
