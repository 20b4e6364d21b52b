/*
 * Runs the taxpayer service against the database. A shared helper builds and saves a taxpayer with
 * one address and, optionally, a main activity code, and the other test classes call it too, so
 * its defaults shape their data. The facts read a taxpayer back, edit its child rows and save
 * again. They also query by registration, CNPJ and state, check CNPJ uniqueness, and check which
 * taxpayers still have no Dipam record. Counts such as a single result from GetAll assume each
 * fact starts with no taxpayers stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using SigVaf.Entity.Domain;
using Xunit;

namespace SigVaf.Tests
{
    public class ContribuinteTests : BancoTeste
    {
        /// <summary>
        /// Builds the taxpayer graph in memory and returns what Save returns, so callers get the
        /// generated idContribuinte. Status is fixed at 1, and the corporate name is "Empresa "
        /// plus the registration, so ie "111" gives "Empresa 111". The one address is in the given
        /// state, with the city named after it, e.g. "Cidade SP".
        /// </summary>
        internal static Contribuinte NovoContribuinte(long cnpj, string ie, string uf = "SP", int? idCnae = null)
        {
            var contribuinte = new Contribuinte
            {
                idStatus = 1,
                cpfCnpj = cnpj,
                razaoSocial = "Empresa " + ie,
                inscricaoEstadual = ie,
                dataCadastro = DateTime.Now,
                Endereco = { new Endereco { idEstado = uf, endereco1 = "Rua Um", bairro = "Centro", cidade = "Cidade " + uf } }
            };
            // The activity link is added only when an id is passed, and it is always marked as the
            // main one.
            if (idCnae != null)
                contribuinte.CNAEContribuinte.Add(new CNAEContribuinte { idCNAE = idCnae.Value, principal = true });
            return ContribuinteService.Save(contribuinte, "teste");
        }

        [Fact]
        public void Contribuinte_SavesUpdatesAndReadsBack()
        {
            var cnae = CNAEService.Save(new CNAE { codigo = "47.11-3", descricao = "Varejo", dataCadastro = DateTime.Now }, "teste");
            var outro = CNAEService.Save(new CNAE { codigo = "10.11-2", descricao = "Abate", dataCadastro = DateTime.Now }, "teste");
            var salvo = NovoContribuinte(12345678000190, "111", "SP", cnae.idCNAE);

            // A fresh read gives a loaded graph, so the edits below change existing child rows as
            // well as adding new ones.
            var lido = ContribuinteService.GetById(salvo.idContribuinte);
            lido.razaoSocial = "Nova Razão";
            lido.Endereco.Single().cidade = "Santos";
            lido.Endereco.Add(new Endereco { idEstado = "RJ", idContribuinte = lido.idContribuinte, cidade = "Niterói" });
            // The old activity is demoted before the new one is added as main, so after saving
            // only one link has principal true; the later Single(_ => _.principal) depends on
            // that.
            lido.CNAEContribuinte.Single().principal = false;
            lido.CNAEContribuinte.Add(new CNAEContribuinte { idCNAE = outro.idCNAE, idContribuinte = lido.idContribuinte, principal = true });
            ContribuinteService.Save(lido, "teste");

            var atual = ContribuinteService.GetById(salvo.idContribuinte);
            Assert.Equal("Nova Razão", atual.razaoSocial);
            Assert.Equal("Ativo", atual.Status.descricao);
            // The addresses are compared after sorting the city names, so the order of the read
            // does not matter.
            Assert.Equal(new[] { "Niterói", "Santos" }, atual.Endereco.Select(_ => _.cidade).OrderBy(_ => _));
            Assert.Equal("10.11-2", atual.CNAEContribuinte.Single(_ => _.principal).CNAE.codigo);
            Assert.Equal(2, atual.CNAEContribuinte.Count);
            Assert.Equal(salvo.idContribuinte, ContribuinteService.GetByIE("111").idContribuinte);
            Assert.Equal("Nova Razão", ContribuinteService.GetByCNPJIE(12345678000190, "111").razaoSocial);
            // Both keys must match: the right registration with CNPJ 1 gives null.
            Assert.Null(ContribuinteService.GetByCNPJIE(1, "111"));
            // The taxpayer is found under RJ through the address added in the update, while no
            // address is in MG.
            Assert.NotNull(ContribuinteService.GetByIEUF("111", "RJ"));
            Assert.Null(ContribuinteService.GetByIEUF("111", "MG"));
            Assert.Single(ContribuinteService.GetAll());

            // Old and new state of the taxpayer and of its addresses.
            var logs = LogService<Contribuinte>.GetByTableRegisterId("Contribuinte", salvo.idContribuinte);
            // With two saves there are two taxpayer log rows, and the later one holds the new
            // name.
            Assert.Equal(2, logs.Count);
            Assert.Contains("Nova Razão", logs.Last().dados);
            // The count of 3 matches one address at the first save plus the two addresses present
            // at the update.
            Assert.Equal(3, LogService<Endereco>.GetByTable("Endereco").Count);
        }

        [Fact]
        public void Contribuinte_FiltersByUFAndChecksUniqueness()
        {
            var sp = NovoContribuinte(111, "A1", "SP");
            NovoContribuinte(222, "B2", "RJ");

            Assert.Equal(sp.idContribuinte, ContribuinteService.GetAllByUF("SP").Single().idContribuinte);
            Assert.Equal("A1", ContribuinteService.GetAllByUF_TelaProcessos("SP").Single().inscricaoEstadual);
            Assert.Empty(ContribuinteService.GetAllByUF("MG"));

            // As asserted, IsUnique is true for the stored CNPJ 111 and false for 333, which no
            // taxpayer has. Passing an id leaves that taxpayer out, so 111 with sp's own id gives
            // false and 222 with sp's id gives true.
            Assert.True(ContribuinteService.IsUnique(111m));
            Assert.False(ContribuinteService.IsUnique(333m));
            Assert.False(ContribuinteService.IsUnique(111m, sp.idContribuinte));
            Assert.True(ContribuinteService.IsUnique(222m, sp.idContribuinte));
        }

        [Fact]
        public void Contribuinte_LeavesGetAllxDipamOnceItsDipamIsSaved()
        {
            NovoContribuinte(111, "A1");
            NovoContribuinte(222, "B2");
            Assert.Equal(2, ContribuinteService.GetAllxDipam().Count);

            // Only a Dipam that matches both CNPJ and registration removes a taxpayer from the
            // list. 111/A1 matches, while 222 is paired with X9 instead of B2, so B2 stays.
            DipamService.Save(new Dipam { cnpj = 111, inscricaoEstadualConsulta = "A1", dataProcessamento = DateTime.Now });
            DipamService.Save(new Dipam { cnpj = 222, inscricaoEstadualConsulta = "X9", dataProcessamento = DateTime.Now });

            Assert.Equal("B2", ContribuinteService.GetAllxDipam().Single().inscricaoEstadual);
        }
    }
}
