/*
 * Tests the registration services, each on the fresh database that BancoTeste builds, by saving
 * records through the services or a SigVafEntities context and reading them back. Users and
 * taxpayers come from the UsuarioTests and ContribuinteTests helpers. Several asserts rely on rows
 * the schema script seeds, such as five profiles and twenty-seven states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using SigVaf.Entity.Domain;
using Xunit;

namespace SigVaf.Tests
{
    public class CadastroTests : BancoTeste
    {
        [Fact]
        public void Dipam_SavesWholeDeclarationAndDeletesIt()
        {
            var dipam = new Dipam { cnpj = 111, inscricaoEstadualConsulta = "A1", anoBase = "2025", dataProcessamento = DateTime.Now };
            dipam.DipamValoresOperacoesPrestacoes.Add(new DipamValoresOperacoesPrestacoes
            {
                referencia = "01/2025",
                DipamValoresOperacoesPrestacoesDetalhe = { new DipamValoresOperacoesPrestacoesDetalhe { cfop = "5102" }, new DipamValoresOperacoesPrestacoesDetalhe { cfop = "5405" } }
            });
            dipam.DipamAcrescimoValorAdicionado.Add(new DipamAcrescimoValorAdicionado { codigo = "A", valor = "1" });
            dipam.DipamDeducoesValorAdicionado.Add(new DipamDeducoesValorAdicionado { codigo = "D", valor = "2" });
            dipam.DipamRateioMunicipio.Add(new DipamRateioMunicipio
            {
                municipio = "Campinas",
                DipamRateioMunicipioDetalhe = { new DipamRateioMunicipioDetalhe { codigo = "R" } }
            });
            // One Save writes the declaration with all four child lists and the details under
            // them, and the counts below check the two CFOP detail rows and the one municipal
            // detail row.
            DipamService.Save(dipam);
            // A second, childless declaration gives GetLastInsererd a later row to return, both
            // before and after the first one is deleted.
            var segunda = DipamService.Save(new Dipam { cnpj = 222, dataProcessamento = DateTime.Now });

            Assert.Equal(segunda.idDipam, DipamService.GetLastInsererd().idDipam);
            using (var e = new SigVafEntities())
            {
                Assert.Equal(2, e.DipamValoresOperacoesPrestacoesDetalhe.Count());
                Assert.Equal(1, e.DipamRateioMunicipioDetalhe.Count());
            }

            // Afterwards one Dipam row remains and every child table is empty. Since the second
            // declaration had no children, this shows that Delete removed every child row of the
            // first.
            DipamService.Delete(dipam);

            Assert.Equal(segunda.idDipam, DipamService.GetLastInsererd().idDipam);
            using (var e = new SigVafEntities())
            {
                Assert.Equal(1, e.Dipam.Count());
                Assert.Empty(e.DipamValoresOperacoesPrestacoes);
                Assert.Empty(e.DipamValoresOperacoesPrestacoesDetalhe);
                Assert.Empty(e.DipamAcrescimoValorAdicionado);
                Assert.Empty(e.DipamDeducoesValorAdicionado);
                Assert.Empty(e.DipamRateioMunicipio);
                Assert.Empty(e.DipamRateioMunicipioDetalhe);
            }
        }

        [Fact]
        public void MacAddress_TurnsValidationOnAndOff()
        {
            var usuario = UsuarioTests.NovoUsuario("maria");
            // Saving a MAC sets validaMac on the user row, and the flag stays on while any MAC
            // remains.
            var primeiro = MacAddressUsuarioService.Save(new MacAddressUsuario { idUsuario = usuario.idUsuario, mac = "00:11" });
            var segundo = MacAddressUsuarioService.Save(new MacAddressUsuario { idUsuario = usuario.idUsuario, mac = "00:22" });
            Assert.True(UsuarioService.GetSingle(usuario.idUsuario).validaMac);

            MacAddressUsuarioService.Delete(primeiro.idMac);
            Assert.True(UsuarioService.GetSingle(usuario.idUsuario).validaMac);

            // Only the last Delete's return is checked: removing the final MAC is expected to give
            // 2 and to turn validaMac off.
            Assert.Equal(2, MacAddressUsuarioService.Delete(segundo.idMac));
            var lido = UsuarioService.GetSingle(usuario.idUsuario);
            Assert.False(lido.validaMac);
            Assert.Empty(lido.MacAddressUsuario);
        }

        [Fact]
        public void PessoaEPerfil_SaveAndRead()
        {
            var usuario = UsuarioTests.NovoUsuario("maria", SigVaf.Entity.Enums.Perfil.Gestor);
            // NovoUsuario gives the user a person named "Nome maria" with one address, which the
            // counts below rely on.
            var pessoa = PessoaService.GetByUsuarioId(usuario.idUsuario);
            Assert.Equal("Nome maria", pessoa.nome);
            Assert.Equal("maria", pessoa.Usuario.login);

            pessoa.nome = "Maria Souza";
            pessoa.Endereco.Add(new Endereco { idEstado = "SP", idPessoa = pessoa.idPessoa, cidade = "Santos" });
            PessoaService.Save(pessoa);
            Assert.Equal("Maria Souza", PessoaService.GetById(pessoa.idPessoa).nome);
            // Two addresses, the helper's and the one added here, so Save inserted the new child
            // and kept the old one.
            Assert.Equal(2, PessoaService.GetByUsuarioId(usuario.idUsuario).Endereco.Count);
            Assert.Null(PessoaService.GetById(999));

            var nova = PessoaService.Save(new Pessoa { nome = "Sem usuário", dataCadastro = DateTime.Now });
            Assert.Equal("Sem usuário", PessoaService.GetById(nova.idPessoa).nome);

            Assert.Equal("Gestor", PerfilService.GetById(2).descricao);
            // The schema seeds five profiles, with Gestor at id 2. The second Save of Auditor must
            // update it, which the count of 6 rather than 7 checks.
            Assert.Equal(5, PerfilService.GetAll().Count);
            Assert.Equal("Gestor", PerfilService.GetAllByUsuario(usuario.idUsuario).Single().descricao);
            var perfil = PerfilService.Save(new Perfil { descricao = "Auditor" });
            perfil.descricao = "Auditor fiscal";
            PerfilService.Save(perfil);
            Assert.Equal("Auditor fiscal", PerfilService.GetById(perfil.idPerfil).descricao);
            Assert.Equal(6, PerfilService.GetAll().Count);
        }

        [Fact]
        public void Contador_SavesAndListsItsTaxpayers()
        {
            var contador = ContadorService.Save(new Contador
            {
                idStatus = 1,
                cpfCnpj = 999,
                razaoSocial = "Contábil Ltda",
                dataCadastro = DateTime.Now,
                Endereco = { new Endereco { idEstado = "SP", cidade = "Campinas" } }
            }, "teste");
            var contribuinte = ContribuinteTests.NovoContribuinte(111, "A1");
            ContribuinteTests.NovoContribuinte(222, "B2");
            using (var e = new SigVafEntities())
            {
                // The taxpayer is linked to the accountant through the context's Contador
                // collection, with no service call.
                e.Contribuinte.Find(contribuinte.idContribuinte).Contador.Add(e.Contador.Find(contador.idContador));
                e.SaveChanges();
            }

            var lido = ContadorService.GetById(contador.idContador);
            lido.razaoSocial = "Contábil Nova";
            lido.Endereco.Single().cidade = "Santos";
            // Saving the read accountant with its edited address updates that address in place, so
            // it is still the only one.
            ContadorService.Save(lido, "teste");

            Assert.Equal("Santos", ContadorService.GetById(contador.idContador).Endereco.Single().cidade);
            Assert.Equal("Ativo", ContadorService.GetAll().Single().Status.descricao);
            // The accountant is found only by the all-upper-case name, accent included; the
            // mixed-case spelling gives null.
            Assert.Equal("SP", ContadorService.GetByRazaoSocial("CONTÁBIL NOVA").Endereco.Single().Estado.idEstado);
            Assert.Null(ContadorService.GetByRazaoSocial("Contábil Nova"));
            Assert.Equal("A1", ContadorService.GetContribuintesByContadorId(contador.idContador).Single().inscricaoEstadual);
            // There is one log row for each of the two Saves so far.
            Assert.Equal(2, LogService<Contador>.GetByTableRegisterId("Contador", contador.idContador).Count);
            lido.Endereco.Add(new Endereco { idEstado = "RJ", idContador = contador.idContador, cidade = "Niterói" });
            ContadorService.Save(lido, "teste");
            // The test expects the addresses in the order they were added.
            Assert.Equal(new[] { "Santos", "Niterói" }, ContadorService.GetById(contador.idContador).Endereco.Select(_ => _.cidade));

            // IsUnique answers true when an accountant other than the given id holds the number.
            // So 999, which is taken, gives true, 998 gives false, and passing the holder's own id
            // gives false.
            Assert.True(ContadorService.IsUnique(999));
            Assert.False(ContadorService.IsUnique(998));
            Assert.False(ContadorService.IsUnique(999, contador.idContador));
            Assert.True(ContadorService.IsUnique(999, contador.idContador + 1));
        }

        [Fact]
        public void EnderecoEstadoMunicipio_Read()
        {
            var contribuinte = ContribuinteTests.NovoContribuinte(111, "A1");
            // NovoContribuinte gives its taxpayer an address whose city is "Cidade SP", and an
            // unknown taxpayer id gives null.
            Assert.Equal("Cidade SP", EnderecoService.GetByContribuinteId(contribuinte.idContribuinte).cidade);
            Assert.Null(EnderecoService.GetByContribuinteId(999));

            using (var e = new SigVafEntities())
            {
                e.Estado.Add(new Estado { idEstado = "ZZ", nomeEstado = "Abacaxi" });
                e.SaveChanges();
            }
            var estados = EstadosService.GetAll();
            // There are 27 seeded states plus ZZ, sorted by name, so Abacaxi comes first and
            // Tocantins last.
            Assert.Equal(28, estados.Count);
            Assert.Equal(new[] { "Abacaxi", "Acre", "Alagoas" }, estados.Take(3).Select(_ => _.nomeEstado));
            Assert.Equal("Tocantins", estados.Last().nomeEstado);
            var nomes = estados.Select(_ => _.nomeEstado).ToList();
            // These orders hold only under a culture-aware, case-insensitive comparison. In
            // ordinal order Paraíba sorts before Pará (a before á), Rio Grande before Rio de (G
            // before d) and Sergipe before São (e before ã).
            Assert.Equal(new[] { "Pará", "Paraíba", "Paraná", "Pernambuco" }, nomes.Skip(nomes.IndexOf("Pará")).Take(4));
            Assert.Equal(new[] { "Rio de Janeiro", "Rio Grande do Norte", "Rio Grande do Sul" }, nomes.Skip(nomes.IndexOf("Rio de Janeiro")).Take(3));
            Assert.Equal(new[] { "Santa Catarina", "São Paulo", "Sergipe" }, nomes.Skip(nomes.IndexOf("Santa Catarina")).Take(3));

            MunicipiosService.Save(new Municipio { idEstado = "SP", nomeMunicipio = "Sorocaba" });
            MunicipiosService.Save(new Municipio { idEstado = "SP", nomeMunicipio = "São Paulo" });
            MunicipiosService.Save(new Municipio { idEstado = "SP", nomeMunicipio = "Santos" });
            MunicipiosService.Save(new Municipio { idEstado = "SP", nomeMunicipio = "Campinas" });
            MunicipiosService.Save(new Municipio { idEstado = "RJ", nomeMunicipio = "Angra" });
            // GetAll sorts municipalities by name across states, so RJ's Angra comes first, while
            // GetAllByEstado keeps only SP's four in the same order.
            Assert.Equal(new[] { "Angra", "Campinas", "Santos", "São Paulo", "Sorocaba" }, MunicipiosService.GetAll().Select(_ => _.nomeMunicipio));
            Assert.Equal(new[] { "Campinas", "Santos", "São Paulo", "Sorocaba" }, MunicipiosService.GetAllByEstado("SP").Select(_ => _.nomeMunicipio));
        }
    }
}
