/*
 * Runs three areas against the database. The first is the layout catalog: files per state, the
 * indicators under a file and the layout fields under an indicator. The second is the menu tree,
 * whose roles spread up and down it, and the third is the generic change log. The layout fact
 * builds the chain, checks listings, ordering and state filters, and then shows that deletes
 * return -1 while dependent rows remain and succeed once those rows are deleted bottom up. The log
 * fact saves one entity repeatedly to show when a new log row is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using SigVaf.Entity.Domain;
using Xunit;

namespace SigVaf.Tests
{
    public class LayoutMenuLogTests : BancoTeste
    {
        [Fact]
        public void Layouts_SaveListAndDeleteOnlyWhenUnused()
        {
            var arquivo = ArquivoService.Save(new Arquivo { idEstado = "SP", descricao = "GIA" }, "teste");
            var outroArquivo = ArquivoService.Save(new Arquivo { idEstado = "RJ", descricao = "DECLAN" }, "teste");
            var indicador = IndicadorArquivoService.Save(new IdentificadorArquivo { idArquivo = arquivo.idArquivo, indicador = "01", descricao = "Mestre" }, "teste");
            // Three layouts under one indicator, with starts 12, 123 and 99.
            foreach (var inicial in new[] { "12", "123", "99" })
                LayoutService.Save(new Layout { idIdentificadorArquivo = indicador.idIdentificadorArquivo, inicial = inicial, campo = "C" + inicial }, "teste");

            arquivo.descricao = "GIA ICMS";
            ArquivoService.Save(arquivo, "teste");
            Assert.Equal("GIA ICMS", ArquivoService.GetById(arquivo.idArquivo).descricao);
            Assert.Equal(2, ArquivoService.GetAll().Count);
            Assert.Equal("01", ArquivoService.GetAllByIdEstado("SP").Single().IdentificadorArquivo.Single().indicador);
            Assert.Equal("GIA ICMS", IndicadorArquivoService.GetById(indicador.idIdentificadorArquivo).Arquivo.descricao);
            Assert.Single(IndicadorArquivoService.GetAll());
            Assert.Equal(3, IndicadorArquivoService.GetAllByIdEstado("SP").Single().Layout.Count);
            Assert.Single(IndicadorArquivoService.GetAllByIdArquivo(arquivo.idArquivo));
            var combo = IndicadorArquivoService.GetIndicadoresByIdArquivo(arquivo.idArquivo).Single();
            // The combo text joins indicator and description with " - ", and its value is the
            // indicator id.
            Assert.Equal("01 - Mestre", combo.text);
            Assert.Equal(indicador.idIdentificadorArquivo, combo.value);

            var layouts = LayoutService.GetLayoutByIdIndicador(indicador.idIdentificadorArquivo);
            // The expected order is 123, 99, 12, which is neither insertion order nor ascending
            // text order. Both listings return the same order.
            Assert.Equal(new[] { "123", "99", "12" }, layouts.Select(_ => _.inicial));
            Assert.Equal(new[] { "123", "99", "12" }, LayoutService.GetAll().Select(_ => _.inicial));
            Assert.Equal(3, LayoutService.GetAllByUF("SP").Count);
            Assert.Empty(LayoutService.GetAllByUF("RJ"));
            Assert.Equal("GIA ICMS", LayoutService.GetById(layouts[0].idLayout).IdentificadorArquivo.Arquivo.descricao);

            // -1 while still in use, and nothing is deleted.
            Assert.Equal(-1, ArquivoService.Delete(new List<int> { arquivo.idArquivo, outroArquivo.idArquivo }));
            // The indicator delete is refused in the same way while its three layouts remain.
            Assert.Equal(-1, IndicadorArquivoService.Delete(new List<int> { indicador.idIdentificadorArquivo }));
            // Both files survive the refused batch, the unused RJ one included.
            Assert.Equal(2, ArquivoService.GetAll().Count);

            // Deleting the layouts first frees the indicator and then both files. Each call
            // returns how many rows it removed.
            Assert.Equal(3, LayoutService.Delete(layouts.Select(_ => _.idLayout).ToList()));
            Assert.Equal(1, IndicadorArquivoService.Delete(new List<int> { indicador.idIdentificadorArquivo }));
            Assert.Equal(2, ArquivoService.Delete(new List<int> { arquivo.idArquivo, outroArquivo.idArquivo }));
            Assert.Empty(ArquivoService.GetAll());
        }

        [Fact]
        public void Menu_RolesGoUpToParentsAndDownToChildren()
        {
            // Four menus: a root, a child of the root with a child of its own, and a second child
            // of the root.
            var raiz = MenuService.Save(new Menu { menuNome = "Cadastros", menuOrder = 1 }, "teste");
            var meio = MenuService.Save(new Menu { menuNome = "Contribuintes", menuPaiId = raiz.menuId, menuOrder = 1 }, "teste");
            var folha = MenuService.Save(new Menu { menuNome = "Novo", menuPaiId = meio.menuId, menuOrder = 1 }, "teste");
            var irmao = MenuService.Save(new Menu { menuNome = "Contadores", menuPaiId = raiz.menuId, menuOrder = 2 }, "teste");

            var lido = MenuService.GetById(meio.menuId);
            // Menu2 is the parent and Menu1 the list of children, as the names read back show.
            Assert.Equal("Cadastros", lido.Menu2.menuNome);
            Assert.Equal("Novo", lido.Menu1.Single().menuNome);
            Assert.Equal(4, MenuService.GetAll().Count);

            MenuService.AddRolesByMenu(folha, "Fiscal");
            // A role added on the leaf is set on the leaf and on every ancestor up to the root.
            // The sibling stays null.
            Assert.Equal(new[] { "Fiscal", "Fiscal", "Fiscal", null }, new[] { raiz, meio, folha, irmao }.Select(_ => MenuService.GetById(_.menuId).menuRole));

            MenuService.RemoveRolesByMenu(raiz, "");
            // Removing from the root with an empty role sets all four menus to the empty string,
            // including the sibling that never had the role. So removal reaches every descendant
            // of the menu passed in.
            Assert.All(MenuService.GetAll(), _ => Assert.Equal("", _.menuRole));

            lido.menuNome = "Empresas";
            MenuService.Save(lido, "teste");
            Assert.Equal("Empresas", MenuService.GetById(meio.menuId).menuNome);
        }

        [Fact]
        public void Log_AddsNoRowForAnUnchangedRepeat()
        {
            // Log rows hold the entity as JSON, and the table name is matched regardless of case,
            // since both "PERFIL" and "perfil" find rows.
            var perfil = new Perfil { idPerfil = 7, descricao = "Auditor" };
            LogService<Perfil>.Save("ana", perfil);
            // Saving the unchanged object again adds no row, while the renamed save does. The
            // different idPerfil adds its own row, which gives two rows for id 7 and three for the
            // table.
            LogService<Perfil>.Save("ana", perfil);
            perfil.descricao = "Auditor Fiscal";
            LogService<Perfil>.Save("ana", perfil);
            LogService<Perfil>.Save("ana", new Perfil { idPerfil = 8, descricao = "Outro" });

            var logs = LogService<Perfil>.GetByTableRegisterId("PERFIL", 7);
            Assert.Equal(2, logs.Count);
            // The first row holds the values from the first save, with every field value written
            // as a string.
            Assert.Equal("{ \"Perfil\": {\"idPerfil\": \"7\",\"descricao\": \"Auditor\"}}", logs[0].dados);
            Assert.Equal("ana", logs[1].usuario);
            Assert.Equal(3, LogService<Perfil>.GetByTable("perfil").Count);
            Assert.Empty(LogService<Perfil>.GetByTable("Usuario"));
        }
    }
}
