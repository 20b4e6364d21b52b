/*
 * Checks shared helpers on in-memory data: GenericCompiler builds sort keys and filter expressions
 * from property paths and string values and copies objects into a DataTable, and DataTableToList
 * copies rows back into objects. HashSha1 and GetEnumDescription are checked on fixed inputs. Item
 * spans string, short, int, long, bool, nullable int, long and decimal, DateTime and a nested
 * object, so one filter per type can be tried.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using SigVaf.Entity;
using SigVaf.Entity.Domain;
using SigVaf.Entity.Util;
using Xunit;

namespace SigVaf.Tests
{
    public class UtilTests
    {
        public class Filho
        {
            public string Nome { get; set; }
        }

        public class Item
        {
            public string Nome { get; set; }
            public short Curto { get; set; }
            public int Numero { get; set; }
            public long Longo { get; set; }
            public bool Ativo { get; set; }
            public int? Opcional { get; set; }
            public long? OpcionalLongo { get; set; }
            public decimal? Valor { get; set; }
            public DateTime Data { get; set; }
            public Filho Filho { get; set; }
        }

        /// <summary>
        /// The two items differ in every property, so each single-property filter below should
        /// leave exactly one.
        /// </summary>
        static readonly List<Item> Itens = new List<Item>
        {
            new Item { Nome = "xabz", Curto = 1, Numero = 10, Longo = 100, Ativo = true, Opcional = 5, OpcionalLongo = 7, Valor = 2.5m, Data = new DateTime(2025, 3, 1), Filho = new Filho { Nome = "b" } },
            new Item { Nome = "outro", Curto = 2, Numero = 20, Longo = 200, Ativo = false, Opcional = 6, OpcionalLongo = 8, Valor = 2m, Data = new DateTime(2025, 3, 2), Filho = new Filho { Nome = "a" } },
        };

        /// <summary>
        /// SetWhere returns one expression per usable key; each is compiled and chained as a Where
        /// over the list.
        /// </summary>
        static List<Item> Filtra(string chave, string valor)
        {
            var filtros = new GenericCompiler<Item>().SetWhere(new Dictionary<string, string> { { chave, valor } });
            return filtros.Aggregate(Itens.AsEnumerable(), (q, f) => q.Where(f.Compile())).ToList();
        }

        [Fact]
        public void GenerateSort_FollowsDottedPath()
        {
            // The dotted path reaches into Filho, so "a" puts the item named "outro" first.
            var ordem = Itens.OrderBy(new GenericCompiler<Item>().GenerateSort("Filho.Nome")).Select(_ => _.Nome);
            Assert.Equal(new[] { "outro", "xabz" }, ordem);
        }

        [Fact]
        public void SetWhere_FiltersEachTypeAndSkipsBlank()
        {
            // A string matches as a substring, "ab" being inside "xabz" only; other types match
            // the parsed value exactly, so Valor "2" keeps 2 and not 2.5.
            Assert.Equal("xabz", Assert.Single(Filtra("Nome", "ab")).Nome);
            Assert.Equal("outro", Assert.Single(Filtra("Curto", "2")).Nome);
            Assert.Equal("outro", Assert.Single(Filtra("Numero", "20")).Nome);
            Assert.Equal("xabz", Assert.Single(Filtra("Longo", "100")).Nome);
            Assert.Equal("outro", Assert.Single(Filtra("Ativo", "false")).Nome);
            Assert.Equal("xabz", Assert.Single(Filtra("Opcional", "5")).Nome);
            Assert.Equal("outro", Assert.Single(Filtra("OpcionalLongo", "8")).Nome);
            Assert.Equal("outro", Assert.Single(Filtra("Valor", "2")).Nome);
            Assert.Equal("outro", Assert.Single(Filtra("Data", "2025-03-02")).Nome);
            Assert.Equal("a", Assert.Single(Filtra("Filho.Nome", "a")).Filho.Nome);
            // A blank value yields no filter, as does calling SetWhere with no dictionary.
            Assert.Empty(new GenericCompiler<Item>().SetWhere(new Dictionary<string, string> { { "Nome", " " } }));
            Assert.Empty(new GenericCompiler<Item>().SetWhere());
        }

        [Fact]
        public void GetDataTable_FillsOneRowPerItem()
        {
            var tabela = new DataTable();
            tabela.Columns.Add("Nome");
            // The table comes in with its columns and the returned one is used; a null property
            // becomes DBNull.Value.
            tabela = new GenericCompiler<Filho>().getDataTable(new[] { new Filho { Nome = "a" }, new Filho() }, tabela);
            Assert.Equal("a", tabela.Rows[0]["Nome"]);
            Assert.Equal(DBNull.Value, tabela.Rows[1]["Nome"]);
        }

        public class Linha
        {
            public string Nome { get; set; }
            public int Numero { get; set; }
            /// <summary>
            /// Ausente has no column below; its initializer 9 shows whether the conversion leaves
            /// it alone.
            /// </summary>
            public int Ausente { get; set; } = 9;
            public decimal? Valor { get; set; }
        }

        [Fact]
        public void DataTableToList_KeepsDefaultForMissingOrBadColumn()
        {
            var tabela = new DataTable();
            tabela.Columns.Add("Nome");
            tabela.Columns.Add("Numero");
            tabela.Columns.Add("Valor", typeof(decimal));
            tabela.Rows.Add("a", "12", 1.5m);
            // "x" can't convert to int and the decimal is null.
            tabela.Rows.Add("b", "x", DBNull.Value);

            var lista = tabela.DataTableToList<Linha>();

            Assert.Equal(new[] { "a", "b" }, lista.Select(_ => _.Nome));
            // "12" converts to 12, "x" leaves Numero at its default 0 instead of failing, and
            // DBNull maps to null.
            Assert.Equal(new[] { 12, 0 }, lista.Select(_ => _.Numero));
            Assert.Equal(new decimal?[] { 1.5m, null }, lista.Select(_ => _.Valor));
            Assert.All(lista, _ => Assert.Equal(9, _.Ausente));
        }

        [Fact]
        public void HashSha1_UpperCasesBeforeHashing()
        {
            // SHA-1 of "ABC", computed independently.
            Assert.Equal("PAG9uybzWLqyfyZ5JKosmgP8/bg=", UtilService.HashSha1("abc"));
            // Both cases hash alike, which is why user authentication accepts the password in
            // either case.
            Assert.Equal(UtilService.HashSha1("ABC"), UtilService.HashSha1("abc"));
        }

        /// <summary>
        /// Lets the test see both the Description attribute and the fallback to the member name.
        /// </summary>
        enum Semente
        {
            [Description("Com descrição")]
            ComDescricao,
            SemDescricao
        }

        [Fact]
        public void GetEnumDescription_UsesDescriptionOrName()
        {
            Assert.Equal("Com descrição", Enums.GetEnumDescription(Semente.ComDescricao));
            Assert.Equal("SemDescricao", Enums.GetEnumDescription(Semente.SemDescricao));
            // Project enums use the same lookup: MesReferencia.Marco has the description "Março".
            Assert.Equal("Março", Enums.GetEnumDescription(Enums.MesReferencia.Marco));
        }
    }
}
