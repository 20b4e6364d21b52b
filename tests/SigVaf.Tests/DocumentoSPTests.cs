/*
 * Runs the SP fiscal-document services. A helper puts one document inside a master record and
 * saves it through the master's service. The document carries CFOP details with an interstate row,
 * a payment, a Dipam line, an occurrence with a substitute registration and an export record. The
 * facts read that graph back, query documents by taxpayer and by reference, update the status and
 * record analyses of a CFOP detail line. They also link an activity and a notification to a fiscal
 * user and find SPED records by period and by CNPJ or CPF.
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
    public class DocumentoSPTests : BancoTeste
    {
        /// <summary>
        /// referencia is a year-month string such as "202503", and the document type is always
        /// "01". Each call creates its own master record, so two calls give two masters and two
        /// substitute rows.
        /// </summary>
        internal static SPDocumentoFiscal NovoDocumento(int idContribuinte, string referencia, int idCFOP)
        {
            // The master keeps the generation date and the time of day in separate fields; both
            // are checked after the reread.
            var mestre = new SPRegistroMestre { cr = "01", dataGeracao = new DateTime(2025, 4, 10), horaGeracao = new TimeSpan(14, 35, 20) };
            mestre.SPDocumentoFiscal.Add(new SPDocumentoFiscal
            {
                idContribuinte = idContribuinte,
                idStatusDeclaracao = (int)Enums.StatusDeclaracao.EmAberto,
                referencia = referencia,
                tipo = "01",
                SPDetalhesCFOP = { new SPDetalhesCFOP { idCFOP = idCFOP, valorContabil = 200.50m,
                    SPDetalhesInterestaduais = { new SPDetalhesInterestaduais { uf = "RJ", valorContabil = 50m } } } },
                SPDetalhesPagamentos = { new SPDetalhesPagamentos { valorImposto = 12m, data = new DateTime(2025, 4, 20) } },
                SPDipamb = { new SPDipamb { codDip = "22", valor = 3m } },
                SPOcorrencias = { new SPOcorrencias { codSubItem = "1", SPIeSubstituto = { new SPIeSubstituto { ieSubstituto = "X" } } } },
                SPRegistroExportacao = { new SPRegistroExportacao { re = "RE1" } }
            });
            // Saving the master also stores the document and all its children. The single document
            // is taken from the returned master, so its generated ids can be used.
            return SPRegistroMestreService.Save(mestre, "teste").SPDocumentoFiscal.Single();
        }

        [Fact]
        public void DocumentoSP_SavesAndReadsWholeGraph()
        {
            var cfop = CatalogoTests.NovoCFOP(5102);
            var contribuinte = ContribuinteTests.NovoContribuinte(111, "A1");
            var documento = NovoDocumento(contribuinte.idContribuinte, "202503", cfop.idCFOP);
            // A second document for April, so the listing queries count two and the reference list
            // holds both months.
            NovoDocumento(contribuinte.idContribuinte, "202504", cfop.idCFOP);

            var lido = SPDocumentoFiscalService.GetById(documento.idDocumentoFiscal);
            Assert.Equal(new TimeSpan(14, 35, 20), lido.SPRegistroMestre.horaGeracao);
            Assert.Equal(new DateTime(2025, 4, 10), lido.SPRegistroMestre.dataGeracao);
            Assert.Equal(200.50m, lido.SPDetalhesCFOP.Single().valorContabil);
            // The CFOP on the detail line resolves to the catalog entry with code 5102.
            Assert.Equal(5102, lido.SPDetalhesCFOP.Single().CFOP.codigoFiscalOperacao);
            Assert.Equal(12m, lido.SPDetalhesPagamentos.Single().valorImposto);
            Assert.Equal("22", lido.SPDipamb.Single().codDip);
            Assert.Equal("1", lido.SPOcorrencias.Single().codSubItem);
            Assert.Equal("RE1", lido.SPRegistroExportacao.Single().re);
            Assert.Equal("A1", lido.Contribuinte.inscricaoEstadual);
            // GetById gives null for an unknown id, while GetSingleById is only called with ids
            // that exist.
            Assert.Null(SPDocumentoFiscalService.GetById(999));
            Assert.Equal("202503", SPDocumentoFiscalService.GetSingleById(documento.idDocumentoFiscal).referencia);
            // The interstate and substitute rows are read directly through a context. uf "RJ"
            // resolves to its state record, and the two substitute rows come one from each
            // document.
            using (var e = new SigVafEntities())
            {
                Assert.Equal("Rio de Janeiro", e.SPDetalhesInterestaduais.First().Estado.nomeEstado);
                Assert.Equal(2, e.SPIeSubstituto.Count());
            }

            Assert.Equal(2, SPDocumentoFiscalService.GetAllByContribuinteId_ModalDeclaracoes(contribuinte.idContribuinte).Count);
            Assert.Equal(2, SPDocumentoFiscalService.GetAllByContribuinteId_TelaProcesso(contribuinte.idContribuinte).Count);
            // GetAll_TelaDeclaracao sees both documents, because this taxpayer is the only one.
            Assert.Equal(2, SPDocumentoFiscalService.GetAll_TelaDeclaracao().Count);
            // The references come back as strings and are sorted before comparing.
            Assert.Equal(new[] { "202503", "202504" }, SPDocumentoFiscalService.GetReferencesByContribuinteId(contribuinte.idContribuinte).OrderBy(_ => _));
            Assert.Equal(documento.idDocumentoFiscal, SPDocumentoFiscalService.GetIdByContribuinteIdReferencia(contribuinte.idContribuinte, "202503"));
            // An unknown reference gives 0, not null.
            Assert.Equal(0, SPDocumentoFiscalService.GetIdByContribuinteIdReferencia(contribuinte.idContribuinte, "202505"));

            Assert.Equal(1, SPDocumentoFiscalService.UpdateStatus(documento.idDocumentoFiscal, Enums.StatusDeclaracao.EmAnalise));
            // EmAnalise reads back as status 2.
            Assert.Equal(2, SPDocumentoFiscalService.GetSingleById(documento.idDocumentoFiscal).idStatusDeclaracao);
            // Exists needs taxpayer, reference and document type to match, and type "02" was never
            // saved.
            Assert.True(SPDocumentoFiscalService.Exists(contribuinte.idContribuinte, "202503", "01"));
            Assert.False(SPDocumentoFiscalService.Exists(contribuinte.idContribuinte, "202503", "02"));
        }

        [Fact]
        public void DetalhesCFOPSP_AnalysedAndListedByYear()
        {
            var cfop = CatalogoTests.NovoCFOP(5102);
            var usuario = UsuarioTests.NovoUsuario("maria");
            var contribuinte = ContribuinteTests.NovoContribuinte(111, "A1");
            var documento = NovoDocumento(contribuinte.idContribuinte, "202503", cfop.idCFOP);
            // A March 2024 document for the same taxpayer, so the yearly query with "2025" must
            // leave it out.
            NovoDocumento(contribuinte.idContribuinte, "202403", cfop.idCFOP);
            var detalhe = documento.SPDetalhesCFOP.Single();

            Assert.Equal("202503", SPDetalhesCFOPService.GetById(detalhe.idDetalhesCFOP).SPDocumentoFiscal.referencia);
            var doAno = SPDetalhesCFOPService.GetAll_TabMovimentacaoAnual(contribuinte.idContribuinte, "2025");
            Assert.Equal(detalhe.idDetalhesCFOP, doAno.Single().idDetalhesCFOP);
            Assert.Equal(5102, doAno.Single().CFOP.codigoFiscalOperacao);
            // Nine value columns for SP, where the RJ entry/exit lines have seven.
            Assert.Equal(9, SPDetalhesCFOPService.GetMathColumns().Count);

            // The later date is saved first, so the listing order below shows a sort by data, as
            // in the RJ analyses.
            var segunda = SPDocumentoFiscalAnaliseService.Save(new SPDocumentoFiscalAnalise { idDocumentoFiscal = documento.idDocumentoFiscal, idDetalhesCFOP = detalhe.idDetalhesCFOP, idUsuario = usuario.idUsuario, data = new DateTime(2025, 5, 2), comentario = "segunda", dataCadastro = DateTime.Now }, "teste");
            SPDocumentoFiscalAnaliseService.Save(new SPDocumentoFiscalAnalise { idDocumentoFiscal = documento.idDocumentoFiscal, idDetalhesCFOP = detalhe.idDetalhesCFOP, idUsuario = usuario.idUsuario, data = new DateTime(2025, 5, 1), comentario = "primeira", dataCadastro = DateTime.Now }, "teste");

            Assert.Equal("segunda", SPDocumentoFiscalAnaliseService.GetById(segunda.idDocFiscalAnalise).comentario);
            segunda.comentario = "segunda revista";
            // A second save of the same object updates its comment in place.
            SPDocumentoFiscalAnaliseService.Save(segunda, "teste");
            Assert.Equal(new[] { "primeira", "segunda revista" }, SPDocumentoFiscalAnaliseService.GetAllByDocFiscalId(documento.idDocumentoFiscal).Select(_ => _.comentario));
            Assert.Equal("maria", SPDocumentoFiscalAnaliseService.GetAllByDocFiscalIdDetalheCFOPId(documento.idDocumentoFiscal, detalhe.idDetalhesCFOP).First().Usuario.login);
            // An unknown detail id gives an empty list, not null.
            Assert.Empty(SPDocumentoFiscalAnaliseService.GetAllByDocFiscalIdDetalheCFOPId(documento.idDocumentoFiscal, 999));
            Assert.Equal(1, SPDocumentoFiscalAnaliseService.Delete(segunda.idDocFiscalAnalise));
            Assert.Null(SPDocumentoFiscalAnaliseService.GetById(segunda.idDocFiscalAnalise));
        }

        [Fact]
        public void AtividadeENotificacaoSP_SaveListAndUpdate()
        {
            var cfop = CatalogoTests.NovoCFOP(5102);
            var origem = UsuarioTests.NovoUsuario("gestor");
            var fiscal = UsuarioTests.NovoUsuario("fiscal");
            var contribuinte = ContribuinteTests.NovoContribuinte(111, "A1");
            var documento = NovoDocumento(contribuinte.idContribuinte, "202503", cfop.idCFOP);
            // A second taxpayer has a document for the same month but no activity, so only the
            // first document comes back for the fiscal user.
            NovoDocumento(ContribuinteTests.NovoContribuinte(222, "B2").idContribuinte, "202503", cfop.idCFOP);

            var atividade = SPAtividadeService.Save(new SPAtividade { idContribuinte = contribuinte.idContribuinte, idStatusAtividade = 1, idUsuarioOrigem = origem.idUsuario, idUsuarioDestino = fiscal.idUsuario, dataCadastro = DateTime.Now }, "teste");
            atividade.comentario = "visitar";
            SPAtividadeService.Save(atividade, "teste");
            Assert.Equal("visitar", SPAtividadeService.GetById(atividade.idAtividade).comentario);
            var porFiscal = SPAtividadeService.GetDeclaracoesByFiscal(fiscal.idUsuario).Single();
            Assert.Equal(documento.idDocumentoFiscal, porFiscal.idDocumentoFiscal);
            // The origin user gets nothing: the lookup follows the destination user.
            Assert.Empty(SPAtividadeService.GetDeclaracoesByFiscal(origem.idUsuario));
            // Status id 1 reads back as "Encaminhada".
            Assert.Equal("Encaminhada", porFiscal.Contribuinte.SPAtividade.Single().StatusAtividade.descricao);

            var tipo = TipoNotificacaoService.Save(new TipoNotificacao { descricao = "Omissão" }, "teste");
            // The notification is saved with status 2 and no file name; the file name is set on
            // the second save.
            var notificacao = SPNotificacaoService.Save(new SPNotificacao { idDocumentoFiscal = documento.idDocumentoFiscal, idTipoNotificacao = tipo.idTipoNotificacao, idStatusNotificacao = 2, idUsuario = fiscal.idUsuario, dataRetorno = DateTime.Today, dataCadastro = DateTime.Now }, "teste");
            Assert.Equal("Omissão", SPNotificacaoService.GetById(notificacao.idNotificacao).TipoNotificacao.descricao);
            notificacao.nomeArquivo = "n2.pdf";
            SPNotificacaoService.Save(notificacao, "teste");
            Assert.Equal("fiscal", SPNotificacaoService.GetAllByDocumentoFiscalId(documento.idDocumentoFiscal).Single().Usuario.login);
            Assert.Equal("n2.pdf", SPNotificacaoService.GetById(notificacao.idNotificacao).nomeArquivo);
            // UpdateStatus returns 1 and leaves the status reading "Lido", while an unknown id
            // returns 0.
            Assert.Equal(1, SPNotificacaoService.UpdateStatus(notificacao.idNotificacao));
            Assert.Equal("Lido", SPNotificacaoService.GetById(notificacao.idNotificacao).StatusNotificacao.descricao);
            Assert.Equal(0, SPNotificacaoService.UpdateStatus(999));
            Assert.Equal(1, SPNotificacaoService.Delete(notificacao.idNotificacao));
            Assert.Null(SPNotificacaoService.GetById(notificacao.idNotificacao));
        }

        [Fact]
        public void SPED_FoundByPeriodAndDocument()
        {
            var inicio = new DateTime(2025, 3, 1);
            var fim = new DateTime(2025, 3, 31);
            // Three records share the March start date. The first has a CNPJ and registration, the
            // second only a CPF, and the third ends on 30 April.
            SPEDService.Save(new SPED { dataInicial = inicio, dataFinal = fim, cnpj = "12345678000190", ie = "A1", razaoSocial = "Empresa" }, "teste");
            SPEDService.Save(new SPED { dataInicial = inicio, dataFinal = fim, cpf = "12345678901", razaoSocial = "Pessoa" }, "teste");
            SPEDService.Save(new SPED { dataInicial = inicio, dataFinal = new DateTime(2025, 4, 30), cnpj = "99", razaoSocial = "Bimestral" }, "teste");

            // When a CNPJ is given, the record with that CNPJ is returned even though a CPF is
            // passed as well. With a null CNPJ the CPF record is found.
            Assert.Equal("Empresa", SPEDService.GetByContribuinteReferencia("12345678000190", "12345678901", 3, 2025).razaoSocial);
            Assert.Equal("Pessoa", SPEDService.GetByContribuinteReferencia(null, "12345678901", 3, 2025).razaoSocial);
            // April has no record starting in that month. The record for CNPJ 99 runs past March,
            // so it is not returned for March.
            Assert.Null(SPEDService.GetByContribuinteReferencia("12345678000190", null, 4, 2025));
            Assert.Null(SPEDService.GetByContribuinteReferencia("99", null, 3, 2025));

            // Exists compares the exact start and end dates with the given CNPJ, CPF and
            // registration. The CNPJ with registration B2 finds nothing.
            Assert.True(SPEDService.Exists(inicio, fim, "12345678000190", null, "A1"));
            Assert.False(SPEDService.Exists(inicio, fim, "12345678000190", null, "B2"));
            // With all three identifiers null, a record for the period is still found. An end date
            // one day earlier finds none.
            Assert.True(SPEDService.Exists(inicio, fim, null, null, null));
            Assert.False(SPEDService.Exists(inicio, fim.AddDays(-1), null, null, null));
        }
    }
}
