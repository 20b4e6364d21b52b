/*
 * Tests the catalog services for CFOP codes, CFOP relations, CNAE codes, rules and formulas, each
 * on a fresh database from BancoTeste. NovoCFOP saves a CFOP with CompoeVAF set, and the tests
 * build on it and on ContribuinteTests.NovoContribuinte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using SigVaf.Entity.Domain;
using Xunit;

namespace SigVaf.Tests
{
    public class CatalogoTests : BancoTeste
    {
        /// <summary>
        /// Saves a CFOP with the given code, a description made from it and CompoeVAF true, and
        /// returns what Save returns.
        /// </summary>
        internal static CFOP NovoCFOP(int codigo)
        {
            return CFOPService.Save(new CFOP { codigoFiscalOperacao = codigo, descricao = "CFOP " + codigo, CompoeVAF = true, dataCadastro = DateTime.Now }, "teste");
        }

        [Fact]
        public void CFOP_SavesReadsAndDeletes()
        {
            var venda = NovoCFOP(5102);
            var compra = NovoCFOP(1102);
            venda.descricao = "Venda";
            CFOPService.Save(venda, "teste");

            Assert.Equal("Venda", CFOPService.GetById(venda.idCFOP).descricao);
            Assert.Equal(venda.idCFOP, CFOPService.GetByCFOP(5102).idCFOP);
            Assert.Null(CFOPService.GetByCFOP(9999));
            Assert.Equal(2, CFOPService.GetAll().Count);
            // Both CFOPs here have CompoeVAF true, and both are expected in the formula list.
            Assert.Equal(2, CFOPService.GetAllForFormulas().Count);
            // Two log rows for venda: one from its first Save and one from the update.
            Assert.Equal(2, LogService<CFOP>.GetByTableRegisterId("CFOP", venda.idCFOP).Count);

            // IsUnique answers true when another CFOP holds the code (5102 is taken, 5405 is not),
            // and false when the only holder is the id given.
            Assert.True(CFOPService.IsUnique(5102));
            Assert.False(CFOPService.IsUnique(5405));
            Assert.False(CFOPService.IsUnique(5102, venda.idCFOP));
            Assert.True(CFOPService.IsUnique(5102, compra.idCFOP));

            // The test expects Delete to return 1 for its single id.
            Assert.Equal(1, CFOPService.Delete(new List<int> { compra.idCFOP }));
            Assert.Null(CFOPService.GetById(compra.idCFOP));
        }

        [Fact]
        public void RelacionamentoCFOP_ReplacesTheOriginsRelations()
        {
            var origem = NovoCFOP(5102);
            var destino1 = NovoCFOP(1102);
            var destino2 = NovoCFOP(2102);
            var solto = NovoCFOP(5405);

            Assert.Equal(2, RelacionamentoCFOPService.Save(origem.idCFOP, new List<int> { destino1.idCFOP, destino2.idCFOP }, true, "teste"));
            Assert.Equal(new[] { 1102, 2102 }, CFOPService.GetAllByIdCFOPOrigem(origem.idCFOP).Select(_ => _.codigoFiscalOperacao).OrderBy(_ => _));
            // The ids of the two relations just saved are kept to check that the next Save removes
            // them.
            var substituidas = RelacionamentoCFOPService.GetAll().Select(_ => _.idRelacionamento).ToList();

            // Saving again for the same origin replaces its relations. The 3 matches the two old
            // rows removed plus one new row, and false leaves that row inactive.
            Assert.Equal(3, RelacionamentoCFOPService.Save(origem.idCFOP, new List<int> { solto.idCFOP }, false, "teste"));
            var relacao = RelacionamentoCFOPService.GetByIdOrigem(origem.idCFOP);
            Assert.Equal(solto.idCFOP, relacao.idCFOPDestino);
            // The relation's CFOP navigation is the origin, 5102, not the destination.
            Assert.Equal(5102, relacao.CFOP.codigoFiscalOperacao);
            Assert.False(RelacionamentoCFOPService.GetById(relacao.idRelacionamento).ativo);
            Assert.Equal(5405, CFOPService.GetAllByIdCFOPOrigem(origem.idCFOP).Single().codigoFiscalOperacao);
            Assert.Single(RelacionamentoCFOPService.GetAll());
            Assert.All(substituidas, id => Assert.Null(RelacionamentoCFOPService.GetById(id)));
            // A CFOP that is only a destination is the origin of no relation, so it gives null.
            Assert.Null(RelacionamentoCFOPService.GetByIdOrigem(solto.idCFOP));

            // 0 lists the CFOPs that are no origin of a relation; an id lists just that one.
            Assert.Equal(new[] { 1102, 2102, 5405 }, CFOPService.GetAllForRules(0).Select(_ => _.codigoFiscalOperacao).OrderBy(_ => _));
            // Given the origin's id, GetAllForRules lists that CFOP even though it is an origin.
            Assert.Equal(5102, CFOPService.GetAllForRules(origem.idCFOP).Single().codigoFiscalOperacao);
        }

        [Fact]
        public void CNAE_SavesAndFindsByCodeAndTaxpayer()
        {
            var varejo = CNAEService.Save(new CNAE { codigo = "47.11-3/01", descricao = "Varejo", dataCadastro = DateTime.Now }, "teste");
            var abate = CNAEService.Save(new CNAE { codigo = "10.11-2/01", descricao = "Abate", dataCadastro = DateTime.Now }, "teste");
            var contribuinte = ContribuinteTests.NovoContribuinte(111, "A1", "SP", varejo.idCNAE);

            varejo.descricao = "Varejo alimentar";
            CNAEService.Save(varejo, "teste");
            Assert.Equal(2, CNAEService.GetAll().Count);
            Assert.Equal("Varejo alimentar", CNAEService.GetById(varejo.idCNAE).descricao);
            // Lookup takes the code stripped of dots, dash and slash: the digits-only form finds
            // it and the saved form does not.
            Assert.Equal(varejo.idCNAE, CNAEService.GetByCodigo("4711301").idCNAE);
            Assert.Null(CNAEService.GetByCodigo("47.11-3/01"));
            Assert.Equal(varejo.idCNAE, CNAEService.GetAllByContribuinteId(contribuinte.idContribuinte).Single().idCNAE);

            // Returns the taxpayer link's id for a CNAE, or 0 when no taxpayer uses it.
            int idLigacao = CNAEService.GetIdCnaeContribuinteByIdCnae(varejo.idCNAE);
            Assert.Equal(contribuinte.CNAEContribuinte.Single().idCNAEContribuinte, idLigacao);
            Assert.Equal(0, CNAEService.GetIdCnaeContribuinteByIdCnae(abate.idCNAE));

            // Links of the taxpayer missing from the list, matched by idCNAEContribuinte, are
            // removed and counted: 0 while the one link is listed, 1 with an empty list.
            Assert.Equal(0, CNAEService.DeleteUnusedsByContribuinteId(contribuinte.idContribuinte, new List<CNAEContribuinte> { new CNAEContribuinte { idCNAEContribuinte = idLigacao } }));
            Assert.Equal(1, CNAEService.DeleteUnusedsByContribuinteId(contribuinte.idContribuinte, new List<CNAEContribuinte>()));
            Assert.Empty(CNAEService.GetAllByContribuinteId(contribuinte.idContribuinte));
        }

        [Fact]
        public void RegrasEFormulas_SaveFilterAndDelete()
        {
            var cfop = NovoCFOP(5102);
            var cnae = CNAEService.Save(new CNAE { codigo = "47.11-3", descricao = "Varejo", dataCadastro = DateTime.Now }, "teste");
            var regra = RegrasService.Save(new Regras { idEstado = "SP", idCFOP = cfop.idCFOP, idCNAE = cnae.idCNAE, regra = "A > B", dataCadastro = DateTime.Now }, "teste");

            Assert.Equal("A > B", RegrasService.GetById(regra.idRegra).regra);
            regra.regra = "A >= B";
            RegrasService.Save(regra, "teste");
            // The rules come back with CNAE and CFOP loaded, and the edited text shows the second
            // Save updated the rule.
            var regras = RegrasService.GetAllByIdCFOP(cfop.idCFOP);
            Assert.Equal("Varejo", regras.Single().CNAE.descricao);
            Assert.Equal(5102, regras.Single().CFOP.codigoFiscalOperacao);
            Assert.Equal("A >= B", regras.Single().regra);
            Assert.Equal(1, RegrasService.Delete(regra.idRegra));
            Assert.Null(RegrasService.GetById(regra.idRegra));

            var comCfop = FormulasService.Save(new Formulas { idEstado = "SP", idCFOP = cfop.idCFOP, formula = "F1", dataCadastro = DateTime.Now }, "teste");
            var semCfop = FormulasService.Save(new Formulas { idEstado = "SP", formula = "F2", dataCadastro = DateTime.Now }, "teste");
            var rj = FormulasService.Save(new Formulas { idEstado = "RJ", formula = "F3", dataCadastro = DateTime.Now }, "teste");
            rj.formula = "F4";
            FormulasService.Save(rj, "teste");

            Assert.Equal("F1", FormulasService.GetById(comCfop.idFormula).formula);
            var sp = FormulasService.GetAll("SP");
            Assert.Equal(new[] { "F1", "F2" }, sp.Select(_ => _.formula).OrderBy(_ => _));
            Assert.Equal(5102, sp.Single(_ => _.formula == "F1").CFOP.codigoFiscalOperacao);
            // Only SP's formula with no CFOP is listed; F1 has one and F4 belongs to RJ.
            Assert.Equal("F2", FormulasService.GetAllWithoutCFOP("SP").Single().formula);

            // The id 999 has no row and adds nothing to the count of 2, and the RJ formula is left
            // in place.
            Assert.Equal(2, FormulasService.DeleteAll(new List<int> { comCfop.idFormula, semCfop.idFormula, 999 }));
            Assert.Empty(FormulasService.GetAll("SP"));
            Assert.Equal("F4", FormulasService.GetAll("RJ").Single().formula);
        }
    }
}
